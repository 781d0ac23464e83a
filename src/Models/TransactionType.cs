/*
 * Transaction kinds as bit flags, so filters can combine them.
 */
using System;
using System.Security.Claims;
using System.Security.Principal;

namespace BRIVATIA.Bend.Shared.Models
{
    [Flags]
    public enum TransactionType
    {
        In = 1 << 0,
        Out = 1 << 1,
        Spin = 1 << 2,

        /// <summary>
        /// Equals 7, matching every defined kind.
        /// </summary>
        All = In | Out | Spin
    }
}
