/*
 * Provides the view model for CFUnit models on the condensing-unit base. It prices the warranty
 * from the "F21" feature category and picks a spa dialog by category code.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.FeatureStrings;
using QUANOTO.Domain.Types;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using Result = QUANOTO.Domain.Types.Result;
using QUANOTO.DataAccess.Repository.Models.IO;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class CFUnitViewModel : CondensingUnitViewModel
{
	public CFUnitViewModel()
	{
	}

	public CFUnitViewModel(string pageTitle, UnitBase unit = null)
		: base(pageTitle, unit)
	{
	}

	public CFUnitViewModel(UnitBase unit, bool isRepricing)
		: base(unit, isRepricing)
	{
	}

	~CFUnitViewModel()
	{
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Stops messaging and removes this object's registrations before the base cleanup
			// runs.
			IsActive = false;
			Messenger.UnregisterAll(this);
		}
		base.Dispose(disposing);
	}

	public override decimal GetWarrantyPrice(FeatureString fs, decimal orderPrice)
	{
		// The price is the current "F21" category price for the given feature string. A missing
		// category or a null price gives zero.
		return FsValues.GetCategoryValue("F21")?.GetCurrentPrice(fs)?? decimal.Zero;
	}

	public override decimal GetWarrantyPrice(FsCatOptInput input, decimal orderPrice)
	{        
		// Same lookup, but it prices against the unit's own feature string.
		return FsValues.GetCategoryValue("F21")?.GetCurrentPrice(Unit.FeatureString)?? decimal.Zero;
	}

	public override void ShowSpaDialog()
	{
		// Category code "F22" opens the custom dialog, and every other code opens the controls
		// dialog.
		if (FSCategory.Code == "F22")
		{
			ShowCustomSpaDialog();
		}
		else
		{
			ShowControlsSpaDialog();
		}
	}

	protected override bool SetUnit(UnitBase unit)
	{
		bool result = false;
		// Only a CFUnit reaches the base setter, and anything else returns false.
		if (unit is CFUnit)
		{
			result = base.SetUnit(unit);
		}
		return result;
	}

	/// <summary>
	/// No warranty price options are changed for this unit type.
	/// </summary>
	protected override void UpdateWarrantyPriceOptions(List<FeatureOption> list, FsCatOptInput input)
	{
	}
}
