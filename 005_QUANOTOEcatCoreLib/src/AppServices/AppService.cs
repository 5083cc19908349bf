/*
 * Holds one process-wide instance that carries a ServiceCollection and the IServiceProvider built
 * from it elsewhere, and uses that provider to find application settings. The provider starts null
 * and is only assigned through the ServiceProvider setter, so any settings lookup made before that
 * assignment falls back to the AppSettings singleton.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace QUANOTO.Ecat.CoreLib.AppServices
{
    public class AppService
    {
        #region Singleton Pattern
        static AppService _appService;
        #endregion

        #region Fields
        ServiceCollection _serviceCollection;
        #endregion

        #region Properties
        public ServiceCollection ServiceCollection
        {
            get { return _serviceCollection; }
            set { _serviceCollection = value; }
        }

        IServiceProvider _serviceProvider;

        public IServiceProvider ServiceProvider
        {
            get { return _serviceProvider; }
            set { _serviceProvider = value; }
        }


        #endregion

        #region Constructors
        /// <summary>
        /// Protected, so outside code reaches the shared instance through GetInstance; the
        /// collection starts empty.
        /// </summary>
        protected AppService()
        {
            _serviceCollection = new ServiceCollection();
        }
        #endregion

        #region Methods
        public AppSettings GetAppSettings()
        {
            AppSettings ret;
            if (_serviceProvider == null)
            {
                ret = AppSettings.GetInstance();
            }
            else
            {
                // A registered IAppSettings that is not an AppSettings yields null from the as
                // cast and falls back to the singleton, just like an unregistered one.
                AppSettings registered = _serviceProvider.GetService(typeof(IAppSettings)) as AppSettings;
                ret = registered != null ? registered : AppSettings.GetInstance();
            }
            return ret;
        }

        public static AppService GetInstance()
        {
            if (_appService == null)
            {
                _appService = new AppService();
            }
            return _appService;
        }

        public IServiceProvider GetServiceProvider()
        {
            return _serviceProvider;
        }
        #endregion
    }
}
