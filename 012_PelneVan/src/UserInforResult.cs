/*
 * Defines the codes that Auth.Validate reports and the object that carries them back together with
 * the Ivp, serial, account type and status.
 */
namespace PelneVan
{
    public static class Results {
        public enum ResCode {
            //any shortage of time to fully connect and verify gets here - just "go ahead" - offline is a priority, not just saying, friendly but priority functionality
            Success,            // 0.... failed connection or offline go ahead on previous known info
            OfflineMaxed,       // 1
            UpdateRequired,     // 2  ... possible result with checking the exe version field
            BadCredential,      // 3 ... this means, tried offline, no "previous good auth" || tried with uid ivp and came up empty...invalid ivp
            MaxInstallReached,  // 4
        }
    }
    public class UserInfoResult
    {
        public Results.ResCode ResultCode { get; set; }

        /// <summary>
        /// Validate never sets this, so it stays null.
        /// </summary>
        public string Username { get; set; }
        public string Ivp { get; set; }
        public string SerialNo { get; set; }
        public string AccountType { get; set; }
        public string Status { get; set; }

        public UserInfoResult()
        {

        }
    }
}
