/*
 * Checks a Job order with FluentValidation before it is processed. The JobValidator constructor
 * sets rules on the job's own fields and passes Customer, the selected Reps and
 * ShippingInformation to nested validators. Two of these reuse LocationValidator with a label that
 * is put in front of the address field names in error messages.
 */
using QUANOTO.Ecat.Orders.Objects;
using FluentValidation;
using System.Linq;

namespace QUANOTO.Ecat.BusinessService
{
    public class JobValidator : AbstractValidator<Job>
    {
        public JobValidator()
        {
            // Both notification rules use the same message, so a job missing both name and phone
            // reports that text twice.
            RuleFor(x => x.NotifyName).NotEmpty().WithMessage("Shipping notification contact name and telephone number must be provided to process this order.");
            RuleFor(x => x.NotifyPhone).NotEmpty().WithMessage("Shipping notification contact name and telephone number must be provided to process this order.");

            RuleFor(x => x.Name).NotEmpty();
            RuleFor(x => x.Number).NotEmpty();

            RuleFor(x => x.Customer).SetValidator(new CustomerValidator());

            // Only reps whose ID equals 1 are checked; other reps pass whatever their fields hold.
            RuleForEach(x => x.Reps).Where(r => r.ID == 1).SetValidator(new RepValidator());

            RuleFor(x => x.QUANOTOContact).NotEmpty().WithName((x) => "QUANOTO Reg Sales Mngr");
            RuleFor(x => x.MarketingCode).NotEmpty();
            // With the next rule, this needs at least one of the two flags set. If both are false,
            // each rule fails and two errors appear. If either is true, both rules pass.
            RuleFor(x => x.Renovation).Equal(true).When(x => !x.NewConstruction);
            RuleFor(x => x.NewConstruction).Equal(true).When(x => !x.Renovation);

            RuleFor(x => x.ShippingInformation).SetValidator(new ShippingInfoValidator());
        }

        internal class CustomerValidator : AbstractValidator<Customer>
        {
            public CustomerValidator()
            {
                RuleFor(x => x.ID).NotEmpty().WithName("Customer#");
                RuleFor(x => x.PurchaseOrder).NotEmpty().WithName("Cust. PO#");
                RuleFor(x => x.Contact).NotEmpty().WithName("Cust. Contact");
                // The label makes a blank city fail as "Sold To City", which sets it apart from
                // the shipping address errors.
                RuleFor(x => x.Location).SetValidator(new LocationValidator("Sold To"));
            }
        }

        internal class LocationValidator : AbstractValidator<Location>
        {
            /// <summary>
            /// With a null or blank label, the rules keep their default field names. Otherwise each
            /// name gets the label in front, so "Ship To" gives "Ship To Zip".
            /// </summary>
            public LocationValidator(string objectName = null)
            {
                if (string.IsNullOrWhiteSpace(objectName))
                {
                    RuleFor(x => x.Address1).NotEmpty();
                    RuleFor(x => x.City).NotEmpty();
                    RuleFor(x => x.State).NotEmpty();
                    RuleFor(x => x.Zip).NotEmpty();
                    RuleFor(x => x.Country).NotEmpty();
                }
                else
                {
                    RuleFor(x => x.Address1).NotEmpty().WithName((x) => $"{objectName} Address");
                    RuleFor(x => x.City).NotEmpty().WithName((x) => $"{objectName} City");
                    RuleFor(x => x.State).NotEmpty().WithName((x) => $"{objectName} State");
                    RuleFor(x => x.Zip).NotEmpty().WithName((x) => $"{objectName} Zip");
                    RuleFor(x => x.Country).NotEmpty().WithName((x) => $"{objectName} Country");
                }
            }
        }

        internal class RepValidator : AbstractValidator<Rep>
        {
            public RepValidator()
            {
                RuleFor(x => x.Name).NotEmpty();
                RuleFor(x => x.Contact).NotEmpty().WithName("Rep Contact");
            }
        }

        internal class ShippingInfoValidator : AbstractValidator<ShippingInformation>
        {
            public ShippingInfoValidator()
            {
                RuleFor(x => x.Charge).NotEmpty();
                RuleFor(x => x.Location).SetValidator(new LocationValidator("Ship To"));
            }
        }
    }
}
