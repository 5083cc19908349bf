namespace EnergyPlusLibrary
{
    /// <summary>
    /// Int codes for the outside boundary condition, in the order of
    /// EPBuildingSurface_Detailed.boundaryconditionchoices.
    /// </summary>
    public static class Outside
    {
        public const int Surface = (int)EPBuildingSurface_Detailed.boundaryconditionchoices.Surface;
        public const int Outdoors = (int)EPBuildingSurface_Detailed.boundaryconditionchoices.Outdoors;
        public const int Ground = (int)EPBuildingSurface_Detailed.boundaryconditionchoices.Ground;
    }

    /// <summary>
    /// Int codes for surface types: building surfaces follow EPBuildingSurface_Detailed.surfacetypes,
    /// Window follows EPfenestrationsurface.surfacetypeselect.
    /// </summary>
    public static class SurfaceType
    {
        public const int Floor = (int)EPBuildingSurface_Detailed.surfacetypes.Floor;
        public const int Wall = (int)EPBuildingSurface_Detailed.surfacetypes.Wall;
        public const int Ceiling = (int)EPBuildingSurface_Detailed.surfacetypes.Ceiling;
        public const int Roof = (int)EPBuildingSurface_Detailed.surfacetypes.Roof;
        public const int Window = (int)EPfenestrationsurface.surfacetypeselect.Window;
    }

    /// <summary>
    /// Int codes for wind exposure, in the order of EPBuildingSurface_Detailed.windexposurechoices.
    /// </summary>
    public static class WindExposure
    {
        public const int NoWind = (int)EPBuildingSurface_Detailed.windexposurechoices.NoWind;
        public const int Windexposed = (int)EPBuildingSurface_Detailed.windexposurechoices.WindExposed;
    }

    /// <summary>
    /// Int codes for sun exposure, in the order of EPBuildingSurface_Detailed.sunexposurechoices.
    /// </summary>
    public static class SunExposure
    {
        public const int NoSun = (int)EPBuildingSurface_Detailed.sunexposurechoices.NoSun;
        public const int Sunexposed = (int)EPBuildingSurface_Detailed.sunexposurechoices.SunExposed;
    }

    /// <summary>
    /// The blank shading type code of epwindowpropertyshadingcontrol: no shading control.
    /// </summary>
    public static class shadingtype
    {
        public const int NoShadingControl = 0;
    }
}
