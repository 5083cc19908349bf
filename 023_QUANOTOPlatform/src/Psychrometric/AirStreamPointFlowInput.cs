namespace QUANOTO.Platform.Psychrometric
{
    /// <summary>
    /// This says how a stream's flow is given: as a mass flow, an actual volume, or a standard
    /// volume.
    /// </summary>
    internal enum AirStreamPointFlowInput
    {
        MassFlow,
        ACFM,
        SCFM,
        SCFMa,
        VolumetricFlowRate = SCFM,
        // Other names the performance engine gives the same four inputs.
        MassFlowRate = MassFlow,
        UseMassFlow = MassFlow,
        lbmHOUR = MassFlow,
        // The heaters keep the entering stream's mass flow through the heater: every caller
        // passes MassFlow_lbmHOUR with this name.
        StandardAirflow = MassFlow,
        Actual = ACFM,
        ASHRAE_ACFM = ACFM,
        Airflow_ACFM = ACFM,
        CFM_Actual = ACFM,
        ActualVolumetricFlowRate = ACFM,
        ActualVolumentricFlowRate = ACFM,
        ActualVolumetricAirFlowRate = ACFM,
        VolumetricFlow = ACFM,
        FlowRate = ACFM,
        UseAirflow = ACFM,
        Scfm = SCFM,
        ScfmStd = SCFM,
        ASHRAE_SCFM = SCFM,
        Airflow_SCFM = SCFM,
        CFM = SCFM,
        CFM_Standard = SCFM,
        StandardVolumetric = SCFM,
        StandardVolumeFlowRate = SCFM,
        StandardVolumetricFlowRate = SCFM,
        StandardVolumentricFlowRate = SCFM,
        StandardVolumetricAirFlowRate = SCFM,
        ActualFlowStandard = SCFM,
        AvailableFlowStandard = SCFM,
        TotalVolumetricFlowRate = SCFM,
        DesignAirFlow = SCFM,
        Gross = SCFM,
        Leaving = SCFM,
        OactCfm = SCFM,
        E3 = SCFM,
        E4 = SCFM,
        // A standard flow whose actual flow follows from the stream's own state (validation
        // turns standard limits and inputs into actual flows with it).
        ActualAt = SCFM,
        StandardAt = SCFMa,
        ScfmAltitude = SCFMa,
        ScfmAtAltitudeWithFixedHumidityRatio = SCFMa,
        StandardVolumetricAtAltitude = SCFMa,
        SpecificVolumetricFlowRate = SCFMa,
    }
}
