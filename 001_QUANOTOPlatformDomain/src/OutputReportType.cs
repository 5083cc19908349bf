/*
 * Kinds of output report, numbered by position: SysBal 0, Sound 1, Debug 2.
 */
namespace QUANOTO.Platform.Domain
{
    public enum OutputReportType
    {
        SysBal,
        Sound,
        Debug,
    }
}
