/*
 * Backs a dialog that creates a job scenario or edits one, letting the user copy units from the
 * order's other scenarios into it and remove units from it. SetData must run first. It fixes the
 * target scenario and header, turns each other non-recycled scenario that has details into a
 * Scenario row, and loads the target's own units as NoAction. AddSelection, ApplyDroppedData and
 * RemoveSelection keep SelectedUnits and _unitUpdates in step, and bring a unit's split partner
 * along with it. Save replays _unitUpdates inside one repository transaction, then sends a
 * JobScenarioUpdateMessage whether or not the save succeeded.
 */
using System.Collections.ObjectModel;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class EditJobScenarioViewModel : DialogViewModelBase
{
    #region Fields

    private OrderHeader _orderHeader = null;
	private bool _isNewScenario = false;
	protected IUnitRepository _unitRepo = null;

    /// <summary>
    /// Pending change per unit id. NoAction marks a unit loaded with the scenario, Insert a unit
    /// copied in during this session, and Delete a loaded unit the user removed. Each id has at
    /// most one entry, so adding the same unit twice has no effect.
    /// </summary>
    private readonly Dictionary<long, DMLType> _unitUpdates = [];
    /// <summary>
    /// Split details fetched when a split unit is added. RemoveSelection drops the matching record
    /// when the partner is removed.
    /// </summary>
    private readonly List<SplitUnitDetail> _splitUnits = [];
	
	private string _name;
	private string _title;
	private string _scenarioLabel;
    private Unit _selectedUnit;

    #endregion Fields

    #region Properties

    public bool IsNewScenario
	{
		get => _isNewScenario;
		set => SetProperty(ref _isNewScenario, value);
	}
	protected IUnitRepository UnitRepo
	{
		get
		{
			// Created on first use and cached for the rest of this instance's life.
			_unitRepo ??= RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo);
			return _unitRepo;
		}
	}
	public string Name
	{
		get => _name;
		set
		{
			// Only a real change marks the dialog modified and re-evaluates SaveCmd, because
			// CanSave depends on the name. For example, the name "Q1" gives the label "Q1 Units".
			if (SetProperty(ref _name, value))
			{
				IsModified = true;
				SaveCmd.NotifyCanExecuteChanged();
                ScenarioLabel = _name + " Units";
            }
		}
	}
	public string Title
	{
		get => _title;
		set => SetProperty(ref _title, value);
	}
	public string ScenarioLabel
	{
		get => _scenarioLabel;
		set => SetProperty(ref _scenarioLabel, value);
	}
	public ObservableCollection<Scenario> Scenarios { get; set; } = [];

    public ObservableCollection<Unit> SelectedUnits { get; set; } = [];

    public Unit SelectedUnit
    {
        get => _selectedUnit;
        set => SetProperty(ref _selectedUnit, value);
    }
    public IRelayCommand AddSelCmd { get; set; }
	public IRelayCommand RemSelCmd { get; set; }

    #endregion Properties

    #region Constructors

    public EditJobScenarioViewModel() 
	{
		// Bound to the overridden CanSave, so saving stays disabled while Name is empty.
		SaveCmd = new RelayCommand(Save, CanSave);
		AddSelCmd = new RelayCommand(AddSelection);
		RemSelCmd = new RelayCommand(RemoveSelection);
    }
    
    ~EditJobScenarioViewModel()
    {
        Log.Debug("[EditJobScenarioViewModel destructor]");
    }

    #endregion Constructors
    
    #region Private Methods
    protected override void Dispose(bool disposing)
    {
        // References are released only on explicit disposal; the finalizer path just calls the
        // base.
        if (disposing)
        {
            IsActive = false;
            Messenger.UnregisterAll(this);
            _orderHeader = null;
            _jobScenario = null;
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a source row for another scenario and skips scenarios with no details. The first row
    /// added is preselected, so AddSelection has a whole scenario to copy by default.
    /// </summary>
    private void AddScenarioSelection(JobScenario js)
    {
        if (js != null && js.OrderDetails.Count != 0)
        {
            Scenario senSel = new()
            {
                ScenarioId = js.Id,
                ScenarioName = js.Name
            };
            if (Scenarios.Count == 0)
            {
                senSel.IsSelected = true;
            }
            js.OrderDetails.ForEach(od =>
            {
                // A Unit's Id is the order-detail id, which Save later uses to load the source
                // line; SplitSysId links split partners.
                Unit u = new(od.Tag, od.ProductDesc, od.Id);
                if (od.SplitUnitDetail != null)
                {
                    u.SplitSysId = od.SplitUnitDetail.SplitSysId;
                }
                senSel.Units.Add(u);
            });

            Scenarios.Add(senSel);
        }
    }
    /// <summary>
    /// A null unit is ignored, so callers can pass a partner lookup that found nothing. A unit
    /// whose id already has an entry, including a pending Delete, is not added again.
    /// </summary>
    private void AddSelectedUnit(Unit unit, DMLType dmlType)
    {
        if (unit != null)
        {
            if (!_unitUpdates.ContainsKey(unit.Id))
            {
                SelectedUnits.Add(unit);
                _unitUpdates.Add(unit.Id, dmlType);
            }
        }
    }
    /// <summary>
    /// A selected scenario takes precedence, and all its units are queued as Insert. Otherwise only
    /// the first selected unit found across the scenarios is queued, together with its split
    /// partner from the same scenario. For example, a unit with SplitSysId 3 also brings in the
    /// other unit that has SplitSysId 3.
    /// </summary>
    private void AddSelection()
    {
        Scenario s = Scenarios.FirstOrDefault(s => s.IsSelected);
        if (s != null)
        {
            s.Units.ForEach(u => 
            {
                AddSelectedUnit(u, DMLType.Insert);
            });
        }
        else
        {
            s = Scenarios.FirstOrDefault(s => s.Units.Any(u => u.IsSelected));
            Unit unit = s?.Units.FirstOrDefault(u => u.IsSelected);
            if (unit != null)
            {
                AddSelectedUnit(unit, DMLType.Insert);
                if (unit.SplitSysId > 0) 
                {
                    Unit split = s.Units.Where(u => u.SplitSysId == unit.SplitSysId && (u.Id != unit.Id)).FirstOrDefault();
                    AddSelectedUnit(split, DMLType.Insert);
                    // The split detail is kept only when the repository reports ResultCode > 0.
                    DBResult r = OrderRepo.GetSplitUnitDetail(unit.Id);
                    if (r.ResultCode > 0)
                    {
                        _splitUnits.Add(r.Data<SplitUnitDetail>());
                    }
                }
            }
        }
        // The dialog is marked modified even if no unit was queued.
        IsModified = true;
        SaveCmd.NotifyCanExecuteChanged();
    }
    /// <summary>
    /// A dropped Unit follows the single-unit path, including the split partner and its detail. A
    /// dropped Scenario queues all of its units as Insert.
    /// </summary>
    public void ApplyDroppedData(object data)
    {
        if (data is Unit unit)
        {
            AddSelectedUnit(unit, DMLType.Insert);
            if (unit.SplitSysId > 0)
            {
                // The partner is looked up in the scenario the dropped unit came from.
                Unit split = Scenarios.FirstOrDefault(s => s.Units.Contains(unit))?.Units.Where(u => u.SplitSysId == unit.SplitSysId && (u.Id != unit.Id)).FirstOrDefault();
                AddSelectedUnit(split, DMLType.Insert);
                DBResult r = OrderRepo.GetSplitUnitDetail(unit.Id);
                if (r.ResultCode > 0)
                {
                    _splitUnits.Add(r.Data<SplitUnitDetail>());
                }
            }
        }
        else if (data is Scenario s)
        {
            s.Units.ForEach(u =>
            {
                AddSelectedUnit(u, DMLType.Insert);
            });
        }
    }

    #endregion Private Methods

    #region Public Methods
    
    public override bool CanSave()
    {
        // Both the base condition and a non-empty name are required.
        return base.CanSave() && !string.IsNullOrEmpty(Name);
    }
    public JobScenario GetJobScenario()
    {
        // Returns the scenario set up by SetData, which carries in-memory changes after Save.
        return _jobScenario;
    }

    /// <summary>
    /// Removes SelectedUnit and its split partner from the target list. A loaded unit (NoAction)
    /// becomes Delete. A unit added in this session loses its entry, so nothing is written for it.
    /// An id with no entry is marked Delete.
    /// </summary>
    private void RemoveSelection()
    {
        if (SelectedUnit != null)
        {
            Unit splitUnit = null;
            if (SelectedUnit.SplitSysId > 0)
            {
                // The partner must be another unit in the target list with the same nonzero
                // SplitSysId.
                splitUnit = SelectedUnits.Where(u => u.SplitSysId == SelectedUnit.SplitSysId && (u.Id != SelectedUnit.Id)).FirstOrDefault();
            }
            if (_unitUpdates.ContainsKey(SelectedUnit.Id))
            {
                if (_unitUpdates[SelectedUnit.Id] == DMLType.NoAction)
                {
                    _unitUpdates[SelectedUnit.Id] = DMLType.Delete;
                }
                else
                {
                    _unitUpdates.Remove(SelectedUnit.Id);
                }
            }
            else
            {
                _unitUpdates.Add(SelectedUnit.Id, DMLType.Delete);
            }
            SelectedUnits.Remove(SelectedUnit);
            if (splitUnit != null)
            {
                if (_unitUpdates.ContainsKey(splitUnit.Id))
                {
                    if (_unitUpdates[splitUnit.Id] == DMLType.NoAction)
                    {
                        _unitUpdates[splitUnit.Id] = DMLType.Delete;
                    }
                    else
                    {
                        _unitUpdates.Remove(splitUnit.Id);
                    }
                }
                else
                {
                    _unitUpdates.Add(splitUnit.Id, DMLType.Delete);
                }
                SelectedUnits.Remove(splitUnit);
                // Drops the stored split detail whose AHU or CU id matches the removed partner.
                SplitUnitDetail sp = _splitUnits.FirstOrDefault(su => su.AHUId == splitUnit.Id || su.CUId == splitUnit.Id);
                if (sp != null)
                {
                    _splitUnits.Remove(sp);
                }
            }
            IsModified = true;
        }
    }
    /// <summary>
    /// All writes share one transaction. A new scenario is added first, before CopyUnitInput reads
    /// its Id. Delete entries remove the detail from the database and from the in-memory scenario.
    /// Insert entries reload their source line and collect its adders. Units are then copied in a
    /// single CopyUnits call, the scenario is updated, and the changes are committed.
    /// </summary>
    public override void Save()
    {
        try
        {
            OrderRepo.BeginTransaction();
            
            _jobScenario.Name = Name;
            DBResult r;

            if (_isNewScenario) 
            {
                r = OrderRepo.AddJobScenario(_jobScenario, OrderRepo.GetCurrentTransaction());
                if (r.ResultCode > 0)
                {
                    _orderHeader.JobScenarios.Add(_jobScenario);
                }
                else
                {
                    // A failed add is turned into an exception so the catch block rolls back. The
                    // repository's own exception is rethrown when there is one; otherwise its
                    // message is wrapped.
                    Exception ex = r.Result as Exception;
                    if (ex != null) 
                    { 
                        throw ex; 
                    }
                    else
                    {
                        throw new Exception(r.Message);
                    }
                }
            }

            CopyUnitInput pair = new()
            { 
                ToJobScenario = _jobScenario,
                ToScenarioId = _jobScenario.Id,
                UpdateUnitTag = true
            };

            foreach (var kvp in _unitUpdates)
            {
                if (kvp.Value == DMLType.Delete)
                {
                    // First throws if the id is not among the scenario's details, and that
                    // exception also rolls back the transaction.
                    OrderDetail dtl = _jobScenario.OrderDetails.First(od => od.Id == kvp.Key);
                    r = OrderRepo.DeleteOrderDetail(new OrderDetailAdderPair(dtl), false, OrderRepo.GetCurrentTransaction());
                    _jobScenario.OrderDetails.RemoveAll(od => od.Id == kvp.Key);
                }
                if (kvp.Value == DMLType.Insert)
                {
                    // The source row is loaded from the repository, because its id belongs to
                    // another scenario.
                    OrderDetail dtl = OrderRepo.GetOrderLine(kvp.Key, _jobScenario).Data<OrderDetail>();
                    if (dtl != null)
                    {
                        // Lines whose Unit_Type is "Adder" are not queued on their own. Every
                        // other line is paired with the adders looked up for its product
                        // description.
                        if (dtl.Unit_Type != "Adder")
                        {
                            var u = UnitRepo.GetUnitLineItemAdders(FeatureString.CreateInstance(dtl.ProductDesc));
                            KeyValuePair<OrderDetail, List<QUANOTO.Models.Ecat32Db.UnitLineItemAdder>> adder = new(dtl, u);
                            pair.Adders.Add(adder);
                        }
                    }
                }
            }
            if (pair.Adders.Count > 0)
            {
                // A copy failure is reported through the result's exception and rethrown so the
                // catch block can roll back.
                Exception ex = OrderRepo.CopyUnits(pair, OrderRepo.GetCurrentTransaction()).Result as Exception;
                if (ex != null)
                {
                    throw ex;
                }
            }
            
            OrderRepo.UpdateJobScenario(_jobScenario, false, OrderRepo.GetCurrentTransaction());
            
            OrderRepo.SaveChanges();
        }
        catch (Exception e)
        {
            // Any failure undoes every write of this save and shows the message. _unitUpdates and
            // the dialog state are left as they are.
            OrderRepo.RollbackChanges();
            Serilog.Log.Error(e, "[EditJobScenario]");
            QUANOTO.Domain.Types.Result r = new(true, "E6 Error", e.Message);
            ShowErrorMessage(r, true);
        }
        finally
        {
            // Sent after both success and failure, so listeners refresh either way.
            Messenger.Send(new JobScenarioUpdateMessage(_jobScenario));
        }
    }
    /// <summary>
    /// An OrderHeader starts a new scenario numbered one above the highest ScenarioNbr. For
    /// example, numbers 1 and 4 give 5 and the name "Scenario [5]". Max throws when the header has
    /// no scenarios. A JobScenario is edited in place, and any other input throws.
    /// </summary>
    public override void SetData(object data)
    {
        if (data is OrderHeader oh)
        {
            _orderHeader = oh;
            _isNewScenario = true;
            int maxNo = oh.JobScenarios.Max(js => js.ScenarioNbr) + 1;
            string defaultName = $"Scenario [{maxNo}]";
            Title = "Add New Job Scenario";
            // If the default name is already taken, a " - n" suffix is added. Because inc is
            // incremented after candidateName is built, the first suffix tried is " - 1" twice before moving
            // on to " - 2".
            if (oh.JobScenarios.Any(js => js.Name.Equals(defaultName)))
            {
                int inc = 1;
                string candidateName = $"{defaultName} - {inc}";
                while (oh.JobScenarios.Any(js => js.Name == candidateName))
                {
                    candidateName = $"{defaultName} - {inc}";
                    inc++;
                }
                defaultName = candidateName;
            }
            _jobScenario = new(oh.Id, defaultName, maxNo) { OrderHeader = oh };
        }
        else if (data is JobScenario js)
        {
            _jobScenario = js;
            _orderHeader = js.OrderHeader;
            Title = "Edit Scenario " + _jobScenario.Name;
        }
        else
        {
            throw new Exception("Invalid object type");
        }
        // Setting Name here also fills ScenarioLabel and marks the dialog modified.
        Name = _jobScenario.Name;
        // Other non-recycled scenarios become sources. The target's own details are loaded as
        // NoAction, so Save leaves them alone unless the user removes them.
        foreach (var sh in _orderHeader.JobScenarios)
        {
            if (sh.Id != _jobScenario.Id && sh.IsRecycled == 0)
            {
                AddScenarioSelection(sh);
            }
            else if (sh.Id == _jobScenario.Id)
            {
                foreach (var od in _jobScenario.OrderDetails)
                {
                    Unit u = new(od.Tag, od.ProductDesc, od.Id);
                    if (od.SplitUnitDetail != null)
                    {
                        u.SplitSysId = od.SplitUnitDetail.SplitSysId;
                    }
                    AddSelectedUnit(u, DMLType.NoAction);
                }
            }
        }
    }

    #endregion Public Methods
}

/// <summary>
/// Source row for one other scenario. Checking it checks all its units, and IsSelected marks it as
/// the scenario AddSelection copies whole.
/// </summary>
public class Scenario : ObservableObject
{
	private bool _isChecked;
	private bool _isSelected;
    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (SetProperty(ref _isChecked, value))
            {
                Units.ForEach(u => u.IsChecked = value);
            }
        }
    }
	public bool IsSelected
	{
		get => _isSelected;
		set => SetProperty(ref _isSelected, value);
	}
	public string ScenarioName { get; set; }
    public ObservableCollection<Unit> Units { get; set; } = [];
    public long ScenarioId { get; set; }
}

/// <summary>
/// Display item for one order detail. A nonzero SplitSysId pairs it with its split partner.
/// </summary>
public class Unit : ObservableObject
{
	private bool _isChecked;
	private bool _isSelected;
    public Unit(string tag, string desc, long id)
    {
        Tag = tag;
        Description = desc;
		Id = id;
    }
	public bool IsChecked
	{
		get => _isChecked;
		set => SetProperty(ref _isChecked, value);
	}
	public bool IsSelected
	{
		get => _isSelected;
		set => SetProperty(ref _isSelected, value);
	}
	public string Tag { get; set; }
    public string Description { get; set; }
    public long Id { get; set; }
    public long SplitSysId { get; set; }
}
