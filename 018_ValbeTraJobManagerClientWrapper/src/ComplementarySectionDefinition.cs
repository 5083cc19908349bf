/*
 * Defines record types for further component sections, each deriving from ComponentSection and
 * implementing a matching interface. Several records add no members and only set EqualityContract
 * to their own type, so record equality keeps each kind of section distinct. The filter records
 * share sizing and description fields through the abstract BaseFilterSection and hold one or two
 * FilterInfo records. Constructors fill nested objects and strings with fresh defaults instead of
 * leaving them null.
 */
using System;
using ValbeTra.Interface;


namespace ValbeTra.JobManagerClientWrapper;

public record SingleMixingSection : ComponentSection, ISingleMixingSection
{
    /// <summary>
    /// Record equality compares EqualityContract first, so a SingleMixingSection never equals a
    /// record of another section type, even when their inherited values match.
    /// </summary>
    protected override Type EqualityContract => typeof(SingleMixingSection);
}

public record DoubleMixingSection : ComponentSection, IDoubleMixingSection
{
	public ISingleMixingSection MixingChamber { get; set; }

	public IDamperSection ReturnChamber { get; set; }

	public bool ZShaped { get; set; }

	#region Overrides

	protected override Type EqualityContract => typeof(DoubleMixingSection);

    #endregion // Overrides

    #region Constructors

    /// <summary>
    /// Each instance gets its own nested chamber objects. When two DoubleMixingSection records are
    /// compared, these chambers are compared with their own Equals, which compares by value for the
    /// records created here.
    /// </summary>
    public DoubleMixingSection() : base()
    {
        MixingChamber = new SingleMixingSection();
        ReturnChamber = new DamperSection();
    }

    #endregion // Constructors
}

public abstract record BaseFilterSection : ComponentSection, IBaseFilterSection
{
	public double AvailableWidth { get; set; }

	public double AvailableHeight { get; set; }

	public string ArrangementDescription { get; set; }

	public string WithdrawalDescription { get; set; }

	public int NumberOfFilterSets { get; set; }

	public int FrameMaterial { get; set; }

	public string FrameMaterialDescription { get; set; }

	#region Overrides

	protected override Type EqualityContract => typeof(BaseFilterSection);

	#endregion // Overrides

	#region Constructors

	/// <summary>
	/// The constructor is protected because the record is abstract. The description strings start
	/// empty rather than null.
	/// </summary>
	protected BaseFilterSection() : base()
	{
		this.ArrangementDescription = "";
		this.WithdrawalDescription = "";
		this.FrameMaterialDescription = "";
	}

	#endregion // Constructors
}

public record FilterInfo : IFilterInfo
{
    public EFilterType Type { get; set; }

    public string TypeDescription { get; set; }

    public string Manufacturer { get; set; }

    public string Efficiency { get; set; }

    public string Subtype { get; set; }

    public double Depth { get; set; }

    #region Constructors

    public FilterInfo() : base()
    {
        this.TypeDescription = "";
        this.Manufacturer = "";
        this.Efficiency = "";
        this.Subtype = "";
    }

    #endregion // Constructors
}

/// <summary>
/// Holds a single FilterInfo, while PBFilterSection below keeps separate pre-filter and
/// final-filter entries.
/// </summary>
public record FilterSection : BaseFilterSection, IFilterSection
{
    public IFilterInfo FilterInfo { get; set; }

    #region Overrides

    protected override Type EqualityContract => typeof(FilterSection);

    #endregion // Overrides

    #region Constructors

    public FilterSection() : base()
    {
        FilterInfo = new FilterInfo();
    }

    #endregion // Constructors
}

public record PBFilterSection : BaseFilterSection, IPBFilterSection
{
	public IFilterInfo PreFilterInfo { get; set; }
	public IFilterInfo FinalFilterInfo { get; set; }

	#region Overrides

	protected override Type EqualityContract => typeof(PBFilterSection);

    #endregion // Overrides

    #region Constructors

    /// <summary>
    /// The two entries are separate FilterInfo objects, so changing one leaves the other untouched.
    /// </summary>
    public PBFilterSection() : base()
    {
        PreFilterInfo = new FilterInfo();
        FinalFilterInfo = new FilterInfo();
    }

    #endregion // Constructors
}

public record ElectricHeaterSection : ComponentSection, IElectricHeaterSection
{
    protected override Type EqualityContract => typeof(ElectricHeaterSection);
}

public record GasHeaterSection : ComponentSection, IGasHeaterSection
{
    protected override Type EqualityContract => typeof(GasHeaterSection);
}

public record HumidifierSection : ComponentSection, IHumidifierSection
{
    protected override Type EqualityContract => typeof(HumidifierSection);
}

public record AttenuatorSection : ComponentSection, IAttenuatorSection
{
    protected override Type EqualityContract => typeof(AttenuatorSection);
}

public record BlenderSection : ComponentSection, IBlenderSection
{
    protected override Type EqualityContract => typeof(BlenderSection);
}

public record ManualSection : ComponentSection, IManualSection
{
    protected override Type EqualityContract => typeof(ManualSection);
}
