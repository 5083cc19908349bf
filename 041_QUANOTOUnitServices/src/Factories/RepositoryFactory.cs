/*
 * Hands out repositories through one shared factory: GetInstance creates it on the first call and
 * then returns that same object, and every Get method builds a new repository around the passed
 * catalog repository and service provider.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories;
using System;

namespace QUANOTO.Unit.Services.Factories;

public class RepositoryFactory {
    private static RepositoryFactory _factory;
    private RepositoryFactory() {
    }

    public IUnitFanRepository GetFanRepository(IAAONEcatRepository repo, IServiceProvider serviceProvider = null) {
        return new UnitFanRepository(repo, serviceProvider);
    }
    public IFeatureMasterRepository GetFeatureMasterRepository(IAAONEcatRepository repo, IServiceProvider serviceProvider = null) {
        return new FeatureMasterRepository(repo, serviceProvider);
    }
    public static RepositoryFactory GetInstance() {
        _factory ??= new RepositoryFactory();
        return _factory;
    }
    /// <summary>
    /// Here the service provider comes first and has no null default.
    /// </summary>
    public IUnitRepository GetUnitRepository(IServiceProvider serviceProvider, IAAONEcatRepository repo) {
        return new UnitRepository(serviceProvider, repo);
    }
}
