namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// RoleModel class
    /// </summary>
    public class RoleModel
    {
        /// <summary>
        /// Gets or sets the app name
        /// </summary>
        public string AppName {  get; set; }

        /// <summary>
        /// Gets or sets the role name
        /// </summary>
        public string RoleName {  get; set; }
    }
}
