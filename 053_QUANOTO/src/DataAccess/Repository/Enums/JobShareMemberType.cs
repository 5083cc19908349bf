namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The part a member plays in a shared job.
    /// </summary>
    public enum JobShareMemberType
    {
        User,
        RepFirm
    }
}
