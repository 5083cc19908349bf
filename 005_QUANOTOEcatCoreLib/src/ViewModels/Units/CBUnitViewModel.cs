/*
 * Provides the view model for CBUnit models. It keeps the condensing-unit behaviour of its base
 * and only narrows which unit it accepts.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using QUANOTO.Domain.Types;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class CBUnitViewModel : CondensingUnitViewModel
{
	public CBUnitViewModel()
	{
	}

	public CBUnitViewModel(string pageTitle, UnitBase unit = null)
		: base(pageTitle, unit)
	{
	}

	public CBUnitViewModel(UnitBase unit, bool isRepricing)
		: base(unit, isRepricing)
	{
	}

	~CBUnitViewModel()
	{
	}

	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}

	protected override bool SetUnit(UnitBase unit)
	{
		bool result = false;
		// A unit that is not a CBUnit, including null, is rejected with false and never reaches
		// the base setter.
		if (unit is CBUnit)
		{
			result = base.SetUnit(unit);
		}
		return result;
	}
}
