using QUANOTO.Ecat.CoreLib.AppServices;

namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    /// <summary>
    /// The signed-in user's identity, roles and feature switches.
    /// </summary>
    public interface IQuanotoUser
    {
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        string Username { get; set; }

        /// <summary>
        /// Gets or sets the type of the account.
        /// </summary>
        /// <value>The type of the account.</value>
        string AccountType { get; set; }

        /// <summary>
        /// Gets or sets the status of User.
        /// </summary>
        /// <value>The status.</value>
        string Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this user is authenticated.
        /// </summary>
        /// <value><c>true</c> if is authenticated; otherwise, <c>false</c>.</value>
        bool IsAuthenticated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is developer.
        /// </summary>
        /// <value><c>true</c> if is developer; otherwise, <c>false</c>.</value>
        bool IsDeveloper { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is engineer.
        /// </summary>
        /// <value><c>true</c> if is engineer; otherwise, <c>false</c>.</value>
        bool IsEngineer { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is internal.
        /// </summary>
        /// <value><c>true</c> if is internal; otherwise, <c>false</c>.</value>
        bool IsInternal { get; }

        /// <summary>
        /// To check whether the user role is Pricng user or not?
        /// </summary>
        /// <value><c>true</c> if the role is pricing user; otherwise, <c>false</c>.</value>
        bool IsPricingUser { get; }

        /// <summary>
        /// Gets or sets the expire date.
        /// </summary>
        /// <value>The expire date.</value>
        System.DateTime ExpireDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> no token expire.
        /// </summary>
        /// <value><c>true</c> if no token expire; otherwise, <c>false</c>.</value>
        bool NoTokenExpire { get; set; }

        /// <summary>
        /// Gets or sets the authed info.
        /// </summary>
        /// <value>The authed info.</value>
        AuthedInfo AuthedInfo { get; set; }

        /// <summary>
        /// Gets or sets the account type override.
        /// </summary>
        /// <value>The account type override.</value>
        string AccountTypeOverride { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is forecaster.
        /// </summary>
        /// <value><c>true</c> if is forecaster; otherwise, <c>false</c>.</value>
        bool IsForeCaster { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is
        /// regional sales manager.
        /// </summary>
        /// <value><c>true</c> if is regional sales manager; otherwise, <c>false</c>.</value>
        bool IsRegionalSalesManager { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is director
        /// of sales.
        /// </summary>
        /// <value><c>true</c> if is director of sales; otherwise, <c>false</c>.</value>
        bool IsDirectorOfSales { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is sales
        /// office manager.
        /// </summary>
        /// <value><c>true</c> if is sales office manager; otherwise, <c>false</c>.</value>
        bool IsSalesOfficeManager { get; set; }

        /// <summary>
        /// Do not encrypt the session file.
        /// </summary>
        /// <value>If set to <c>true</c>, do not encrypt the session file.</value>
        bool NoEncryption { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is Quanoto unit enabled.
        /// </summary>
        /// <value><c>true</c> if is Quanoto unit enabled; otherwise, <c>false</c>.</value>
        bool IsQuanotoUnitEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUANOTO.Ecat.CoreLib.AppServices.QuanotoUser"/> is ralrito unit enabled.
        /// </summary>
        /// <value><c>true</c> if is ralrito unit enabled; otherwise, <c>false</c>.</value>
        bool IsRalritoUnitEnabled { get; set; }

        /// <summary>
        /// This property is used to save the status for enabling deselected capabilities in ecat system options.
        /// </summary>
        /// <value> Boolean </value>
        List<string> SystemOptions { get; set; }
    }
}
