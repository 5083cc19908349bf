/*
 * Wraps a pump data repository behind IUnitPumpRepository and exposes no methods beyond its
 * constructors. One constructor builds the pump repository through DataRepositoryFactory from a
 * data context, passing null as the second factory argument, while the other takes a ready
 * repository. Both read a logger from the optional service provider under the UnitRepository
 * category, leaving it null when none is available.
 */
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.UnitControls;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;

namespace QUANOTO.Unit.Services.Repositories
{
    public class UnitPumpRepository : IUnitPumpRepository
    {
        protected IPumpRepository _repo;
        protected IServiceProvider _serviceProvider;
        protected ILogger _logger;
        public UnitPumpRepository(IDataContext dataContext, IServiceProvider? serviceProvider = null)
        {
            _repo = DataRepositoryFactory.GetPumpRepository(dataContext, null);
            _serviceProvider = serviceProvider;
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<UnitRepository>();
        }
        #nullable enable
        public UnitPumpRepository(IPumpRepository repo, IServiceProvider? serviceProvider = null)
        {
            _repo = repo;
            _serviceProvider = serviceProvider;
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<UnitRepository>();
        }
    }
}
