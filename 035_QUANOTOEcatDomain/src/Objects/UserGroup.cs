/*
 * Builds a user group from an EUserGroup value: a fixed GroupId, the enum name, its Description()
 * text and the role types it holds. Role types are chosen by filtering every ERoleType value with
 * a predicate and constructing a RoleType for each match, which in turn builds its Roles, so one
 * constructor call creates the whole group, role type and role tree. The chosen enum value is kept
 * in a read-only field, while the other properties can be reassigned later.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class UserGroup
    {
        /// <summary>
        /// GroupIds are literals set in each case, not taken from the enum's numeric value.
        /// </summary>
        public UserGroup(EUserGroup userGroup)
        {
            _group = userGroup;
            switch (userGroup)
            {
                case EUserGroup.Advanced:
                    GroupId = 2;
                    Name = EUserGroup.Advanced.ToString();
                    Description = EUserGroup.Advanced.Description();
                    // Advanced holds the three all-products role types plus SysbalIni, ViewPricing
                    // and ViewAvanced, six in all.
                    RoleTypes = InitiateRoleTypes(r => r == ERoleType.CanAddAllProducts ||
                                                r == ERoleType.CanEditAllProducts ||
                                                r == ERoleType.CanViewReportsAllProducts ||
                                                r == ERoleType.SysbalIni ||
                                                r == ERoleType.ViewPricing ||
                                                r == ERoleType.ViewAvanced);
                    break;
                case EUserGroup.ChillerCert:
                    GroupId = 4;
                    Name = EUserGroup.ChillerCert.ToString();
                    Description = EUserGroup.ChillerCert.Description();
                    // ChillerCert holds only the three chiller-only role types.
                    RoleTypes = InitiateRoleTypes(r => r == ERoleType.CanAddOnlyChillers ||
                                                r == ERoleType.CanEditOnlyChillers ||
                                                r == ERoleType.CanViewReportsOnlyChillers);
                    break;
                case EUserGroup.Developer:
                    GroupId = 3;
                    Name = EUserGroup.Developer.ToString();
                    Description = EUserGroup.Developer.Description();
                    // Developer matches Advanced plus CanAccessStockUnit, the only group given
                    // stock unit access.
                    RoleTypes = InitiateRoleTypes(r => r == ERoleType.CanAddAllProducts ||
                                                r == ERoleType.CanEditAllProducts ||
                                                r == ERoleType.CanViewReportsAllProducts ||
                                                r == ERoleType.SysbalIni ||
                                                r == ERoleType.ViewPricing ||
                                                r == ERoleType.ViewAvanced ||
                                                r == ERoleType.CanAccessStockUnit
                                                );
                    break;
                case EUserGroup.Engineer:
                    GroupId = 0;
                    Name = EUserGroup.Engineer.ToString();
                    Description = EUserGroup.Engineer.Description();
                    // Engineer holds just the three all-products role types.
                    RoleTypes = InitiateRoleTypes(r => r == ERoleType.CanAddAllProducts ||
                                                r == ERoleType.CanEditAllProducts ||
                                                r == ERoleType.CanViewReportsAllProducts);
                    break;
                case EUserGroup.Rep:
                    GroupId = 1;
                    Name = EUserGroup.Rep.ToString();
                    Description = EUserGroup.Rep.Description();
                    // Rep is Engineer's set plus ViewPricing.
                    RoleTypes = InitiateRoleTypes(r => r == ERoleType.CanAddAllProducts ||
                                                r == ERoleType.CanEditAllProducts ||
                                                r == ERoleType.CanViewReportsAllProducts ||
                                                r == ERoleType.ViewPricing);
                    break;
                case EUserGroup.Invalid:
                    GroupId = 6;
                    Name = EUserGroup.Invalid.ToString();
                    Description = EUserGroup.Invalid.Description();
                    // No predicate is passed, so Invalid gets an empty RoleTypes list and
                    // therefore no roles.
                    RoleTypes = InitiateRoleTypes();
                    break;
                default:
                    // Any EUserGroup without a case throws a plain Exception, so a new member
                    // needs a case with its own GroupId.
                    throw new Exception("Not Implemented Yet!!");
            }
        }
        public int GroupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public DateTime EnteredDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public IEnumerable<RoleType> RoleTypes { get; set; }
        /// <summary>
        /// Set once in the constructor with no setter, so EUserGroup keeps the constructing value
        /// even if GroupId or Name are later changed.
        /// </summary>
        EUserGroup _group;
        public EUserGroup EUserGroup { get => _group; }
        /// <summary>
        /// Predicate order does not matter; matches come back in Enum.GetValues order. Every
        /// ERoleType named by the cases above has a RoleType case, so none of these calls reach
        /// RoleType's throwing default.
        /// </summary>
        private List<RoleType> InitiateRoleTypes(Func<ERoleType, bool> predicate = null)
        {
            List<RoleType> roleTypes = new List<RoleType>();
            if (predicate == null) return roleTypes;
            Enum.GetValues(typeof(ERoleType)).Cast<ERoleType>().Where(predicate).ToList()
                .ForEach(r => roleTypes.Add(new RoleType(r)));
            return roleTypes;

        }
    }
}
