/*
 * Calls a SOAP rep service to look up SPA records and validate jobs. Each method creates its own
 * ECATRepService client and sets a SoapAuthCredentials value with an application ID and a shared
 * key before the call. The three methods handle failure differently. GetWebSPAs logs and shows an
 * error and returns null, GetSpa discards exceptions from the call and returns null, and
 * ValidateOrder lets exceptions reach the caller.
 */
using QUANOTO.Ecat.Orders.Data.RepService;
using QUANOTO.Setting;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Data
{
    public static class RepServices
    {
        private const string UserAuthenticationWebServiceUrl = "http://authservice.example:9876/AuthenticationService.svc";

        /// <summary>
        /// Gets a Web SPAs with the given keywords and the given site
        /// </summary>
        /// <param name="keywords">The keywords.</param>
        /// <param name="site">The site.</param>
        /// <returns></returns>
        public static SPA[] GetWebSPAs(string keywords, string site)
        {
            // This stays null if anything in the try block throws, so callers must handle a null
            // array.
            SPA[] spas = null;

            try
            {
                ECATRepService client = new ECATRepService();

                SoapAuthCredentials soapCredentials = new SoapAuthCredentials();
                soapCredentials.ApplicationID = "{APPLICATION-ID}";
                // GetWebSPAs sets a different SharedKey value from the one GetSpa and
                // ValidateOrder use.
                soapCredentials.SharedKey = "{WEB-SPA-SHARED-KEY}";
                soapCredentials.IVP = "";
                // The credentials are assigned to the client before the call, so they are in place
                // when GetWebSPAs runs.
                client.SoapAuthCredentialsValue = soapCredentials;

                spas = client.GetWebSPAs(keywords, site);
            }
            catch(System.Exception ex)
            {
                // The connection message is shown for any exception, not only network failures.
                // The method then returns null.
                ErrorHandler.LogAndPresentError(ex,
                                                "A connection could not be made to the remote server.  Please check that you are connected to the internet.",
                                                "Rep Services - Get Web Spas", "", 4,
                                                SettingHelper.SerialNumber, SettingHelper.Ivp, SettingHelper.RemotePermission);
            }

            return spas;
        }

        /// <summary>
        /// Gets the single SPA for the given spaNumber and site.
        /// </summary>
        /// <param name="spaNumber">The spa number.</param>
        /// <param name="site">The site.</param>
        /// <returns></returns>
        public static SPA GetSpa(string spaNumber, string activationCode, string site)
        {
            SPA spa = null;
            
            // The client is created outside the try block, so a failure while building it or
            // setting credentials propagates to the caller. Only the GetSPA call itself is
            // guarded.
            ECATRepService client = new ECATRepService();

            SoapAuthCredentials soapCredentials = new SoapAuthCredentials();
            soapCredentials.ApplicationID = "{APPLICATION-ID}";
            soapCredentials.SharedKey = "{SPA-SHARED-KEY}";
            soapCredentials.IVP = "";
            client.SoapAuthCredentialsValue = soapCredentials;

            try
            {
                // Any exception from this call leaves spa null, and nothing is logged.
                spa = client.GetSPA(spaNumber, activationCode, site);
            }
            catch (System.Exception)
            {
            }

            return spa;
        }

        /// <summary>
        /// Validates the order against the rules held in CRM.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <returns></returns>
        public static ValidationResult ValidateOrder(Job job)
        {
            ECATRepService client = new ECATRepService();

            SoapAuthCredentials soapCredentials = new SoapAuthCredentials();
            soapCredentials.ApplicationID = "{APPLICATION-ID}";
            soapCredentials.SharedKey = "{SPA-SHARED-KEY}";
            soapCredentials.IVP = "";
            client.SoapAuthCredentialsValue = soapCredentials;

            // This call is not wrapped in try, so service and network exceptions propagate to the
            // caller.
            return client.ValidateJob(job);
        }
    }
}
