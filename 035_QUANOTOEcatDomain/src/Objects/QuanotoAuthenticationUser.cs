/*
 * A plain holder of a user's account identifiers, auth token, name, email, password and salt
 * fields, and roles kept as a single string.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class QuanotoAuthenticationUser
    {
        public string AspNetUserId { get; set; }
        public string UserId { get; set; }

        public string AuthToken { get; set; }

        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string PasswordSalt { get; set; }
        public string Roles { get; set; }

    }
}
