/*
 * Stores one named environment and its four service URLs on top of EntityBase, so it also carries
 * whatever members that base defines.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class Environment : EntityBase {

        /// <summary>
        /// Leaves the name and all four URLs null until they are assigned.
        /// </summary>
        public Environment() {
        }
        /// <summary>
        /// Sets all five strings in parameter order; nothing is checked or trimmed.
        /// </summary>
        public Environment(string environmentName, string baseUrl, string ecatCloudUrl, string ecatServiceBusUrl, string dataHubUrl) {
            EnvironmentName = environmentName;
            BaseUrl = baseUrl;
            EcatCloudUrl = ecatCloudUrl;
            EcatServiceBusUrl = ecatServiceBusUrl;
            DataHubUrl = dataHubUrl;
        }


        public string EnvironmentName { get; set; }
        public string BaseUrl { get; set; }
        public string EcatCloudUrl { get; set; }
        public string EcatServiceBusUrl { get; set; }
        public string DataHubUrl { get; set; }
    }
}
