using System;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using System.Collections.Generic;
using Serilog;
using Microsoft.Extensions.Logging.Abstractions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
	/// <summary>
	/// A refrigeration package consists of a three to four primary 
	/// refrigeration components: indoor heat exchange(s), outdoor 
	/// heat exchanger(s), compressor(s), and an expansion device 
	/// and includes two or many refrigeration circuits. As such, 
	/// the indoor and outdoor heat exchangers are singular. 
	/// Optional components include refrigerant reheat heat 
	/// exchangers, economizer heat exchanger(s),  and additional 
	/// expansion devices and sight glasses on the liquid line. 
	/// There is a lot of complexity that remains hidden from 
	/// calling algorithms as a result of the complexity of the 
	/// refrigerant reheat and economizer options.
	/// </summary>
	internal class RefrigerationPackageAirToWater : IRefrigerationPackageAirToWater, IOutdoorSectionWaterCooled, IIndoorSectionAirCooled
	{

		#region IComponent

		private UnitOperationMode activeModesOfOperation = UnitOperationMode.OffNoPower;

		/// <summary>
		/// Defines the active modes of operation that are enabled for the component. 
		/// This information is used by the calling function to automatically select 
		/// and use the best operating/performance characteristics to meet the setting.
		/// For example, if the site is operating with condenser water and the cooling 
		/// is active the type of operation taken will be 'Condenser Coil, Cooling On'.
		/// Although there are many active modes of operation, at least one set of 
		/// performance or safety characteristics is required. For example, every component 
		/// should at least have 'OffNoPower' active and either the the 'Off' mode of 
		/// operation should be acceptable or its performance or safety characteristics 
		/// should define what values to use in that non-operating situation. Propagates 
		/// this setting to all lower-level components or components which share this type. 
		/// Subcomponents of components will be overwritten with this setting when the 
		/// component with the setting has its setting changed.
		/// </summary>
		public UnitOperationMode ActiveModesOfOperation
		{
			get
			{
				return this.activeModesOfOperation;
			}
			set
			{
				this.activeModesOfOperation = value;

				// Setting the modes pushes the same value to every indoor exchanger, outdoor
				// exchanger and compressor, so a component added to a list later needs this setter
				// to be set again.
				this.IndoorHeatExchangers.ForEach(hx => { hx.ActiveModesOfOperation = value; });
				this.OutdoorHeatExchangers.ForEach(hx => { hx.ActiveModesOfOperation = value; });
				this.Compressors.ForEach(c => { c.ActiveModesOfOperation = value; });
			}
		}

		/// <summary>
		/// Defines the operating mode of the component
		/// </summary>
		public UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.OffNoPower;

		/// <summary>
		/// Identifies if the component is active by analysing the active 
		/// modes of operation and the operating mode.
		/// **Note** regardless of the operating modes component subcomponents 
		/// may ahve different operating statuses. 
		/// </summary>
		public bool IsComponentActive
		{
			get
			{
				// Active only when the operating mode's flag is contained in the enabled modes;
				// CalculatePerformance uses this to pick the on or the off path.
				return this.ActiveModesOfOperation.HasFlag(this.OperatingMode);
			}
		}

		#endregion

		#region IRefrigerationPackage

		/// <summary>
		/// Defines the step number to a matching refrigeration staging manual. 
		/// It is important to keep in mind that steps can have staging sub-steps. 
		/// Each sub-step will have its own operation (compressor staged up or down) 
		/// but they will all share the same stage number. As a result it is important 
		/// to throw errors if none or multiple staging manual entries exist given 
		/// the stage number is unique but its sub-steps are not. In other contexts 
		/// its fine, in this context be sure to throw an error.
		/// </summary>
		public int StageNumberOperating { get; internal set; } = 0;

		/// <summary>
		/// Defines the refrigeration staging manual that will be used to 
		/// stage the refrigeration package.
		/// </summary>
		public RefrigerationStagingManual StagingManual { get; set; }

		/// <summary>
		/// Provides the refrigeration package performance iterations where 
		/// performance steps are perform in line-by-line ordered sequence.
		/// </summary>
		public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }

		#endregion

		#region IIndoorSection/Air

		/// <summary>
		/// Defines the air stream entering the component. 
		/// </summary>
		Calculation.Psychrometric.AirStreamPoint IComponentOneAirStream.AirStreamEntering
		{
			get { return this.AirStreamEnteringIndoorHeatExchanger; }
			set { this.AirStreamEnteringIndoorHeatExchanger = value; }
		}


		/// <summary>
		/// Defines the air stream leaving the component. This property 
		/// may be used by calling unit conisdering its not set until the 
		/// performance of the indoor section is calculated.
		/// </summary>
		Calculation.Psychrometric.AirStreamPoint IComponentOneAirStream.AirStreamLeaving
		{
			get { return this.AirStreamLeavingIndoorHeatExchanger; }
		}

		/// <summary>
		/// Defines the air stream entering the components.
		/// </summary>
		public AirStreamPoint AirStreamEnteringIndoorHeatExchanger { get; set; }

		/// <summary>
		/// Defines the air stream leaving the components. This property 
		/// may be used by calling unit conisdering its not set until the 
		/// performance of the indoor section is calculated.
		/// </summary>
		public AirStreamPoint AirStreamLeavingIndoorHeatExchanger { get; set; }

		/// <summary>
		/// Defines the air leaving the (total) heat capacity reheat 
		/// circuit(s) AND **TRUE** for the component. If using Total 
		/// coil then this is the stream of air that is also leaving 
		/// the other indoor heat exchange. If the enquiry requires 
		/// the special reheat accounting parameters (latent, sensible, 
		/// or total) then this is not the airstream your looking for.
		/// </summary>
		public AirStreamPoint AirStreamLeavingReheatHeatExchanger { get; set; }

		/// <summary>
		/// Defines the reference point used to determine the pressure of the 
		/// entering air stream relative to ambient conditions of the unit.
		/// </summary>
		internal PsychrometricPoint OutsideAirPoint { get; set; }

		#endregion

		#region IOutdoorSection/Air

		/// <summary>
		/// Defines the fluid stream entering the components.
		/// </summary>
		public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }

		/// <summary>
		/// Defines the fluid stream leaving the components.
		/// </summary>
		public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }

		#endregion

		#region pressure drops & heat transfer rates

		/// <summary>
		/// Defines the pressure drop across the component's heat 
		/// exchanger on the indoor side. Would normally be set 
		/// by the balancing engine.
		/// </summary>
		public double PressureDropAirSide_inwg { get; set; }

		/// <summary>
		/// Defines the pressure drop across the component's heat 
		/// exchanger on the outdoor side. Would normally be set 
		/// by the balancing engine (US Standard).
		/// </summary>
		public double PressureDropWaterSide_psi { get; set; }

		/// <summary>
		/// Defines the pressure drop across the component's heat 
		/// exchanger on the outdoor side. Would normally be set 
		/// by the balancing engine (Metric Standard). In metric 
		/// units the pressure drop in feet is more accurate than 
		/// converting from psi to kpa.
		/// </summary>
		public double PressureDropWaterSide_ft { get; set; }

		/// <summary>
		/// Latent heat transfer capacity of the indoor heat exchangers in BTU/hour.
		/// </summary>
		public double IndoorCapacityLatent_btuHOUR { get; set; }

		/// <summary>
		/// Sensible heat transfer capacity of the indoor heat exchangers in BTU/hour.
		/// </summary>
		public double IndoorCapacitySensible_btuHOUR { get; set; }

		/// <summary>
		/// Total heat transfer capacity of the indoor heat exchangers in BTU/hour.
		/// </summary>
		public double IndoorCapacityTotal_btuHOUR { get; set; }

		/// <summary>
		/// Latent indoor heat capacities in BTU/hour per refrigeration 
		/// circuit, ordered by refrigeration system, including indoor 
		/// heat exchangers only (not reheat).
		/// </summary>
		public List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; private set; } = new List<double>();

		/// <summary>
		/// Sensible indoor heat capacities in BTU/hour per refrigeration 
		/// circuit, ordered by refrigeration system, including indoor 
		/// heat exchangers only (not reheat).
		/// </summary>
		public List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; private set; } = new List<double>();

		/// <summary>
		/// Total indoor heat capacities in BTU/hour per refrigeration 
		/// circuit, ordered by refrigeration system, including indoor 
		/// heat exchangers only (not reheat).
		/// </summary>
		public List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; private set; } = new List<double>();

		/// <summary>
		/// This property is the sum of the total heat captured in BTU/hour by 
		/// all of the individual, said, lower-level components. In this case, 
		/// this property returns the indoor total coil capacity for the 
		/// indoor component but excludes any capacity coming and acounted for 
		/// by the reheat only indoor heat exchangers. Denotes the full indoor 
		/// heat capacity at the defined operating mode. Measured in standard 
		/// BTU/hour. This total capacity is true ONLY if the balance engine 
		/// has also set the Entering Saturated Suction Dew Point Temperature 
		/// to the Leaving Saturated Suction Dew Point Temperature of the 
		/// refrigeration circuit.
		/// </summary>
		public double IndoorRefrigerantCapacity_btuHOUR { get; private set; } = double.NaN;

		/// <summary>
		/// Latent heat transfer capacity of the outdoor heat exchangers in BTU/hour.
		/// </summary>
		public double OutdoorCapacityLatent_btuHOUR { get; set; }

		/// <summary>
		/// Sensible heat transfer capacity of the outdoor heat exchangers in BTU/hour.
		/// </summary>
		public double OutdoorCapacitySensible_btuHOUR { get; set; }

		/// <summary>
		/// Total heat transfer capacity of the outdoor heat exchangers in BTU/hour.
		/// </summary>
		public double OutdoorCapacityTotal_btuHOUR { get; set; }

		/// <summary>
		/// This property is the sum of the total heat used in BTU/hour by 
		/// all of the individual, said, lower-level components. In this case, 
		/// this property returns the total outdoor heat capacity for the
		/// indoor component, including the reheat indoor heat exchangers. 
		/// Denotes the full outdoor heat capacity at the defined operating 
		/// mode. Measured in standard BTU/hour.
		/// </summary>
		public double CapacityTotalReheatHeatExchanger_btuHOUR { get; set; }

		#endregion

		#region Refrigerant Reheat

		/// <summary>
		/// Used to determine if the component has reheat heat exchangers
		/// and thus must have a subsequent process algorithm for 
		/// determining heat transfer and pressure drop for the reheat 
		/// heat exchangers.
		/// </summary>
		public bool HasHotGasReheat { get; set; }

		/// <summary>
		/// Used to identify if the hot gas reheat operation is modulating 
		/// (true) or On/Off (false). This information is used by the iterative 
		/// balancing algorithm that calculates the coil reheat capacity. If the 
		/// balancing algorithm is set to balance the reheat to the target (zone) 
		/// then the reheat operation will be set to modulating automatically. Set 
		/// this property appropriately.
		/// </summary>
		public bool IsModulatingHotGasReheat { get; set; }

		/// <summary>
		/// Refrigeration (hot gas) reheat is something of a chicken and egg 
		/// condition. It is an incompleted "process rubber-band" to ensure the 
		/// air leaving the reheat heat exchanger is at a desired state point. 
		/// In the traditional sense, the reheat is calculating AFTER the other 
		/// process factors are a match by maintin a target leavign dry bulb temperature 
		/// controller. To add complexity to this problem, these machines often are 
		/// capacity controlled by TWO factors and it is theoretically possible to be 
		/// controlling TWO actuators. The TWO factors are the discharge air temperature 
		/// and the indoor coil load. The discharge air temperature can be controlled 
		/// by capital equipment cooling coil or by sensible reheat. In DX systems 
		/// the indoor coil load is typically controlled by's varying compressor 
		/// speed (or two speed compressors) so achieve different load states. 
		/// This property is used to determine if the indoor coil load needs to 
		/// be defined at some state point or if the coil is allowed to give 
		/// whatever capacity it has through the indoor coil. If this property 
		/// is true then the indoor load must be defined by the calling unit. 
		/// This property duplicates but is separately maintained for good behavior.
		/// </summary>
		public bool SizeAuxHeatUsingReheat { get; set; }

		public double TargetReheatLeavingDryBulb_F { get; set; }

		public double? TargetIndoorCoilLeavingDryBulb { get; set; } = null;

		#endregion

		#region Compressor Limits

		/// <summary>
		/// Defines the maximum pressure of the condenser in pounds per square inch 
		/// over atmosphere. This information is used by the iterative balancing 
		/// algorithm. If the maximum operating pressure is bounded by cooling 
		/// equipment then it is possible to set this value to a maximum and the 
		/// iterative balancing algorithm will determine if that maximum value is 
		/// valid of if a larger valus for head pressure should instead by used. 
		/// Used differently than head pressure control devices that increase 
		/// refrigerant flow to maintian a head pressure that is too low.
		/// </summary>
		public double MaximumOperatingPressure_psig { get; set; }

		#endregion

		#region Head Pressure Component Options

		/// <summary>
		/// Used to denote the lowest head pressure that the head pressure device 
		/// will allow. It is possible the balancing algorithm will set the head pressure 
		/// to the "deadband" below the "setpoint" if the "setpoint" cannot be met by 
		/// mechanical means. Depending on the manufacturer and options selected this 
		/// might not be a possibility. This value "works with" the "set point" and 
		/// "dead band" but represents an expected absolute minimum head pressure. The 
		/// settings are provided for the convenience of the calling unit as software 
		/// implementation. Value is the standard US unit relative pressure in psig.
		/// </summary>
		public double HeadPressureSetPoint { get; set; }

		/// <summary>
		/// Used to denote the lowest head pressure that the head pressure device 
		/// will allow. It is possible the balancing algorithm will set the head pressure 
		/// to the "deadband" below the "setpoint" if the "setpoint" cannot be met by 
		/// mechanical means. Depending on the manufacturer and options selected this 
		/// might not be a possibility. This value "works with" the "set point" and 
		/// "dead band" but represents an expected absolute minimum head pressure. The 
		/// settings are provided for the convenience of the calling unit as software 
		/// implementation. Value is the standard US unit relative pressure in psig.
		/// </summary>
		public double HeadPressureDeadBand { get; set; }

		#endregion

		#region Line Losses / Final Ammendments to Indoor/Outdoor Capacities

		/// <summary>
		/// Suction line loss is the difference in temperature between the saturated 
		/// suction dew point of the refrigeration circuit and the entering dew point 
		/// condition at the compressor(s). This algorithm uses this property to 
		/// "upodate" the Entering Saturated Suction Dew Point Temperature property 
		/// of the entering refrigerant state point for the compressor in the compressor 
		/// performance calculations. Most commonly explained by piece vs. run of pipe 
		/// often expressed in dF for Sea Level, ASHARE Standard Conditions. **Care must** 
		/// be taken with calling functions so that any "input" of the refrigerant state 
		/// point performance calculation is pulled down by the suction line loss. Used 
		/// in design to ensure air leaving the coils are cooled sufficiently to meet 
		/// the designated target on the peak day.
		/// </summary>
		public double SuctionLineLoss_dF { get; set; }

		/// <summary>
		/// Discharge line loss is the difference in temperature between the saturated 
		/// discharge dew point of the refrigeration circuit and the leaving dew point 
		/// condition at the compressor(s). This algorithm uses this property to 
		/// "upodate" the Leaving Dew Point Temperature property of the leaving 
		/// refrigerant state point for the compressor in the compressor performance 
		/// calculations. Most commonly explained by piece vs. run of pipe often 
		/// expressed in dF for Sea Level, ASHARE Standard Conditions. **Care must** 
		/// be taken with calling functions so that any "input" of the refrigerant state 
		/// point performance calculation is pulled up by the discharge line loss. Used 
		/// in design to ensure the head pressure is sufficinet to push the hot refrigerant 
		/// vapor all the way through the piece and/or run of pipe loss but arriving 
		/// with an appropriate dew point 0dF superheated above the saturated discharge 
		/// dew point to maintin a dry hot gas in the running of the liquid line.
		/// </summary>
		public double DischargeLineLoss_dF { get; set; }

		#endregion

		#region Components

		/// <summary>
		/// Defines the components that denote the inddors heat exchanger(s). 
		/// these components are located in the indoor heat section component.
		/// </summary>
		public List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; }

		/// <summary>
		/// Defines the components that denote the outdoor heat exchanger(s). 
		/// these components are located in the outdoor heat section component.
		/// </summary>
		public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; }

		/// <summary>
		/// Defines the components that denote the indoor reheat heat exchanger(s). 
		/// these components are located in the indoor heat section component.
		/// </summary>
		public List<IHeatExchangerDxReheat> ReheatHeatExchangers { get; set; }

		/// <summary>
		/// Defines the compressor components. These components are located in the 
		/// outdoor heat section component. Compressor types include single stage, 
		/// multi-stage, VFD, variable speed compressors. These components should 
		/// be set themsyles as to whether the are tandem compressors or not. In 
		/// such a system configuration if a tanden compressor is provided then the 
		/// properties of the two discrete compressors must also exist. Refer to the 
		/// compressor Domain for the discrete options that are available and which 
		/// ratios, deltas, and refrigerant state points are active during calculation.
		/// </summary>
		public List<Compressor> Compressors { get; set; }

		#endregion

		#region Balance Engine Type

		/// <summary>
		/// This property is available to temporarily support the depricated 
		/// Y/Z2 balance engine. Its no convened by a superior balance engine.
		/// </summary>
		public BalanceEngineType BalanceEngineType { get; set; }

		#endregion

		#region Construction

		/// <summary>
		/// Initializes the component lists and the default balance engine type.
		/// </summary>
		public RefrigerationPackageAirToWater()
		{
			// All component lists start empty rather than null, so the ForEach and foreach loops
			// run without null checks, but the first-element pressure-drop reads still need at
			// least one indoor and one outdoor exchanger.
			this.IndoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
			this.OutdoorHeatExchangers = new List<IHeatExchangerWaterToRefrigerant>();
			this.ReheatHeatExchangers = new List<IHeatExchangerDxReheat>();
			this.Compressors = new List<Compressor>();
			this.BalanceEngineType = BalanceEngineType.TargetDischargeAirTemperature;
		}

		#endregion

		#region Performance

		private QUANOTO.Platform.DataAccess.PerformanceDAO dao;

		private QUANOTO.FeatureStrings.FeatureString fs;

		/// <summary>
		/// Provides a method that propogates pre-existing validation 
		/// information to additional validation information based on 
		/// design parameters that are defined and available before 
		/// the component performance is calculated. In free running 
		/// and simulation applications this method should be used may 
		/// be run before the rest of the component performance is inactive 
		/// and extrapolation protocol is active under the defined 
		/// operating condition. The validation field is used by the 
		/// design taget seeking algorithm to scale off operating 
		/// configurations that are not feasible as a result of the safety 
		/// limits based on design parameters. Extrapolation protocols under 
		/// failed validation results are not executed. If the validation 
		/// paramaters are appropriately deliniated do not allow for 
		/// extrapolation then generally validation results should 
		/// take precedence over limits placed to avoid publically errors. 
		/// </summary>
		/// <param name="fs">
		///	Defines the feature string defining which advanced performance 
		///	algorithms should be applied. Performance algorithms are turned 
		///	off by default in some instances considering the safety limits 
		///	already applied are prefered for production, mass-release 
		///	applications. A "/E" enables the limited extrapolation protocols 
		///	for calculation and also disables the safety limits for some ranges. 
		///	Extrapolation protocols are best used in advanced design applications 
		///	and are not generally prefered for production or mass-releases of 
		///	a performance algorithm or API.
		///	</param>
		/// <param name="dao">
		///	The data access object providing access to the data 
		///	table objects used within the performance algorithms 
		///	and initialized by the API or performance algorithm 
		///	constructor.
		///	</param>
		/// <returns>
		///	Provides extended validation information. There is no default 
		///	validation requirement for calculating any component performance and the 
		///	API interpretation should always assume passed validation. That being 
		///	said, if the component has invalid or perform-blocking pre-existing 
		///	validation or a post-component-performance agaisnt the parameters that 
		///	the component defines then the component will not be calculated and the 
		///	passed off values will be a take on null value.
		///	</returns>
		public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
		{
			// The feature string and data access object are kept here because post-performance
			// validation in CalculatePerformanceOn passes them on, so this method is meant to run
			// first.
			this.dao = dao;
			this.fs = fs;

			return new List<ValidationResult>();
		}

		/// <summary>
		/// Provides a method that propogates pre-existing validation 
		/// information to additional validation information based on 
		/// design parameters that are defined and available before 
		/// the component performance is calculated. In free running 
		/// and simulation applications this method should be used may 
		/// be run before the rest of the component performance is inactive 
		/// and extrapolation protocol is active under the defined 
		/// operating condition. The validation field is used by the 
		/// design taget seeking algorithm to scale off operating 
		/// configurations that are not feasible as a result of the safety 
		/// limits based on design parameters. Extrapolation protocols under 
		/// failed validation results are not executed. If the validation 
		/// paramaters are appropriately deliniated do not allow for 
		/// extrapolation then generally validation results should 
		/// take precedence over limits placed to avoid publically errors. 
		/// </summary>
		/// <param name="fs">
		///	Defines the feature string defining which advanced performance 
		///	algorithms should be applied. Performance algorithms are turned 
		///	off by default in some instances considering the safety limits 
		///	already applied are prefered for production, mass-release 
		///	applications. A "/E" enables the limited extrapolation protocols 
		///	for calculation and also disables the safety limits for some ranges. 
		///	Extrapolation protocols are best used in advanced design applications 
		///	and are not generally prefered for production or mass-releases of 
		///	a performance algorithm or API.
		///	</param>
		/// <param name="dao">
		///	The data access object providing access to the data 
		///	table objects used within the performance algorithms 
		///	and initialized by the API or performance algorithm 
		///	constructor.
		///	</param>
		/// <returns>
		///	Provides extended validation information. There is no default 
		///	validation requirement for calculating any component performance and the 
		///	API interpretation should always assume passed validation. That being 
		///	said, if the component has invalid or perform-blocking pre-existing 
		///	validation or a post-component-performance agaisnt the parameters that 
		///	the component defines then the component will not be calculated and the 
		///	passed off values will be a take on null value.
		///	</returns>
		public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
		{
			// Validation is delegated to the shared validation service with this package's current
			// outputs, so it must run after the capacities are rolled up.
			return ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToWater(this, fs, dao);
		}

		/// <summary>
		/// Defines the central calculation for all performance related 
		/// responsibilities of a component. May employ a number of 
		/// trusted/process algorithms that propgate all component 
		/// "output properties" stored within the instace context of the 
		/// component. Can employ a number of process enhancements 
		/// based on considerations made in the pre-calculation method. 
		/// Should always store all pre-process considerations in the 
		/// component context.
		/// </summary>
		/// <param name="operatingMode">
		/// Deliniates the operating mode, including derived 
		/// modes of operation, so that the method can appropriately 
		/// apply the correct component operating characteristics 
		/// for determining the component's performance.
		/// </param>
		public void CalculatePerformance(UnitOperationMode operatingMode)
		{
			this.OperatingMode = operatingMode;

			// OperatingMode is stored before this check because IsComponentActive reads it.
			if (this.IsComponentActive)
			{
				this.CalculatePerformanceOn(operatingMode);
			}
			else
			{
				this.CalculatePerformanceOff(operatingMode);
			}
		}

		/// <summary>
		/// Executes the necessary commands to stage the component in a 
		/// downward fashion as defined by the staging manual provided and 
		/// the current staging state of the component. The component will 
		/// step through its refrigeration circuits and compressors which 
		/// includes staging through compressor(s), step-down changes, 
		/// compressing tandems, etc.
		/// </summary>
		public void StageDownRefrigerationPackage()
		{
			// The step looked up is the one for the current stage, because its increments are what
			// brought the package up to this stage; Single() throws when the manual holds no entry
			// or more than one entry for the stage number.
			RefrigerationStagingStep stagingStep = this.StagingManual.Where(s => s.StageNumberOperating == this.StageNumberOperating).Single();
			
			//Unit is staged completely off. Its best to stage down 
			//"all enabled components" when staging off a system instead 
			//of lazily calling stage down in an iterative session hitting 
			// the bottom errornously might cause bad state data.
			if (this.StageNumberOperating == this.StagingManual.StageNumberMinimum)
			{
				throw new InvalidOperationException("The refrigeration package is already at the minimum stage of the staging manual.");
			}

			if (stagingStep.RefrigerationSystemsToStage.Count > 0)
			{
				foreach (RefrigerationSystemStagingIncrement stagingIncrement in stagingStep.RefrigerationSystemsToStage)
				{
					// Each increment is reversed here: an increment that staged a compressor up is
					// undone by staging it down, and the reverse, so stepping down from stage n
					// restores the compressor states of stage n-1.
					if (stagingIncrement.StagingDirection == CompressorStagingDirection.StageUp)
					{
						if (stagingIncrement.TargetCompressor == TargetCompressor.SingleCompressor)
						{
							// Exactly one compressor must be registered for the increment's
							// system, or Single() throws before any further increments in the step
							// are applied.
							this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single().StageDownCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.EntireTandem)
						{
							// The tandem is found by the system id of its entering refrigerant
							// point, like a single compressor.
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageDownCompressor();
							(compressor as CompressorTandem).Compressor1.StageDownCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.OnlyTandemCompressor2)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageDownCompressor();
							(compressor as CompressorTandem).Compressor2.StageDownCompressor();
						}
					}
					else if (stagingIncrement.StagingDirection == CompressorStagingDirection.StageDown)
					{
						if (stagingIncrement.TargetCompressor == TargetCompressor.SingleCompressor)
						{
							this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single().StageUpCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.EntireTandem)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageUpCompressor();
							(compressor as CompressorTandem).Compressor1.StageUpCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.OnlyTandemCompressor2)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageUpCompressor();
							(compressor as CompressorTandem).Compressor2.StageUpCompressor();
						}
					}
				}
			}

			// The stage number is lowered only after all of the step's increments were reversed,
			// so an exception part way through leaves the stage number unchanged while earlier
			// increments in the step have already been applied.
			this.StageNumberOperating -= 1;
		}

		/// <summary>
		/// Executes the necessary commands to stage the component in an 
		/// upward fashion as defined by the staging manual provided and 
		/// the current staging state of the component. The component will 
		/// step through its refrigeration circuits and compressors which 
		/// includes staging through compressor(s), step-up changes, 
		/// compressing tandems, etc.
		/// </summary>
		public void StageUpRefrigerationPackage()
		{
			if (this.StageNumberOperating >= this.StagingManual.Max(s => s.StageNumberOperating))
			{
				throw new InvalidOperationException("The refrigeration package is already at the maximum stage of the staging manual.");
			}
			// The stage number is raised first because the increments of stage n are the ones that
			// move the package from stage n-1 to stage n; stepping down reads the same step before
			// lowering the number, so the two methods mirror each other.
			this.StageNumberOperating += 1;

			// Single() throws when the manual holds no entry or more than one entry for the new
			// stage number, and the number has already been raised at that point.
			RefrigerationStagingStep stagingStep = this.StagingManual.Where(s => s.StageNumberOperating == this.StageNumberOperating).Single();

			if (this.StageNumberOperating == this.StagingManual.StageNumberMinimum)
			{
				throw new InvalidOperationException("The refrigeration package stage number matches the minimum stage of the staging manual.");
			}

			if (stagingStep.RefrigerationSystemsToStage.Count > 0)
			{
				foreach (RefrigerationSystemStagingIncrement stagingIncrement in stagingStep.RefrigerationSystemsToStage)
				{
					// Increments are applied in the direction written in the manual, the opposite
					// of StageDownRefrigerationPackage, which reverses them.
					if (stagingIncrement.StagingDirection == CompressorStagingDirection.StageUp)
					{
						if (stagingIncrement.TargetCompressor == TargetCompressor.SingleCompressor)
						{
							// Exactly one compressor must carry the increment's system id on its
							// entering point, or Single() throws.
							this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single().StageUpCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.EntireTandem)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageUpCompressor();
							(compressor as CompressorTandem).Compressor1.StageUpCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.OnlyTandemCompressor2)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageUpCompressor();
							(compressor as CompressorTandem).Compressor2.StageUpCompressor();
						}
					}
					else if (stagingIncrement.StagingDirection == CompressorStagingDirection.StageDown)
					{
						if (stagingIncrement.TargetCompressor == TargetCompressor.SingleCompressor)
						{
							this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single().StageDownCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.EntireTandem)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageDownCompressor();
							(compressor as CompressorTandem).Compressor1.StageDownCompressor();
						}
						else if (stagingIncrement.TargetCompressor == TargetCompressor.OnlyTandemCompressor2)
						{
							Compressor compressor = this.Compressors.Where(c => c.Entering.SystemId == stagingIncrement.SystemId).Single();
							compressor.StageDownCompressor();
							(compressor as CompressorTandem).Compressor2.StageDownCompressor();
						}
					}
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Performs open calculations for the package.
		/// </summary>
		/// <param name="operatingMode">
		/// Identifies the operating mode.
		/// </param>
		private void CalculatePerformanceOn(UnitOperationMode operatingMode)
		{
			double refrigerantIterativeBalanceCoolingTemperature_TDP_F;
			double refrigerantIterativeBalanceHeatingTemperature_TDP_F;

			double? refrigerantIterativeBalanceCoolingTemperature_SST_F;
			double? refrigerantIterativeBalanceHeatingTemperature_SDT_F;

			//Handle the most common and reusable initializations in a helper method.

			RefrigerationHelper.GetInitialCompressorValuesA2W(
				operatingMode,
				AirStreamEnteringIndoorHeatExchanger,
				FluidStreamEnteringOutdoorHeatExchanger,
				out refrigerantIterativeBalanceCoolingTemperature_TDP_F,
				out refrigerantIterativeBalanceHeatingTemperature_TDP_F,
				out refrigerantIterativeBalanceCoolingTemperature_SST_F,
				out refrigerantIterativeBalanceHeatingTemperature_SDT_F
			);

			//Begin DX package operation sequence and load balancing routines.
			//Method Calls

			// speific call for water
			RefrigerationHelper.DistributeWaterFlow(OutdoorHeatExchangers, FluidStreamEnteringOutdoorHeatExchanger);
			RefrigerationHelper.DistributeEnteringAirflow(this.IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);

			// The three ratio and factor arguments of 1.0 leave pressure drops unscaled, and
			// saturated discharge limits of 500 and -500 are wide enough that they do not bound
			// the first guess in practice.
			List<RefrigerationCircuitIterationInformation> circuitList = RefrigerationHelper.InitializeFirstGuess(
					refrigerantIterativeBalanceHeatingTemperature_TDP_F,
					refrigerantIterativeBalanceCoolingTemperature_TDP_F,
					SuctionLineLoss_dF,
					DischargeLineLoss_dF,
					refrigerantIterativeBalanceCoolingTemperature_SST_F,
					refrigerantIterativeBalanceHeatingTemperature_SDT_F,
					Compressors,
					1.0, //commonPressureDropRatio
					1.0, //commonPressureDropIdentity
					1.0, //commonPressureFactor
					maximumSaturatedDischargeTemperature: 500.0,
					minimumSaturatedDischargeTemperature: -500.0
			);


			// The balance engine runs against the exchangers and compressors, updating their
			// states; its iterations are kept in order so each balancing step can be inspected
			// afterwards.
			this.RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationPackageSetLeavingAirTempA2W(
				operatingMode,
				IndoorHeatExchangers,
				OutdoorHeatExchangers,
				Compressors,
				circuitList,
				this.BalanceEngineType,
				this.TargetIndoorCoilLeavingDryBulb
			).ToList();

			// The accumulator is reset to null before mixing so that a leaving point from an
			// earlier calculation is never folded into this one.
			this.AirStreamLeavingIndoorHeatExchanger = null;
			
			// Every indoor exchanger's leaving air is mixed into one package-level leaving point,
			// one exchanger at a time, in list order.
			this.IndoorHeatExchangers.ForEach(hx =>
			{
				// mixes the point that is just put in there and the hx.AirStreamLeaving
				this.AirStreamLeavingIndoorHeatExchanger = AirStreamPoint.MixTwoAirStreamPoints(this.AirStreamLeavingIndoorHeatExchanger, hx.AirStreamLeaving);
			});

			// Reset for the same reason as the air accumulator, so only this run's leaving water
			// is mixed.
			this.FluidStreamLeavingOutdoorHeatExhanger = null;

			foreach (IHeatExchangerWaterToRefrigerant heatXwater in OutdoorHeatExchangers)
			{
				this.FluidStreamLeavingOutdoorHeatExhanger = FluidStreamPoint.MixTwoFluidStreamPoints(this.FluidStreamLeavingOutdoorHeatExhanger, heatXwater.WaterLeaving);
			}

			//Calculate pressure drop and final constant values related to postperformance iterations and constructs.

			this.PressureDropAirSide_inwg = this.IndoorHeatExchangers[0].PressureDropAirSide_inwg;
			// The package pressure drops are taken from the first exchanger only, treating the
			// exchangers as parallel paths with equal drop; an empty exchanger list throws here.
			this.PressureDropWaterSide_psi = this.OutdoorHeatExchangers[0].PressureDropWaterSide_psi;
			this.PressureDropWaterSide_ft = this.OutdoorHeatExchangers[0].PressureDropWaterSide_ft;

			// The leaving air pressure is the entering pressure less the coil drop, for example
			// 0.50 inwg entering with a 0.35 inwg drop leaves 0.15 inwg.
			this.AirStreamLeavingIndoorHeatExchanger.RelativePressure = this.AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

			//From here on--trream of work is determining the hard-coded 
			//and required output properites of the Refrigeration package.

			#region Indoor Capacity (Component and Circuit Roll-Ups)

			this.IndoorCapacityLatent_btuHOUR = 0;
			this.IndoorCapacitySensible_btuHOUR = 0;
			this.IndoorCapacityTotal_btuHOUR = 0;

			//Grouping pattern works well because a).hx.RefrigerationCircuit is a property of 
			//the hx class, b) each circuit instance is in-fact related to the hx its attached to 
			//meaning that packages will have many similar, if not the same, circuts, c) speed is 
			//such an issue for refrigeration package performance, the closeness of the properties 
			//and the similarity in access provides for easy performance access. (v.8.9.2020)

			//The below pattern is a simple key-dictionary pattern that stores scaled values 
			//with match components.

			//Best practice requires that we calculate the service circuts-to-hx-to-package properties 
			//to the refrigeration circuit level. This properties can synatically be confirmed by 
			//inspection of a physical indoor coils performance outputs that list refrigerant circuit outputs.
			//Becaues we often get more than the traditionally related consistent-pair of one indoor 
			//to one outdoor we employ iterative performance calculation for entire refrigeration packages.
			//Because we do that and we intersect "too many" singular properties we employ a number of lists 
			//here to concatonate many properties however still maintain discrete performance regardless.
			//These many properties are redundant wiht many objects in the object oriented model that define 
			//the same values though are not decendents of or elelents of lists so we create these properties 
			//as a result.

			Dictionary<RefrigerationSystemId, double> circuitsLatentSummary = new Dictionary<RefrigerationSystemId, double>();
			Dictionary<RefrigerationSystemId, double> circuitsSensibleSummary = new Dictionary<RefrigerationSystemId, double>();
			Dictionary<RefrigerationSystemId, double> circuitsTotalSummary = new Dictionary<RefrigerationSystemId, double>();

			// A circuit id can appear on several indoor exchangers, so capacities are summed per
			// id; for example, circuit 1 giving 10,000 BTU/h on one coil and 12,000 BTU/h on
			// another rolls up to 22,000 BTU/h.
			foreach (IHeatExchangerAirToRefrigerant hx in this.IndoorHeatExchangers)
			{
				foreach (RefrigerationCircuit refrigerationCircuit in hx.RefrigerationCircuits)
				{
					// The three dictionaries are always written together with the same key, so
					// checking one of them for the key covers all three.
					if (circuitsLatentSummary.ContainsKey(refrigerationCircuit.SystemId))
					{
						circuitsLatentSummary[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacityLatent_btuHOUR;
						circuitsSensibleSummary[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacitySensible_btuHOUR;
						circuitsTotalSummary[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacityTotal_btuHOUR;
					}
					else
					{
						circuitsLatentSummary[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacityLatent_btuHOUR;
						circuitsSensibleSummary[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacitySensible_btuHOUR;
						circuitsTotalSummary[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacityTotal_btuHOUR;
					}
				}

				// Package totals come from each exchanger's own capacity, not from the circuit
				// sums, so the two roll-ups are kept separately.
				this.IndoorCapacityLatent_btuHOUR += hx.CapacityLatent_btuHOUR;
				this.IndoorCapacitySensible_btuHOUR += hx.CapacitySensible_btuHOUR;
				this.IndoorCapacityTotal_btuHOUR += hx.CapacityTotal_btuHOUR;
			}

			// Sorting by system id gives the per-circuit lists a stable order that matches the
			// refrigeration systems regardless of the order in which the exchangers were listed.
			this.IndoorCircuitCapacitiesLatent_btuHOUR = circuitsLatentSummary.OrderBy(i => i.Key).Select(i => i.Value).ToList();
			this.IndoorCircuitCapacitiesSensible_btuHOUR = circuitsSensibleSummary.OrderBy(i => i.Key).Select(i => i.Value).ToList();
			this.IndoorCircuitCapacitiesTotal_btuHOUR = circuitsTotalSummary.OrderBy(i => i.Key).Select(i => i.Value).ToList();

			//It always goes with the design of the refrigeration package
			//that the refrigeration capcity will match the indoor capacity, 
			//and visa-verse.
			this.IndoorRefrigerantCapacity_btuHOUR = this.IndoorCapacityTotal_btuHOUR;

			#endregion

			#region Reheat Performance
			
			//Important to call the reheat routines before step down staging validation.
			//That is because resheat can affect performance which could be prvent selecvtion 
			//of staging levels.

			RefrigerationHelper.EstimateReheatPerformance(operatingMode, this);

			#endregion

			#region Outdoor Capacity (Component and Circuit Roll-Ups)

			// Reset before summing for the same reason as the indoor totals.
			this.OutdoorCapacityLatent_btuHOUR = 0;
			this.OutdoorCapacitySensible_btuHOUR = 0;
			this.OutdoorCapacityTotal_btuHOUR = 0;

			foreach (IHeatExchangerWaterToRefrigerant hx in this.OutdoorHeatExchangers)
			{
				this.OutdoorCapacityLatent_btuHOUR += hx.CapacityLatent_btuHOUR;
				this.OutdoorCapacitySensible_btuHOUR += hx.CapacitySensible_btuHOUR;
				this.OutdoorCapacityTotal_btuHOUR += hx.CapacityTotal_btuHOUR;
			}

			#endregion

			// A failed post-performance validation discards the balanced results and recomputes
			// the package as unpowered, so callers only ever see either a validated on-state or
			// the off-state.
			ValidationGroup validationGroup = new ValidationGroup();
			validationGroup.AddValidationResults(this.RunPostComponentPerformanceValidation(fs, dao));
			if(validationGroup.HighestValidationResult == ValidationEnum.Failed)
			{
				// OffNoPower is passed instead of the requested mode so that the exchangers and
				// reheat are evaluated as unpowered.
				this.CalculatePerformanceOff(UnitOperationMode.OffNoPower);
			}
		}

		/// <summary>
		/// Computes the non-running state: leaving streams equal entering streams apart from the
		/// air-side pressure drop, and every capacity is zero.
		/// </summary>
		private void CalculatePerformanceOff(UnitOperationMode operatingMode)
		{
			// Copies are taken so that changing the leaving pressure below does not alter the
			// entering stream objects.
			this.AirStreamLeavingIndoorHeatExchanger = this.AirStreamEnteringIndoorHeatExchanger.CopyOf();
			this.FluidStreamLeavingOutdoorHeatExhanger = this.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();

			// Airflow is still distributed, because an idle coil keeps passing air and its
			// air-side pressure drop is needed below.
			RefrigerationHelper.DistributeEnteringAirflow(IndoorHeatExchangers, this.AirStreamEnteringIndoorHeatExchanger);

			foreach (IHeatExchangerAirToRefrigerant indoorHX in this.IndoorHeatExchangers)
			{
				//Provides a performance call for the heat exchanger under the requested or selected operation.
				indoorHX.CalculatePerformance(operatingMode);
			}

			// Capacities are zeroed explicitly because a previous on-state calculation on this
			// instance, or a failed validation, may have left values here;
			// IndoorRefrigerantCapacity_btuHOUR moves from its NaN default to zero.
			IndoorCapacityLatent_btuHOUR = 0;
			IndoorCapacitySensible_btuHOUR = 0;
			IndoorCapacityTotal_btuHOUR = 0;
			IndoorRefrigerantCapacity_btuHOUR = 0;

			OutdoorCapacityLatent_btuHOUR = 0;
			OutdoorCapacitySensible_btuHOUR = 0;
			OutdoorCapacityTotal_btuHOUR = 0;

			CapacityTotalReheatHeatExchanger_btuHOUR = 0;

			// Only the air-side drop is refreshed here; the water-side drops keep whatever values
			// they last held.
			this.PressureDropAirSide_inwg = this.IndoorHeatExchangers[0].PressureDropAirSide_inwg;

			// The leaving air pressure is lowered by the idle coil's drop, matching the on-state
			// so downstream pressure balancing still sees the coil.
			this.AirStreamLeavingIndoorHeatExchanger.RelativePressure = this.AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

			//Note: if intended to be running in the off condition we believe this to be one 
			//of the fewest cases that would note suggest to reset booleans or mold the 
			//state of the object over its contra-operating modes.
			RefrigerationHelper.EstimateReheatPerformance(operatingMode, this);
		}

		#endregion

	}
}
