using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Linq;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// A catalog user whose access to pricing and engineering features comes from its Group.
    /// </summary>
    public class QuanotoUser
    {
        public int QuanotoUserId { get; set; }
        public string Ivp { get; set; }
        public string SerialNo { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public DateTime EnteredDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public UserGroup Group { get; set; }


        public bool IsInternalUser { get; set; }

        /// <summary>
        /// This is to askertain if the user is of the type Rep or Advanced
        /// or Developer
        /// </summary>
        public bool IsPricingUser => InGroup(EUserGroup.Rep) || InGroup(EUserGroup.Advanced) || InGroup(EUserGroup.Developer);
        public bool IsEngineerUser => InGroup(EUserGroup.Engineer);

        /// <summary>
        /// This is to state if the user is in a certain role
        /// </summary>
        public bool InRole(ERole role)
        {
            return InRole(role.ToString());
        }

        public bool InRole(string role)
        {
            // Every role type in the group is scanned, and any one that contains the role gives
            // true. An empty group gives false, and a null Group throws.
            bool inRole = false;

            Group.RoleTypes.ToList().ForEach(
                roles =>
                {
                    if (roles.Roles.Any(r => r.Name == role))
                    {
                        inRole = true;
                    }
                });

            return inRole;
        }
        /// <summary>
        /// This is to askertain if said user is in a certain role type.
        /// </summary>
        /// <param name="rleType">The role type.</param>
        /// <returns>It returns a boolean.</returns>
        public bool InRoleType(ERoleType rleType)
        {
            return InRoleType(rleType.ToString());
        }

        public bool InGroup(EUserGroup userGroup)
        {
            return InGroup(userGroup.ToString());
        }

        /// <summary>
        /// An exact, case sensitive name compare against Group.Name, and it throws when Group is
        /// null.
        /// </summary>
        public bool InGroup(string userGroup)
        {
            return Group.Name == userGroup;
        }

        public bool InRoleType(string rleType)
        {
            bool inRoleType = false;

            Group.RoleTypes.ToList().ForEach(
                roleType =>
                {
                    if (roleType.Name == rleType)
                    {
                        inRoleType = true;
                    }
                });

            return inRoleType;
        }
    }
}
