/*
 * One filter set in a bank: description, type, count, dimensions in inches, and velocity and
 * airflow limits.
 */
namespace QUANOTO.Platform.Domain;

internal class FilterOutput
{
    internal string Description;
    internal string Type;
    internal int Quantity;
    internal double Height_in;
    internal double Length_in;
    internal double Depth_in;
    internal double MaxVelocityAllowed_fpm;
    internal double MaxAirflow_CFM;
}
