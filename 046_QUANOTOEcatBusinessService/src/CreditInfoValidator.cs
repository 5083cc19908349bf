/*
 * Validates a CreditInfo with FluentValidation rules registered once in the constructor. A nonzero
 * CustJobRelID and the five owner fields are always required. Further groups of contact fields
 * become required depending on CustJobRelID, and the groups stack: 2 adds the contractor fields, 3
 * adds the subcontractor fields as well, and 4 adds the sub-subcontractor fields on top.
 */
using QUANOTO.Ecat.Orders.Objects;
using FluentValidation;
using static QUANOTO.Ecat.BusinessService.Mach1Message;

namespace QUANOTO.Ecat.BusinessService
{
    public class CreditInfoValidator : AbstractValidator<CreditInfo>
    {
        public CreditInfoValidator()
        {
            // A value of 0 fails with the message from CreditInfoMsg. Any other value passes, even
            // one outside 2 to 4, and then only the owner fields are checked; for example, 1
            // requires nothing beyond this rule and the owner rules.
            RuleFor(x => x.CustJobRelID)
                .NotEqual(0)
                .WithMessage(CreditInfoMsg.CustJobRelation);
            // NotEmpty fails on null, empty or whitespace-only strings. These owner rules apply
            // whatever CustJobRelID holds.
            RuleFor(x => x.OwnerName)                
                .NotEmpty();
            RuleFor(x => x.OwnerAddress)
                .NotEmpty();
            RuleFor(x => x.OwnerCity)
                .NotEmpty();
            RuleFor(x => x.OwnerState)
                .NotEmpty();
            RuleFor(x => x.OwnerZip)
                .NotEmpty();

            // For example, 3 matches this block and the next, so the contractor and subcontractor
            // fields are required but the sub-subcontractor ones are not. WithName only changes
            // the field name shown in failure messages.
            When(x => (x.CustJobRelID == 2 || x.CustJobRelID == 3 || x.CustJobRelID == 4), ()=> {

                RuleFor(x => x.ContractorName)
                .NotEmpty()
                .WithName("General Contractor Name");                

                RuleFor(x => x.ContractorAddress)
               .NotEmpty()
               .WithName("General Contractor Address");

                RuleFor(x => x.ContractorCity)
                .NotEmpty()
                .WithName("General Contractor City");

                RuleFor(x => x.ContractorState)
                .NotEmpty()
                .WithName("General Contractor State");

                RuleFor(x => x.ContractorZip)
                .NotEmpty()
                .WithName("General Contractor Zip");

                RuleFor(x => x.ContractorPhone)
                .NotEmpty()
                .WithName("General Contractor Phone");

                RuleFor(x => x.ContractorEmail)
                .NotEmpty()
                .WithName("General Contractor Email");
            });
            // These rules have no WithName, so their messages show the property's default display
            // name.
            When(x => (x.CustJobRelID == 3 || 
            x.CustJobRelID == 4), () => {
               

                RuleFor(x => x.SubcontractorName)
                    .NotEmpty();
                    
               

                RuleFor(x => x.SubcontractorAddress)
               .NotEmpty();
             

                RuleFor(x => x.SubcontractorCity)
               .NotEmpty();


                RuleFor(x => x.SubcontractorState)
                .NotEmpty();


                RuleFor(x => x.SubcontractorZip)
                .NotEmpty();


                RuleFor(x => x.SubcontractorPhone)
               .NotEmpty();


                RuleFor(x => x.SubcontractorEmail)
               .NotEmpty();

            });
            // Each sub-subcontractor field has its own When with the same condition, which works
            // the same as one shared block.
            When(x => x.CustJobRelID == 4, () => {
                RuleFor(x => x.SubSubcontractorName)
                    .NotEmpty();
            });
            When(x => x.CustJobRelID == 4, () => {
                RuleFor(x => x.SubSubcontractorAddress)
               .NotEmpty();
            });
            When(x => x.CustJobRelID == 4, () => {
                RuleFor(x => x.SubSubcontractorCity)
               .NotEmpty();
            });
            When(x => x.CustJobRelID == 4, () => {
                RuleFor(x => x.SubSubcontractorState)
                .NotEmpty();
            });
            When(x => x.CustJobRelID == 4, () => {
            RuleFor(x => x.SubSubcontractorZip)
            .NotEmpty();
            });

            When(x => x.CustJobRelID == 4, () => {
            RuleFor(x => x.SubSubcontractorPhone)
           .NotEmpty();
            });
            When(x => x.CustJobRelID == 4, () => {
                RuleFor(x => x.SubSubcontractorEmail)
               .NotEmpty();
            });
        }
    }
}
