namespace QUANOTO.Ecat.CoreLib.Interfaces
{
    /// <summary>
    /// Details returned when the user signs in; the email is also sent with telemetry events.
    /// </summary>
    public interface IAuthedInfo
    {
        /// <summary>
        /// Gets or sets the authentication token.
        /// </summary>
        /// <value>The authentication token.</value>
        string AuthenticationToken { get; set; }
        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        string ClientId { get; }
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        string Device { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        string Email { get; set; }
        /// <summary>
        /// Gets or sets the rep no.
        /// </summary>
        /// <value>The rep no.</value>
        string RepNo { get; set; }
        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        string Roles { get; set; }
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>The user identifier.</value>
        string UserID { get; set; }
    }
}
