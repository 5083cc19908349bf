/*
 * Builds editing and pricing view models from domain unit and split-unit models. Each unit method
 * picks a view model by the unit's runtime type and returns null when no case matches, including a
 * null unit, so callers must check for null. The edit path also sets the current user from the
 * application's service provider, and the pricing path does not. The split-unit path can load the
 * air-handler and condenser order lines from the order repository before the unit repository
 * builds the split units that the view model shows.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels;

public class UnitViewModelFactory
{
	/// <summary>
	/// Creates view models in repricing mode, with no page title and no user. SAUnit and SBUnit
	/// share SASBUnitViewModel. A WSHPUnit falls to the default arm here and yields null, although
	/// CreateViewModelForUnit handles it.
	/// </summary>
	public static UnitViewModelBase CreateViewModelForPricing(UnitBase unit)
	{
		return unit switch
		{
			CBUnit => new CBUnitViewModel(unit, isRepricing: true),
			CFUnit => new CFUnitViewModel(unit, isRepricing: true),
			H3V3Unit => new H3V3UnitViewModel(unit, isRepricing: true),
			RNUnit => new RNUnitViewModel(unit, isRepricing: true),
			RNEUnit => new RNEUnitViewModel(unit, isRepricing: true),
			RNAUnit => new RNAUnitViewModel(unit, isRepricing: true),
			RZAUnit => new RZAUnitViewModel(unit, isRepricing: true),
			SAUnit => new SASBUnitViewModel(unit, isRepricing: true),
			SBUnit => new SASBUnitViewModel(unit, isRepricing: true),
			LFLNLZUnit => new LFUnitViewModel(unit, isRepricing: true),
			_ => null, 
		};
	}

	public static UnitViewModelBase CreateViewModelForUnit(UnitBase unit)
	{
		// The null-conditional call keeps a null unit from throwing here, and the switch below
		// then returns null for it.
		string gen = unit?.GetGen();
		UnitViewModelBase unitViewModelBase = unit switch
		{
			CBUnit => new CBUnitViewModel("Edit " + gen + " Unit", unit), 
			CFUnit => new CFUnitViewModel("Edit " + gen + " Unit", unit), 
			H3V3Unit => new H3V3UnitViewModel("Edit " + gen + " Unit", unit), 
			RNUnit => new RNUnitViewModel("Edit " + gen + " Unit", unit), 
			RNEUnit => new RNEUnitViewModel("Edit " + gen + " Unit", unit), 
			RNAUnit => new RNAUnitViewModel("Edit " + gen + " Unit", unit), 
			RZAUnit => new RZAUnitViewModel("Edit " + gen + " Unit", unit), 
			SAUnit => new SASBUnitViewModel("Edit " + gen + " Unit", unit), 
			SBUnit => new SASBUnitViewModel("Edit " + gen + " Unit", unit), 
			LFLNLZUnit => new LFUnitViewModel("Edit " + gen + " Unit", unit), 
			WSHPUnit => new WaterSourceHeatPumpUnitViewModel("Edit " + gen + " Unit", unit), 
			_ => null, 
		};
		if (unitViewModelBase != null)
		{
			unitViewModelBase.User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
		}
		return unitViewModelBase;
	}

	public static SplitUnitViewModel CreateSplitUnitViewModel(DataAccess.Repository.Models.Domain.SplitUnit splitUnit)
	{
		SplitUnitType splitUnitType = (SplitUnitType)splitUnit.SplitUnitDetail.SplitUnitTypeId;
		Unit.Services.Interfaces.IUnitRepository unitRepository = Unit.Services.Factories.RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo);
		string pageTitle;
		// A SplitSysId of 0 means the split system is new, so nothing is loaded and the title says
		// "Add New".
		if (splitUnit.SplitUnitDetail.SplitSysId == 0L)
		{
			pageTitle = $"Add New {splitUnitType} Split Unit";
		}
		else
		{
			// If either side is missing, both order lines are read again using the ids in the
			// split detail and the job scenario.
			if (splitUnit.AirHandler == null || splitUnit.Condenser == null)
			{
				DataAccess.Repository.Models.IO.DBResult orderLine = DataService.OrderRepo.GetOrderLine(splitUnit.SplitUnitDetail.AHUId, splitUnit.JobScenario);
				// A result code of 1 counts as success. Any other code whose result is an
				// Exception is rethrown. Every other outcome leaves the current AirHandler as it
				// was.
				if (orderLine.ResultCode == 1)
				{
					splitUnit.AirHandler = orderLine.Result as DataAccess.Models.Domain.OrderDetail;
				}
				else if (orderLine.Result is Exception ex)
				{
					throw ex;
				}

				orderLine = DataService.OrderRepo.GetOrderLine(splitUnit.SplitUnitDetail.CUId, splitUnit.JobScenario);
				if (orderLine.ResultCode == 1)
				{
					splitUnit.Condenser = orderLine.Result as DataAccess.Models.Domain.OrderDetail;
				}
				else if (orderLine.Result is Exception ex2)
				{
					throw ex2;
				}
			}
			pageTitle = $"Edit {splitUnitType} Split Unit";
		}
		// The repository gets the model after any air handler or condenser loaded above has been
		// set on it.
		var splitUnits = unitRepository.CreateSplitUnits(splitUnit);
		return new SplitUnitViewModel(pageTitle, splitUnits, splitUnit);
	}

	public static CurbsAccViewModel CreateAccessoryViewModel()
	{
		// Only the user is set, resolved from the service provider.
		return new CurbsAccViewModel
		{
			User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser))
		};
	}

}
