/*
 * Admin account data exposed to the back office, plus a table of which roles each role may assign
 * to others. The table lives in GetAccessableClaims, which depends only on its argument and never
 * on the instance's own Role or other fields. Every call builds a fresh list, so callers can
 * change the result without affecting later calls.
 */
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class AdminUser
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public bool IsBlocked { get; set; }
        public int Id { get; set; }
        public AccessRole Role { get; set; }
        public bool TotpEnabled { get; set; }


        /// <summary>
        /// The switch matches the exact enum value. A role combining several flags, for example
        /// Manager together with BigWin, matches no case and falls to default, which returns an
        /// empty list.
        /// </summary>
        public List<AccessRole> GetAccessableClaims(AccessRole userRole)
        {
            switch(userRole)
            {
                // Players, support roles of every group and unknown values may grant nothing.
                case AccessRole.Player:
                    return new List<AccessRole>() { };                    
                // Only the super admin may grant BRIVATIA_SuperAdmin; the admin list below is the
                // same without it.
                case AccessRole.BRIVATIA_SuperAdmin:
                    return new List<AccessRole>() { AccessRole.Manager, AccessRole.Support, 
                        AccessRole.BRIVATIA_Manager, AccessRole.BRIVATIA_Support, AccessRole.BRIVATIA_Admin, 
                        AccessRole.BRIVATIA_SuperAdmin, AccessRole.BRIVATIA_Test, 
                        AccessRole.Norriren_Admin, AccessRole.Norriren_Manager, AccessRole.Norriren_Support, AccessRole.BigWin };
                case AccessRole.BRIVATIA_Admin:
                    return new List<AccessRole>() { AccessRole.Manager, AccessRole.Support, 
                        AccessRole.BRIVATIA_Manager, AccessRole.BRIVATIA_Support, AccessRole.BRIVATIA_Admin, 
                        AccessRole.BRIVATIA_Test,
                        AccessRole.Norriren_Admin, AccessRole.Norriren_Manager, AccessRole.Norriren_Support, AccessRole.BigWin };
                // BRIVATIA_Manager may grant manager and support roles at the BRIVATIA and plain
                // levels, but no admin, test, Norriren or BigWin role.
                case AccessRole.BRIVATIA_Manager:
                    return new List<AccessRole>() { AccessRole.Manager, AccessRole.Support, AccessRole.BRIVATIA_Manager, AccessRole.BRIVATIA_Support };
                // Plain managers grant only Manager and Support.
                case AccessRole.Manager:
                    return new List<AccessRole>() { AccessRole.Manager, AccessRole.Support };
                case AccessRole.BRIVATIA_Support:
                    return new List<AccessRole>() { };
                case AccessRole.Support:
                    return new List<AccessRole>() { };
                // Norriren roles may only grant roles inside the Norriren group.
                case AccessRole.Norriren_Admin:
                    return new List<AccessRole>() { AccessRole.Norriren_Admin, AccessRole.Norriren_Manager, AccessRole.Norriren_Support };
                // Norriren_Manager may grant Norriren_Manager and Norriren_Support, but not
                // Norriren_Admin.
                case AccessRole.Norriren_Manager:
                    return new List<AccessRole>() { AccessRole.Norriren_Manager, AccessRole.Norriren_Support };
                case AccessRole.Norriren_Support:
                    return new List<AccessRole>() { };
                // BigWin may only pass on BigWin itself.
                case AccessRole.BigWin:
                    return new List<AccessRole>() { AccessRole.BigWin };
                default:
                    return new List<AccessRole>() { };
            }
        }
    }
}
