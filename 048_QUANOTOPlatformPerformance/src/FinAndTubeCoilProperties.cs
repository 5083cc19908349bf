/*
 * Builds one immutable set of geometry, material and circuit figures for a fin-and-tube coil from
 * a HeatExchangerFinTubeCoil record, all inside the constructor. The constructor checks circuit
 * tube counts, feed counts, fin density, fin size, rows deep and tube wall thickness, and throws
 * on values it rejects. It works out each length in inches first, then gives feet (÷12) and metres
 * (×0.0254), and gives areas in ft² (÷144) and m² (×0.00064516). Pattern-code spacing values from
 * HeatExchangerManager feed the face, free-flow and surface areas. Once every field is set, it
 * builds FinTubeInterfaceProperties from the finished instance.
 */
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Frozen;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Because this is a record, value equality compares every field, so two instances built from the
/// same coil data are compared field by field rather than by reference.
/// </summary>
internal record FinAndTubeCoilProperties
{
   internal readonly string Model;

    /// <summary>
    /// Model escaped for exception text; every throw in the constructor and ToString read this,
    /// which is why Model is assigned first.
    /// </summary>
    internal string ErrorModel => ExceptionHelper.EscapeEngineeringTerm( Model );

    internal readonly CoilApplication Application;
    internal readonly FinAndTubeCircuitPattern CircuitPattern;

    /// <summary>
    /// Circuit 1 is always counted, and each of circuits 2 to 4 only when it has tubes; for tubes
    /// 10, 8, 0, 0 this gives 2.
    /// </summary>
    internal readonly Int32 CircuitsTotal;
    internal readonly Int32 TubesCircuit1;
    internal readonly Int32 TubesCircuit2;
    internal readonly Int32 TubesCircuit3;
    internal readonly Int32 TubesCircuit4;
    internal readonly Int32 TubesCircuitTotal;
    /// <summary>
    /// Holds all four circuit keys, including circuits with zero tubes, so lookups by any
    /// HeatExchangerCircuitId succeed.
    /// </summary>
    internal readonly FrozenDictionary< HeatExchangerCircuitId, Int32 > TubesPerCircuit;

    internal readonly Int32 FeedsCircuit1;
    internal readonly Int32 FeedsCircuit2;
    internal readonly Int32 FeedsCircuit3;
    internal readonly Int32 FeedsCircuit4;
    internal readonly FrozenDictionary< HeatExchangerCircuitId, Int32 > FeedsPerCircuit;
    internal readonly Int32 FeedsCircuitTotal;

    internal readonly FinAndTubeCoilFinPatternFactor FinPatternFactor;
    internal readonly FinAndTubeCoilFinTreatment FinTreatment;
    internal readonly CoilMaterial FinMaterial;
    internal readonly Double FinThermalConductivity_wMK;
    internal readonly Double FinThermalConductivity_btuHOURFTR;
    internal readonly Double FinDensity_fpi;
    internal readonly Double FinDensity_finM;
    internal readonly Double FinQuantity;
    internal readonly Double FinSpacing_in;
    internal readonly Double FinSpacing_ft;
    internal readonly Double FinSpacing_m;
    internal readonly Double FinThickness_in;
    internal readonly Double FinThickness_ft;
    internal readonly Double FinThickness_m;
    /// <summary>
    /// Fixed wave height that does not come from the coil record; the feet and metre fields are the
    /// same value converted.
    /// </summary>
    internal readonly Double FinWaveHeight_in = 0.088;
    internal readonly Double FinWaveHeight_ft = 0.088 / 12.0;
    internal readonly Double FinWaveHeight_m = 0.088 * 0.0254;
    internal readonly Double FinWaveLength_in;
    internal readonly Double FinWaveLength_ft;
    internal readonly Double FinWaveLength_m;
    internal readonly Double FinEquivalentHeight_in;
    internal readonly Double FinEquivalentHeight_ft;
    internal readonly Double FinEquivalentHeight_m;

    internal readonly Double FinPackHeight_in;
    internal readonly Double FinPackHeight_ft;
    internal readonly Double FinPackHeight_m;
    internal readonly Double FinPackLength_in;
    internal readonly Double FinPackLength_ft;
    internal readonly Double FinPackLength_m;
    internal readonly Double FinPackDepth_in;
    internal readonly Double FinPackDepth_ft;
    internal readonly Double FinPackDepth_m;
    internal readonly Int32 FinPackRowsDeep;
    internal readonly Double FinPackRowPitch_in;
    internal readonly Double FinPackRowPitch_ft;
    internal readonly Double FinPackRowPitch_m;
    internal readonly Double FinPackFacePitch_in;
    internal readonly Double FinPackFacePitch_ft;
    internal readonly Double FinPackFacePitch_m;
    internal readonly Double FinPackTubeDiagonal_in;
    internal readonly Double FinPackTubeDiagonal_ft;
    internal readonly Double FinPackTubeDiagonal_m;
    internal readonly Double FinPackFaceArea_in2;
    internal readonly Double FinPackFaceArea_ft2;
    internal readonly Double FinPackFaceArea_m2;

    internal readonly FinTubeInterfaceProperties FinTubeInterface;
    internal readonly Double MinimumFreeFlowArea_in2;
    internal readonly Double MinimumFreeFlowArea_ft2;
    internal readonly Double MinimumFreeFlowArea_m2;

    internal readonly Double TubeWallThickness_in;
    internal readonly Double TubeWallThickness_ft;
    internal readonly Double TubeWallThickness_m;
    internal readonly Double TubeOD_in;
    internal readonly Double TubeOD_ft;
    internal readonly Double TubeOD_m;
    internal readonly Double TubeCollarOD_in;
    internal readonly Double TubeCollarOD_ft;
    internal readonly Double TubeCollarOD_m;
    internal readonly Double TubeID_in;
    internal readonly Double TubeID_ft;
    internal readonly Double TubeID_m;
    internal readonly Double TubeInnerCrossSectionArea_in2;
    internal readonly Double TubeInnerCrossSectionArea_ft2;
    internal readonly Double TubeInnerCrossSectionArea_m2;
    internal readonly Double TubeThermalConductivity_wMK;
    internal readonly Double TubeThermalConductivity_btuHOURFTR;
    internal readonly Double TubeInnerSurfaceEquivalentRoughness_ft;
    internal readonly Double TubeInnerSurfaceEquivalentRoughness_in;
    internal readonly Double TubeInnerSurfaceEquivalentRoughness_m;

    internal readonly Double SurfaceAreaFinsTubes_in2;
    internal readonly Double SurfaceAreaFinsTubes_ft2;
    internal readonly Double SurfaceAreaFinsTubes_m2;
    internal readonly Double SurfaceAreaFins_in2;
    internal readonly Double SurfaceAreaFins_ft2;
    internal readonly Double SurfaceAreaFins_m2;
    internal readonly Double SurfaceAreaOuterTubes_in2;
    internal readonly Double SurfaceAreaOuterTubes_ft2;
    internal readonly Double SurfaceAreaOuterTubes_m2;

    internal readonly Int32 TubesHigh;
    internal readonly Int32 DropTubes;

    /// <summary>
    /// Angles and fin quantity stay zero unless IsMicrofinTubing is set in the constructor.
    /// </summary>
    internal readonly Double MicrofinHelixAngle_degree;
    internal readonly Double MicrofinHelixAngle_radian;
    internal readonly Double MicrofinApexAngle_degree;
    internal readonly Double MicrofinApexAngle_radian;
    /// <summary>
    /// Fixed microfin height, set for every coil whether or not it uses microfin tubing.
    /// </summary>
    internal readonly Double MicrofinFinHeight_mm = 0.2;
    internal readonly Double MicrofinFinHeight_in = 0.2 / 25.4;
    internal readonly Double MicrofinFinHeight_ft = ( 0.2 / 25.4 ) / 12.0;
    internal readonly Int32 MicrofinFinQuantity;
    internal readonly Boolean IsMicrofinTubing;

    internal readonly Boolean IsInterlaced;


    /// <summary>
    /// Aliases: fin width reads the pack depth, and face height and width read the pack height and
    /// length, so each pair always agrees.
    /// </summary>
    internal Double FinWidth_in => this.FinPackDepth_in;

    internal Double FinWidth_ft => this.FinPackDepth_ft;

    internal Double FinWidth_m => this.FinPackDepth_m;

    internal Double FaceHeight_in => this.FinPackHeight_in;

    internal Double FaceHeight_ft => this.FinPackHeight_ft;

    internal Double FaceHeight_m => this.FinPackHeight_m;

    internal Double FaceWidth_in => this.FinPackLength_in;

    internal Double FaceWidth_ft => this.FinPackLength_ft;

    internal Double FaceWidth_m => this.FinPackLength_m;

    internal Double FaceArea_in2 => this.FinPackFaceArea_in2;

    internal Double FaceArea_ft2 => this.FinPackFaceArea_ft2;

    internal Double FaceArea_m2 => this.FinPackFaceArea_m2;

    /// <summary>
    /// Reads IsMicrofinTubing, so a coil flagged rifled with a pattern code other than "3" or "7"
    /// still reports false.
    /// </summary>
    internal Boolean IsRifled => this.IsMicrofinTubing;

    internal FinAndTubeCoilProperties( HeatExchangerFinTubeCoil coil )
    {
       this.Model = coil.Model;
       // Text put into every exception message so a failure can be traced to the coil's model
       // field.
       String paramPath = "HeatExchangerFinTubeCoil.Model";

       this.CircuitPattern = coil.CircuitPattern;
       // Microfin tubing needs both Rifled == "Y" and pattern code "3" or "7"; any other
       // combination leaves the microfin fields at their defaults.
       this.IsMicrofinTubing = coil.Rifled == "Y" && ( coil.CoilPatternCode == "3" || coil.CoilPatternCode == "7" );
       this.IsInterlaced = coil.Split == "IT";
       if ( this.IsMicrofinTubing )
       {
          // Code "3" gets a 55° apex angle and 60 fins, and code "7" gets 40° and 50 fins; both
          // use an 18° helix angle.
          if ( coil.CoilPatternCode == "3" )
          {
             this.MicrofinHelixAngle_degree = 18.0;
             this.MicrofinApexAngle_degree = 55.0;
             this.MicrofinFinQuantity = 60;
          }
          else
          {
             this.MicrofinHelixAngle_degree = 18.0;
             this.MicrofinApexAngle_degree = 40.0;
             this.MicrofinFinQuantity = 50;
          }

          this.MicrofinHelixAngle_radian = Domain.Mathematics.ConvertDegreesToRadians( this.MicrofinHelixAngle_degree );
          this.MicrofinApexAngle_radian = Domain.Mathematics.ConvertDegreesToRadians( this.MicrofinApexAngle_degree );
       }

       // Maps the one- or two-letter application code to CoilApplication; any other code,
       // including null, stops construction with NotImplementedException.
       this.Application = coil.HeatExchangerApplicationType switch
       {
          "C" => CoilApplication.FluidCooler,
          "E" => CoilApplication.ElectricHeat,
          "H" => CoilApplication.GasHeat,
          "S" => CoilApplication.SteamPreheat,
          "W" => CoilApplication.HotWaterPreheat,
          "OD" => CoilApplication.Condenser,
          "ID" => CoilApplication.Evaporator,
          _ => throw new NotImplementedException( $"Found fin-and-tube coil with invalid {nameof( HeatExchangerFinTubeCoil.HeatExchangerApplicationType )} ({coil.HeatExchangerApplicationType}), {paramPath}: {this.ErrorModel}" )
       };

       // Pattern code gives tube OD, row pitch, face pitch and the fin pattern factor, which later
       // set fin height, wave length, pack depth, tube sizes and TubesHigh.
       HeatExchangerManager.GetCoilTubeSpacingValues( coil.CoilPatternCode, out Double tubeOD_in, out Double finRowPitch_in, out FinAndTubeCoilFinPatternFactor finPatternFactor, out Double tubeFinPitch_in );
       // Missing circuit values count as 0, and the cast truncates toward zero, so 7.9 becomes 7.
       this.TubesCircuit1 = ( Int32 )( coil.Circuit1 ?? 0.0 );
       this.TubesCircuit2 = ( Int32 )( coil.Circuit2 ?? 0.0 );
       this.TubesCircuit3 = ( Int32 )( coil.Circuit3 ?? 0.0 );
       this.TubesCircuit4 = ( Int32 )( coil.Circuit4 ?? 0.0 );
       // Two rules: no circuit may be negative, and at least one must be positive; all zeros are
       // rejected by the second check.
       if ( this.TubesCircuit1 < 0 || this.TubesCircuit2 < 0 || this.TubesCircuit3 < 0 || this.TubesCircuit4 < 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid tubes high circuitry ({nameof( coil.Circuit1 )}: {this.TubesCircuit1}, {nameof( coil.Circuit2 )}: {this.TubesCircuit2}, {nameof( coil.Circuit3 )}: {this.TubesCircuit3}, {nameof( coil.Circuit4 )}: {this.TubesCircuit4}), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.TubesCircuit1 <= 0 && this.TubesCircuit2 <= 0 && this.TubesCircuit3 <= 0 && this.TubesCircuit4 <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid tubes high circuitry ({nameof( coil.Circuit1 )}: {this.TubesCircuit1}, {nameof( coil.Circuit2 )}: {this.TubesCircuit2}, {nameof( coil.Circuit3 )}: {this.TubesCircuit3}, {nameof( coil.Circuit4 )}: {this.TubesCircuit4}), {paramPath}: {this.ErrorModel}" );
       }
       this.TubesCircuitTotal = this.TubesCircuit1 + this.TubesCircuit2 + this.TubesCircuit3 + this.TubesCircuit4;
       this.TubesPerCircuit = new Dictionary<HeatExchangerCircuitId, Int32>()
       {
          { HeatExchangerCircuitId.Circuit1, this.TubesCircuit1 },
          { HeatExchangerCircuitId.Circuit2, this.TubesCircuit2 },
          { HeatExchangerCircuitId.Circuit3, this.TubesCircuit3 },
          { HeatExchangerCircuitId.Circuit4, this.TubesCircuit4 },
       }.ToFrozenDictionary();

       this.CircuitsTotal = 1;
       if ( this.TubesCircuit2 > 0 ) { this.CircuitsTotal++; }
       if ( this.TubesCircuit3 > 0 ) { this.CircuitsTotal++; }
       if ( this.TubesCircuit4 > 0 ) { this.CircuitsTotal++; }

       // Feeds follow the same rules as tubes: null is 0, fractions truncate, none negative, at
       // least one positive.
       this.FeedsCircuit1 = ( Int32 )( coil.Feed1 ?? 0.0 );
       this.FeedsCircuit2 = ( Int32 )( coil.Feed2 ?? 0.0 );
       this.FeedsCircuit3 = ( Int32 )( coil.Feed3 ?? 0.0 );
       this.FeedsCircuit4 = ( Int32 )( coil.Feed4 ?? 0.0 );
       if ( this.FeedsCircuit1 < 0 || this.FeedsCircuit2 < 0 || this.FeedsCircuit3 < 0 || this.FeedsCircuit4 < 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid feed circuitry ({nameof( coil.Feed1 )}: {this.FeedsCircuit1}, {nameof( coil.Feed2 )}: {this.FeedsCircuit2}, {nameof( coil.Feed3 )}: {this.FeedsCircuit3}, {nameof( coil.Feed4 )}: {this.FeedsCircuit4}), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.FeedsCircuit1 <= 0 && this.FeedsCircuit2 <= 0 && this.FeedsCircuit3 <= 0 && this.FeedsCircuit4 <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid feed circuitry ({nameof( coil.Feed1 )}: {this.FeedsCircuit1}, {nameof( coil.Feed2 )}: {this.FeedsCircuit2}, {nameof( coil.Feed3 )}: {this.FeedsCircuit3}, {nameof( coil.Feed4 )}: {this.FeedsCircuit4}), {paramPath}: {this.ErrorModel}" );
       }
       this.FeedsCircuitTotal = this.FeedsCircuit1 + this.FeedsCircuit2 + this.FeedsCircuit3 + this.FeedsCircuit4;
       this.FeedsPerCircuit = new Dictionary<HeatExchangerCircuitId, Int32>()
       {
          { HeatExchangerCircuitId.Circuit1, this.FeedsCircuit1 },
          { HeatExchangerCircuitId.Circuit2, this.FeedsCircuit2 },
          { HeatExchangerCircuitId.Circuit3, this.FeedsCircuit3 },
          { HeatExchangerCircuitId.Circuit4, this.FeedsCircuit4 },
       }.ToFrozenDictionary();

       this.FinPatternFactor = finPatternFactor;           
       // Treatment is always FullyCleaned; the coil record is not read for it.
       this.FinTreatment = FinAndTubeCoilFinTreatment.FullyCleaned;
       // Only "A" and "C" are accepted; the chosen material then sets the fin conductivity.
       this.FinMaterial = coil.FinMaterial switch
       {
          "A" => this.FinMaterial = CoilMaterial.Aluminum,
          "C" => this.FinMaterial = CoilMaterial.Copper,
          _ => throw new NotImplementedException( $"Received unknown {nameof( coil.FinMaterial )} ({coil.FinMaterial}), {paramPath}: {this.ErrorModel}" )
       };
       this.FinThermalConductivity_wMK = HeatExchangerManager.GetThermalConductivity_wMK( this.FinMaterial );
       this.FinThermalConductivity_btuHOURFTR = Convert_WMKtoBTUHOURFTR(this.FinThermalConductivity_wMK);
       // Null fins-per-inch turns into NaN and is rejected; requiring a positive value also keeps
       // the later 1/fpi spacing finite.
       this.FinDensity_fpi = coil.FinsPerInch ?? Double.NaN;
       if ( Double.IsNaN( this.FinDensity_fpi )  )
       {
          throw new Exception( $"Received invalid {nameof( coil.FinsPerInch )} (NULL), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.FinDensity_fpi <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.FinsPerInch )} ({this.FinDensity_fpi}), {paramPath}: {this.ErrorModel}" );
       }
       this.FinDensity_finM = UnitConversions.ConvertUnits( this.FinDensity_fpi, Units.fpi, Units.finM, UnitType.MeasurementPerLineal );
       // Height and length must both be positive because they set the face area, fin count and
       // TubesHigh.
       if ( coil.FinHeight <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.FinHeight )} ({coil.FinHeight}), {paramPath}: {this.ErrorModel}" );
       }
       if ( coil.FinLength <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.FinLength )} ({coil.FinLength}), {paramPath}: {this.ErrorModel}" );
       }
       // Not rounded: 48 in at 12 fpi gives 576 fins, and 48.5 in gives 582.
       this.FinQuantity = coil.FinLength * this.FinDensity_fpi;
       // Clear gap is the fin pitch less the fin thickness: at 12 fpi and 0.006 in thick, 0.08333
       // − 0.006 = 0.07733 in.
       this.FinSpacing_in = ( 1 / this.FinDensity_fpi ) - ( coil.FinThickness ?? 0.0 );
       this.FinSpacing_ft = this.FinSpacing_in / 12.0;
       this.FinSpacing_m = this.FinSpacing_in * 0.0254;
       this.FinThickness_in = coil.FinThickness ?? Double.NaN;
       if ( Double.IsNaN( this.FinThickness_in )  )
       {
          throw new Exception( $"Received invalid {nameof( coil.FinThickness )} (NULL), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.FinThickness_in <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.FinThickness )} ({this.FinThickness_in}), {paramPath}: {this.ErrorModel}" );
       }
       this.FinThickness_ft = this.FinThickness_in / 12.0;
       this.FinThickness_m = this.FinThickness_in * 0.0254;
       // Half the gap between neighbouring tubes in one row: face pitch 1.0 in and OD 0.375 in
       // give 0.3125 in.
       this.FinEquivalentHeight_in = ((tubeFinPitch_in - tubeOD_in) / 2.0);
       this.FinEquivalentHeight_ft = this.FinEquivalentHeight_in / 12.0;
       this.FinEquivalentHeight_m = this.FinEquivalentHeight_in * 0.0254;
       // Half the row pitch, so one full wave spans two rows.
       this.FinWaveLength_in = finRowPitch_in / 2.0;
       this.FinWaveLength_ft = this.FinWaveLength_in / 12.0;
       this.FinWaveLength_m = this.FinWaveLength_in * 0.0254;

       this.FinPackHeight_in = coil.FinHeight;
       this.FinPackHeight_ft = this.FinPackHeight_in / 12.0;
       this.FinPackHeight_m = this.FinPackHeight_in * 0.0254;
       this.FinPackLength_in = coil.FinLength;
       this.FinPackLength_ft = this.FinPackLength_in / 12.0;
       this.FinPackLength_m = this.FinPackLength_in * 0.0254;
       // Rows deep must be present and positive; the count multiplies pack depth and tube outer
       // area.
       this.FinPackRowsDeep = (Int32)(coil.RowsDeep ?? Double.NaN);
       if ( Double.IsNaN( this.FinPackRowsDeep )  )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.RowsDeep )} (NULL), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.FinPackRowsDeep <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.RowsDeep )} ({this.FinPackRowsDeep}), {paramPath}: {this.ErrorModel}" );
       }
       this.FinPackRowPitch_in = finRowPitch_in;
       this.FinPackRowPitch_ft = this.FinPackRowPitch_in / 12.0;
       this.FinPackRowPitch_m = this.FinPackRowPitch_in * 0.0254;
       // Depth is row pitch times rows: 0.866 in × 4 rows = 3.464 in.
       this.FinPackDepth_in = this.FinPackRowPitch_in * this.FinPackRowsDeep;
       this.FinPackDepth_ft = this.FinPackDepth_in / 12.0;
       this.FinPackDepth_m = this.FinPackDepth_in * 0.0254;
       this.FinPackFacePitch_in = tubeFinPitch_in;
       this.FinPackFacePitch_ft = this.FinPackFacePitch_in / 12.0;
       this.FinPackFacePitch_m = this.FinPackFacePitch_in * 0.0254;
       // Centre distance to the nearest tube in the next row when rows sit half a face pitch
       // apart: sqrt(0.5² + 0.866²) = 1.0 in for a 1.0 in face pitch.
       this.FinPackTubeDiagonal_in = Math.Sqrt( Math.Pow( this.FinPackFacePitch_in / 2.0, 2 ) + Math.Pow( this.FinPackRowPitch_in, 2 ) );
       this.FinPackTubeDiagonal_ft = this.FinPackTubeDiagonal_in / 12.0;
       this.FinPackTubeDiagonal_m = this.FinPackTubeDiagonal_in * 0.0254;
       // Face area from pack height and length, for example 24 × 48 = 1152 in², which is 8 ft².
       this.FinPackFaceArea_in2 = this.FinPackHeight_in * this.FinPackLength_in;
       this.FinPackFaceArea_ft2 = this.FinPackFaceArea_in2 * 0.006944444444444444;
       this.FinPackFaceArea_m2 = this.FinPackFaceArea_in2 * 0.00064516;

       // Wall thickness must be present and positive; it sets the tube inside diameter below.
       this.TubeWallThickness_in = coil.TubeWallThickness ?? Double.NaN;
       if ( Double.IsNaN( this.TubeWallThickness_in )  )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.TubeWallThickness )} (NULL), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.TubeWallThickness_in <= 0 )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( coil.TubeWallThickness )} ({this.TubeWallThickness_in}), {paramPath}: {this.ErrorModel}" );
       }
       this.TubeWallThickness_ft = this.TubeWallThickness_in / 12.0;
       this.TubeWallThickness_m = this.TubeWallThickness_in * 0.0254;
       this.TubeOD_in = tubeOD_in;
       this.TubeOD_ft = this.TubeOD_in / 12.0;
       this.TubeOD_m = this.TubeOD_in * 0.0254;
       // Collar adds one fin thickness on each side: 0.375 + 2 × 0.006 = 0.387 in.
       this.TubeCollarOD_in = this.TubeOD_in + ( 2.0 * this.FinThickness_in );
       this.TubeCollarOD_ft = this.TubeCollarOD_in / 12.0;
       this.TubeCollarOD_m = this.TubeCollarOD_in * 0.0254;
       // Inside diameter takes off a wall on each side: 0.375 − 2 × 0.012 = 0.351 in, which then
       // gives the flow area of a circle of half that.
       this.TubeID_in = this.TubeOD_in - ( 2.0 * this.TubeWallThickness_in );
       this.TubeID_ft = this.TubeID_in / 12.0;
       this.TubeID_m = this.TubeID_in * 0.0254;
       this.TubeInnerCrossSectionArea_in2 = PlaneGeometry.CalculateAreaCircle( this.TubeID_in / 2.0 );
       this.TubeInnerCrossSectionArea_ft2 = this.TubeInnerCrossSectionArea_in2 * 0.006944444444444444;
       this.TubeInnerCrossSectionArea_m2 = this.TubeInnerCrossSectionArea_in2 * 0.00064516;
       // Tube conductivity always uses copper tubing, whatever the fin material is.
       this.TubeThermalConductivity_wMK = HeatExchangerManager.GetThermalConductivity_wMK(CoilMaterial.CopperTubing);
       this.TubeThermalConductivity_btuHOURFTR = Convert_WMKtoBTUHOURFTR(this.TubeThermalConductivity_wMK);
       // Roughness is fixed in feet, then scaled by 12 to inches and 0.3048 to metres.
       this.TubeInnerSurfaceEquivalentRoughness_ft = 0.000005;
       this.TubeInnerSurfaceEquivalentRoughness_in = this.TubeInnerSurfaceEquivalentRoughness_ft * 12.0;
       this.TubeInnerSurfaceEquivalentRoughness_m = this.TubeInnerSurfaceEquivalentRoughness_ft * 0.3048;

       // Whole tube positions that fit the face height: 24 in ÷ 1.0 in pitch gives 24; with 20
       // circuit tubes that leaves 4 drop tubes.
       this.TubesHigh = (Int32)Math.Floor(this.FinPackHeight_in / this.FinPackFacePitch_in);
       this.DropTubes = this.TubesHigh - this.TubesCircuitTotal;
       // Neither the circuit tubes nor the feeds may exceed TubesHigh, so a built instance never
       // has negative DropTubes.
       if ( this.TubesCircuitTotal > this.TubesHigh )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( this.TubesCircuitTotal )} ({this.TubesCircuitTotal}) > {nameof( this.TubesHigh )} ({this.TubesHigh}), {paramPath}: {this.ErrorModel}" );
       }
       else if ( this.FeedsCircuitTotal > this.TubesHigh )
       {
          throw new Exception( $"Found fin-and-tube coil with invalid {nameof( this.FeedsCircuitTotal )} ({this.FeedsCircuitTotal}) > {nameof( this.TubesHigh )} ({this.TubesHigh}), {paramPath}: {this.ErrorModel}" );
       }

       // Free-flow area is the face area less a fin strip (fin count × thickness × height) and one
       // row of tube collars over the width left between fins. With 576 fins 0.006 in thick on a
       // 48 × 24 in face: 3.456 in of fins, 82.944 in² fin area, 44.544 in left, 24 × 0.387 ×
       // 44.544 ≈ 413.7 in² of tubes, and 1152 − 82.9 − 413.7 ≈ 655.3 in².
       Double finBlockage_in2 = this.FinQuantity * this.FinThickness_in;
       Double areaFins_in2 = finBlockage_in2 * this.FinPackHeight_in;
       Double sideA_in = this.FaceWidth_in - finBlockage_in2;
       Double areaTubes_in2 = this.TubesHigh * this.TubeCollarOD_in * sideA_in;
       this.MinimumFreeFlowArea_in2 = this.FaceArea_in2;
       this.MinimumFreeFlowArea_in2 -= areaFins_in2;
       this.MinimumFreeFlowArea_in2 -= areaTubes_in2;
       this.MinimumFreeFlowArea_ft2 = this.MinimumFreeFlowArea_in2 * 0.006944444444444444;
       this.MinimumFreeFlowArea_m2 = this.MinimumFreeFlowArea_in2 * 0.00064516;

       // Each fin counts both faces of its full height × depth rectangle: 576 × 2 × 24 × 3.464 ≈
       // 95,773 in².
       Double edgeFins_in = 2.0 * this.FinPackHeight_in * this.FinPackDepth_in;
       this.SurfaceAreaFins_in2 = this.FinQuantity * edgeFins_in;
       this.SurfaceAreaFins_ft2 = this.SurfaceAreaFins_in2 * 0.006944444444444444;
       this.SurfaceAreaFins_m2 = this.SurfaceAreaFins_in2 * 0.00064516;

       // One tube's exposed outside is π × collar OD × width between fins, multiplied by TubesHigh
       // and by rows deep.
       Double outerSurfaceTubesSingle_in2 = Math.PI * this.TubeCollarOD_in * sideA_in;
       this.SurfaceAreaOuterTubes_in2 = this.TubesHigh * this.FinPackRowsDeep * outerSurfaceTubesSingle_in2;
       this.SurfaceAreaOuterTubes_ft2 = this.SurfaceAreaOuterTubes_in2 * 0.006944444444444444;
       this.SurfaceAreaOuterTubes_m2 = this.SurfaceAreaOuterTubes_in2 * 0.00064516;
       this.SurfaceAreaFinsTubes_in2 = this.SurfaceAreaFins_in2 + this.SurfaceAreaOuterTubes_in2;
       this.SurfaceAreaFinsTubes_ft2 = this.SurfaceAreaFinsTubes_in2 * 0.006944444444444444;
       this.SurfaceAreaFinsTubes_m2 = this.SurfaceAreaFinsTubes_in2 * 0.00064516;

       // Must stay last: FinTubeInterfaceProperties receives this instance and can read any field,
       // so every field has to be set first.
       this.FinTubeInterface = new FinTubeInterfaceProperties(this);
    }

    /// <summary>
    /// Converts conductivity from W/(m·K) to Btu/(h·ft·°R) for the Imperial fields.
    /// </summary>
    private static Double Convert_WMKtoBTUHOURFTR(Double value_wMK) => UnitConversions.ConvertUnits( value_wMK, Units.W_M_K, Units.BTU_HOUR_FT_R, UnitType.Coefficient );
    /// <summary>
    /// Passes are tubes per feed rounded to a whole number, and zero tubes gives 0 without
    /// dividing. For example, 12 tubes and 4 feeds give 3. Math.Round rounds halves to even, so 10
    /// tubes and 4 feeds give 2.
    /// </summary>
    private static Int32 CalculateTubePasses( Double nTubesPerCircuit, Double nFeedsPerCircuit ) => nTubesPerCircuit != 0.0 ? ( Int32 )Math.Round( nTubesPerCircuit / nFeedsPerCircuit, 0 ) : 0;
   
    /// <summary>
    /// Actual airflow in cfm divided by free-flow area in ft² gives ft/min, for example 2000 ÷ 4.55
    /// ≈ 440 ft/min.
    /// </summary>
    internal Double CalculateAirSideVelocity_ftMIN( AirStreamPoint air ) => air.Airflow_ACFM / this.MinimumFreeFlowArea_ft2;
    
    /// <summary>
    /// Same velocity in ft/s, from ft/min divided by 60.
    /// </summary>
    internal Double CalculateAirSideVelocity_ftSEC( AirStreamPoint air ) => this.CalculateAirSideVelocity_ftMIN( air ) / 60.0;
    
    /// <summary>
    /// Gives model, rows, fin density and face width × height to one decimal, such as "…, 4R12F
    /// 48.0×24.0".
    /// </summary>
    public override string ToString() => $"{this.ErrorModel}, {this.FinPackRowsDeep}R{this.FinDensity_fpi}F {this.FaceWidth_in:f1}×{this.FaceHeight_in:f1}";
}
