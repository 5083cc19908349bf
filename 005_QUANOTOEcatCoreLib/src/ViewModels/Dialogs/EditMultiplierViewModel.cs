/*
 * Backs a dialog for reviewing and bulk-setting the multiplier and ship date on the unit lines of
 * one scenario, or of every scenario in an order. SetData turns the details that are not deleted,
 * not recycled and not adders into LineData rows. Apply copies the dialog's Multiplier and ReqDate
 * onto every row. Save writes only the rows whose values changed, updating both the repository and
 * the in-memory OrderDetail objects, then calls the base save.
 */
using System.Collections.ObjectModel;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class EditMultiplierViewModel : DialogViewModelBase
{
    private OrderHeader _oh = null;
	private List<double> MultSave = [];
	private List<long?> ShipDate = [];
	/// <summary>
	/// True only when SetData produced at least one line; otherwise Save skips the repository
	/// write.
	/// </summary>
	private bool _canSaveData = false;
    private LineData _selectedRow;
	private double _multiplier;
	private DateTime _reqDate;

	public LineData SelectedRow
	{
		get => _selectedRow;
		set => SetProperty(ref _selectedRow, value);
	}
	public double Multiplier
	{
		get => _multiplier;
		set => SetProperty(ref _multiplier, value);
	}
	public DateTime ReqDate
	{
		get => _reqDate;
		set => SetProperty(ref _reqDate, value);
	}
    public IRelayCommand ApplyCmd { get; set; }

    public ObservableCollection<LineData> Lines { get; set; } = [];

    #region Constructors

    /// <summary>
    /// Defaults to a multiplier of 1 and a date six months from now, which SetData also uses as the
    /// last fallback ship date.
    /// </summary>
    public EditMultiplierViewModel()
    {
		IsBusy = true;
		try
		{
			CancelCmd = new RelayCommand(Cancel);
			OkCmd = new RelayCommand(OK);
            ApplyCmd = new RelayCommand(Apply);
			Multiplier = 1;
			ReqDate = DateTime.Now.AddMonths(6);
			
			IsModified = true;
		}
		finally
		{
			IsBusy = false;
		}
    }

	~EditMultiplierViewModel()
    {
        Log.Debug("[EditMultiplierViewModel] Destructor");
    }

    #endregion Constructors

    #region Private Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
			Messenger.UnregisterAll(this);
            ApplyCmd = null;
			SaveCmd = null;
			_selectedRow = null;
			Lines = null;
			MultSave = null;
			ShipDate = null;
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Overwrites every row, so each row whose value actually changes is flagged as updated. The
    /// date is stored as a Unix date.
    /// </summary>
    private void Apply()
	{
		foreach (var l in Lines)
		{
			l.Multiplier = Multiplier;
			l.ShipDate = ReqDate.ToUnixDate();
		}
	}
	public override void Save()
	{
		// Changed rows are written in one batch and mirrored onto the OrderDetail found by
		// scenario id and detail id. First throws if either is missing from the header. _oh is
		// cleared after the base save.
		if (_canSaveData)
		{
            List<UnitMultiplierShipDate> updt = [];
            foreach (var line in Lines)
            {
                if (line.IsUpdadted)
                {
                    updt.Add(new UnitMultiplierShipDate(line.DtlId, line.Multiplier, line.ShipDate));
                    OrderDetail dtl = _oh.JobScenarios.First(js => js.Id == line.ScenarioId).OrderDetails.First(d => d.Id == line.DtlId);
                    dtl.Multiplier = line.Multiplier;
                    dtl.Unit_ShipDate = line.ShipDate;
                }
            }
            OrderRepo.UpdateOrderDetailMultiplierShipDate(updt, OrderRepo.GetCurrentTransaction());
        }
        base.Save();
		_oh = null;
    }

	/// <summary>
	/// Unexpected data is logged rather than thrown, which leaves no new rows. Lines is appended
	/// to, not cleared, so each call adds rows.
	/// </summary>
	public override void SetData(object data)
	{
		List<OrderDetail> l = [];
		MultSave.Clear();
		ShipDate.Clear();
		if (data is OrderHeader oh)
		{
			_oh = oh;
			foreach (var js in oh.JobScenarios)
			{
				l.AddRange(js.OrderDetails);
			}
		}
		else if (data is JobScenario js)
		{
			_oh = js.OrderHeader;
			l = js.OrderDetails;
		}
		else
		{
			Log.Error("[EditMultiplier] SetData has invalid data");
		}
		l.ForEach(dtl =>
		{
			if (dtl.IsDeleted == 0 && dtl.IsRecycled == 0 &&
				dtl.Unit_Type != "Adder")
			{
				// The ship date falls back to the header's ReqShipDate, then to ReqDate.
				// IsUpdadted is assigned last because the Multiplier and ShipDate setters in the
				// initializer may already have flagged the row.
				Lines.Add(new LineData
				{
					DtlId = dtl.Id,
					PriorityIndex = dtl.RowNo,
					ProductDesc = dtl.ProductDesc,
					Tag = dtl.Tag,
					Multiplier = dtl.Multiplier,
					ShipDate = dtl.Unit_ShipDate != null ? dtl.Unit_ShipDate.Value : _oh.ReqShipDate ?? ReqDate.ToUnixDate(),
					ScenarioId = dtl.JobScenarioId,
					ScenarioNbr = dtl.JobScenario.ScenarioNbr,
                    ScenarioName = dtl.JobScenario.Name,
					IsUpdadted = false
				});

				MultSave.Add(dtl.Multiplier);
				ShipDate.Add(dtl.Unit_ShipDate);
            }
		});
		
		_canSaveData = Lines.Count > 0;
	}
	#endregion Private Methods
}


/// <summary>
/// Editable row. Changing Multiplier or ShipDate to a different value sets IsUpdadted, and Save
/// uses that flag to pick the rows it writes.
/// </summary>
public class LineData : ObservableObject
{
    private double _multiplier;
	private long _shipDate;

    public bool IsUpdadted { get; set; }
    public long DtlId { get; set; }
	public int PriorityIndex { get; set; }
	public string ProductDesc { get; set; }
	public string Tag { get; set; }
	public double Multiplier 
	{ 
		get => _multiplier;
		set
		{
			if (SetProperty(ref _multiplier, value))
			{
				IsUpdadted = true;
			}
		}
	}
	public long ShipDate 
	{ 
		get => _shipDate;
		set
		{
			if (SetProperty(ref _shipDate, value))
			{
				IsUpdadted = true;
			}
		}
	}
	public long ScenarioId { get; set; }
    public string ScenarioName { get; set; }
    public int ScenarioNbr { get; set; }
}
