/*
 * Holds fixed user-facing message text, grouped in nested static classes by topic.
 */
namespace QUANOTO.Ecat.BusinessService
{
    public static class Mach1Message
    {
        public static class CreditInfoMsg
        {
            public static string CustJobRelation => "Customer job relation needed!";
        }
    }
}
