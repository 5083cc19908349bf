/*
 * Reports one of three outcomes along with an optional message.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class UnitSpaAvailableResponse
    {
        public enum SpaResponseType
        {
            /// <summary>
            /// This first member has the value 0, so a default-initialized SpaResponseType reads as
            /// NoChangeNeed.
            /// </summary>
            NoChangeNeed,
            AnotherFeatureConflict,
            WillRemoveCurrent
        }

        public SpaResponseType Type { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// ErrorMessage stays null with this constructor.
        /// </summary>
        public UnitSpaAvailableResponse(SpaResponseType type)
        {
            Type = type;
        }

        public UnitSpaAvailableResponse(SpaResponseType type, string errorMessage)
        {
            Type = type;
            ErrorMessage = errorMessage;
        }
    }
}
