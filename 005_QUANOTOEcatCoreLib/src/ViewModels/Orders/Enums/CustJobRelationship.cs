namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders.Enums
{
    /// <summary>
    /// The customer's relationship to the job; the value is the credit record's CustJobRelId and,
    /// less one, the index of its credit-info tab.
    /// </summary>
    public enum CustJobRelationship
    {
        Owner = 1,
        GenericContractor,
        Subcontractor,
        PrimeContractor
    }
}
