/// <summary>
/// Display text of an enum member, e.g. [StringValue("pressure/gas law")] on AirDensityType.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class StringValueAttribute : System.Attribute
{
    public StringValueAttribute(string value)
    {
        Value = value;
    }

    public string Value { get; }
}
