namespace QUANOTO.Features.FeatureMasterImplementation.Interfaces
{
    /// <summary>
    /// The condition string of a generation's category option, in the feature string's condition
    /// syntax; empty when the option has none.
    /// </summary>
    public interface IConditionRepository
    {
        string GetConditionString(string gen, string categoryCode, string optionCode);
    }
}
