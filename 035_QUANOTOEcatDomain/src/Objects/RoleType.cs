/*
 * Builds a role type from an ERoleType value: a fixed ID from 1 to 10, the enum name, its
 * Description() text and the ERole members it grants. Each grant is chosen by filtering every
 * ERole value with a predicate, either an inclusive numeric range or equality to one member.
 * InitiateRoles stamps each Role with the current RoleTypeId, so within every case the ID must be
 * assigned before Roles. UserGroup creates these objects for each role type its groups include.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class RoleType
    {
        public int RoleTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public DateTime EnteredDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public IEnumerable<Role> Roles { get; set; }
        public RoleType(ERoleType roleType)
        {
            switch (roleType)
            {
                case ERoleType.CanAddAllProducts:
                    RoleTypeId = 1;
                    Name = ERoleType.CanAddAllProducts.ToString();
                    Description = ERoleType.CanAddAllProducts.Description();
                    // Bounds are inclusive and apply only to defined ERole values: 20 and 39
                    // qualify, 40 does not, and gaps in the numbering add nothing.
                    Roles = InitiateRoles(r => (int)r >= 20 && (int)r <= 39);
                    break;
                case ERoleType.CanAddOnlyChillers:
                    RoleTypeId = 2;
                    Name = ERoleType.CanAddOnlyChillers.ToString();
                    Description = ERoleType.CanAddOnlyChillers.Description();
                    // Matches by equality, so Roles holds the entries whose value equals
                    // AddNewUCFS instead of a range.
                    Roles = InitiateRoles(r => r == ERole.AddNewUCFS);
                    break;
                case ERoleType.CanEditAllProducts:
                    RoleTypeId = 3;
                    Name = ERoleType.CanEditAllProducts.ToString();
                    Description = ERoleType.CanEditAllProducts.Description();
                    Roles = InitiateRoles(r => (int)r >= 40 && (int)r <= 59);
                    break;
                case ERoleType.CanEditOnlyChillers:
                    RoleTypeId = 4;
                    Name = ERoleType.CanEditOnlyChillers.ToString();
                    Description = ERoleType.CanEditOnlyChillers.Description();
                    Roles = InitiateRoles(r => r == ERole.EditUCFS);
                    break;
                case ERoleType.CanViewReportsAllProducts:
                    RoleTypeId = 5;
                    Name = ERoleType.CanViewReportsAllProducts.ToString();
                    Description = ERoleType.CanViewReportsAllProducts.Description();
                    Roles = InitiateRoles(r => (int)r >= 60 && (int)r <= 79);
                    break;
                case ERoleType.CanViewReportsOnlyChillers:
                    RoleTypeId = 6;
                    Name = ERoleType.CanViewReportsOnlyChillers.ToString();
                    Description = ERoleType.CanViewReportsOnlyChillers.Description();
                    Roles = InitiateRoles(r => r == ERole.ViewReportsUCFS);
                    break;
                case ERoleType.SysbalIni:
                    RoleTypeId = 7;
                    Name = ERoleType.SysbalIni.ToString();
                    Description = ERoleType.SysbalIni.Description();
                    // Range 2 through 18, so values 1 and 19 fall outside it.
                    Roles = InitiateRoles(r => (int)r >= 2 && (int)r <= 18);
                    break;
                case ERoleType.ViewAvanced:
                    RoleTypeId = 8;
                    Name = ERoleType.ViewAvanced.ToString();
                    Description = ERoleType.ViewAvanced.Description();
                    Roles = InitiateRoles(r => r == ERole.ViewDev);
                    break;
                case ERoleType.ViewPricing:
                    RoleTypeId = 9;
                    Name = ERoleType.ViewPricing.ToString();
                    Description = ERoleType.ViewPricing.Description();
                    Roles = InitiateRoles(r => r == ERole.ViewPricing);
                    break;
                case ERoleType.CanAccessStockUnit:
                    RoleTypeId = 10;
                    Name = ERoleType.CanAccessStockUnit.ToString();
                    Description = ERoleType.CanAccessStockUnit.Description();
                    Roles = InitiateRoles(r => r == ERole.StockUnitAdmin);
                    break;
                // Any ERoleType without a case throws here, so a new member also needs a case,
                // with its own ID, before UserGroup can include it.
                default:
                    throw new Exception("Not Implemented Yet!!");
            }
        }

        /// <summary>
        /// A null predicate returns an empty list; every case above passes one. Enum.GetValues
        /// orders values by their unsigned magnitude, so Roles come out sorted by RoleId.
        /// </summary>
        private List<Role> InitiateRoles(Func<ERole, bool> predicate = null)
        {
            List<Role> roles = new List<Role>();
            if (predicate == null) return roles;
            // Each Role copies RoleTypeId as it is built, so assigning the ID after this call
            // would leave every role with 0.
            Enum.GetValues(typeof(ERole)).Cast<ERole>().Where(predicate).ToList()
                .ForEach(r => roles.Add(new Role
                {
                    RoleId = (int)r,
                    RoleTypeId = RoleTypeId,
                    Name = r.ToString(),
                    Description = r.Description()
                }));
            return roles;
        }
    }
}
