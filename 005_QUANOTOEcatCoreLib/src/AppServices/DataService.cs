/*
 * Supplies lazily created, process-wide data contexts and repositories. File contexts take their
 * paths from AppSettings, and service contexts name an HttpClientFactory client. The factory
 * methods pair each context with the IServiceProvider from AppService or with an HTTP data
 * service. Every static property builds its value on its first read and keeps it until it is
 * replaced or, for the two repositories, until Dispose clears it. Because the file paths are read
 * only at that first read, later changes to AppSettings reach a context only after it is
 * reassigned.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Xml.Serialization;
using QUANOTO.Ecat.CoreLib.DataContexts;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Core;

namespace QUANOTO.Ecat.CoreLib.AppServices;

public class DataService : IServiceProvider
{
    /// <summary>
    /// Shared by every caller; the getter calls Open once when it creates the repository, so
    /// callers receive it already opened.
    /// </summary>
    private static IAAONEcatRepository _ecatRepo;

    public static IAAONEcatRepository EcatRepo
    {
        get
        {
            if (_ecatRepo is null)
            {
                _ecatRepo = GetEcatRepository();
                _ecatRepo.Open();
            }
            return _ecatRepo;
        }
        private set { _ecatRepo = value; }
    }

    private static IOrderRepository _orderRepo;
    public static IOrderRepository OrderRepo
    {
        get
        {
            if (_orderRepo is null)
            {
                // The order repository is bound to the contact id that is current at its first
                // read; a later contact change is not picked up until Dispose resets it.
                _orderRepo = GetOrderRepo(StaticData.UserContactRecord.ContactId);
                _orderRepo.Open();
            }
            return _orderRepo;
        }
        private set
        {
            _orderRepo = value;
        }
    }

    private static IDataContext _ordersDataContext;
    public static IDataContext OrdersDataContext
    {
        get
        {
            // Assigning null through the public setter makes the next read rebuild this default
            // file context.
            if (_ordersDataContext is null)
            {
                _ordersDataContext = new QUANOTODataContext()
                {
                    DataContextType = DataContextTypes.File,
                    URI = AppService.GetInstance().GetAppSettings().OrderDataDBPath
                };
            }
            return _ordersDataContext;
        }
        set
        {
            _ordersDataContext = value;
        }
    }

    private static IDataContext _cacheDataContext;

    public static IDataContext CacheDataContext
    {
        get 
        {
            if (_cacheDataContext is null)
            {
                _cacheDataContext = new QUANOTODataContext()
                {
                    DataContextType = DataContextTypes.File,
                    URI = AppService.GetInstance().GetAppSettings().CacheDBPath
                };
            }
            return _cacheDataContext;
        }
        set { _cacheDataContext = value; }
    }

    private static IDataContext _ecatDataContext;

    public static IDataContext EcatDataContext
    {
        get
        {
            if (_ecatDataContext is null)
            {
                _ecatDataContext = new QUANOTODataContext()
                {
                    DataContextType = DataContextTypes.File,
                    URI = AppService.GetInstance().GetAppSettings().Ecat32DBPath
                };
            }
            return _ecatDataContext;
        }
        set { _ecatDataContext = value; }
    }

    private static IDataContext _ecatCloudApiDataContext;

    public static IDataContext EcatCloudApiDataContext
    {
        get
        {
            if (_ecatCloudApiDataContext is null)
            {
                _ecatCloudApiDataContext = new QUANOTODataContext()
                {
                    DataContextType = DataContextTypes.Service,
                    // This just needs to map to what is configured for the HttpClientFactory in the app constructor
                    URI = "EcatHttpService"
                };
            }
            return _ecatCloudApiDataContext;
        }
        set
        {
            _ecatCloudApiDataContext = value;
            // Logs every assignment, including null, which makes the next read rebuild the default
            // service context.
            Log.Information("EcatCloudApiDataContext set to {0}", value);
        }
    }

    private static IDataContext _dataHubApiDataContext;

    public static IDataContext DataHubApiDataContext
    {
        get
        {
            if (_dataHubApiDataContext is null)
            {
                // Must match the client name used in GetDataHubApiRepository, where
                // nameof(DataHubHttpService) yields "DataHubHttpService".
                _dataHubApiDataContext = new QUANOTODataContext()
                {
                    DataContextType = DataContextTypes.Service,
                    URI = "DataHubHttpService"
                };
            }
            return _dataHubApiDataContext;
        }
        set
        {
            _dataHubApiDataContext = value;
            Log.Information("DataHubApiDataContext set to {0}", value);
        }
    }

    public static IAAONCacheRepository GetCacheRepository()
    {
        // Unlike EcatRepo, each call builds a new repository and does not call Open on it here.
        return DataRepositoryFactory.GetQUANOTOCacheRepository(CacheDataContext, AppService.GetInstance().GetServiceProvider(), StaticData.ApiEnvironmentEnum);
    }

    public static IAAONEcatRepository GetEcatRepository()
    {
        return DataRepositoryFactory.GetQUANOTOEcatRepository(EcatDataContext, AppService.GetInstance().GetServiceProvider());
    }

    public static IOrderRepository GetOrderRepo(string appUserId)
    {		
		// Writes the user id onto the shared OrdersDataContext before building, so that context
		// keeps the id of the most recent call.
		OrdersDataContext.Data = appUserId;	
		return DataRepositoryFactory.GetOrderRepository(OrdersDataContext, AppService.GetInstance().GetServiceProvider());
	}

    public static IEcatCloudApi GetEcatCloudApiRepository(IServiceProvider serviceProvider)
    {
        // GetService returns null when IHttpClientFactory is not registered, and CreateClient then
        // throws NullReferenceException; nameof yields "EcatHttpService", the same name the
        // EcatCloudApiDataContext URI carries.
        var client = serviceProvider.GetService<IHttpClientFactory>().CreateClient(nameof(EcatHttpService));
        var ds = new EcatHttpService(client, StaticData.ApiEnvironmentEnum);
        return DataRepositoryFactory.GetEcatCloudApi(EcatCloudApiDataContext, ds);
    }

    public static IDataHubRepository GetDataHubApiRepository(IServiceProvider serviceProvider)
    {
        var client = serviceProvider.GetService<IHttpClientFactory>().CreateClient(nameof(DataHubHttpService));
        var ds = new DataHubHttpService(client, StaticData.ApiEnvironmentEnum);
        return DataRepositoryFactory.GetDataHubApi(DataHubApiDataContext, ds);
    }

    public static ICRMRepository GetCRMRepository(IServiceProvider serviceProvider)
    {
        var client = serviceProvider.GetService<IHttpClientFactory>().CreateClient(nameof(CrmHttpService));
        var ds = new CrmHttpService(client, StaticData.ApiEnvironmentEnum);
        return DataRepositoryFactory.GetCRMRepository(EcatCloudApiDataContext, ds);
    }

    /// <summary>
    /// With no argument the factory receives a null context.
    /// </summary>
    public static IKryptoRepository GetKryptoRepository(IDataContext ctx = null)
    {
        return DataRepositoryFactory.GetKryptoRepository(ctx, AppService.GetInstance().GetServiceProvider());
    }

    public object GetService(Type serviceType)
    {
        object serv = null;
        // Answers only for DataService itself; every other type yields null, as IServiceProvider
        // expects for unknown services.
        if (serviceType == typeof(DataService))
        {
            serv = this;
        }
        return serv;
    }

    public static void Dispose()
    {
        // Closes and clears only the two repositories; the data contexts stay, so a later read of
        // EcatRepo or OrderRepo opens a new repository over the same context.
        _ecatRepo?.Close();
        _ecatRepo = null;
        _orderRepo?.Close();
        _orderRepo = null;
    }
}
