/*
 * Defines access roles as single-bit flags, so one integer can hold any mix of roles, combined and
 * tested bitwise.
 */
using System;
using System.Security.Claims;
using System.Security.Principal;

namespace BRIVATIA.Bend.Shared
{
    [Flags]
    public enum AccessRole
    {
        /// <summary>
        /// Zero means no role bits set, so HasFlag(Anonymous) is true for every value.
        /// </summary>
        Anonymous = 0,
        Player = 1 << 0,
        Support = 1 << 1,
        BRIVATIA_Support = 1 << 2,
        Manager = 1 << 3,
        BRIVATIA_Manager = 1 << 4,
        BRIVATIA_Admin = 1 << 5,
        BRIVATIA_SuperAdmin = 1 << 6,
        BRIVATIA_Test = 1 << 7,
        BRIVATIA_Summary = 1 << 8,
        ExternalSystem = 1 << 9,

        Norriren_Admin = 1 <<10,
        Norriren_Manager = 1 <<11,
        Norriren_Support = 1 <<12,

        BigWin = 1 << 13,

        /// <summary>
        /// Bit 14 is not assigned.
        /// </summary>
        Init_Session = 1 << 15,
    }
}
