/*
 * A portal role whose Name maps onto the Roles enum.
 */
using System;

namespace PELVELIA.Portal.Entities
{
    public class Role : DescriptiveEntity
    {
        public bool CanEdit
        {
            get { return !(RoleEnum == Roles.Anonymous); }
        }

        public Roles RoleEnum
        {
            // Enum.Parse is case-sensitive and throws when Name matches no Roles member.
            get { return (Roles)Enum.Parse(typeof(Roles), Name); }
        }
    }
}
