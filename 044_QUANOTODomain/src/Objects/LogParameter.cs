/*
 * Name and value strings for one log entry parameter; the parameterless constructor leaves both
 * null.
 */
namespace QUANOTO.Domain.Objects
{
    public class LogParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public LogParameter() { }

        public LogParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
