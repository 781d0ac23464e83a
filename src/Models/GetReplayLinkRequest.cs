/*
 * Asks for a replay link to one round of a session, with the link's lifetime in seconds and a flag
 * to hide credit.
 */
using System;

namespace BRIVATIA.Bend.Shared.Models
{
    public class GetReplayLinkRequest
    {
        public Guid SessionId { get; set; }
        public int RoundNumber { get; set; }
        public int LinkValiditySeconds { get; set; }
        public bool HideCredit { get; set; }
    }
}
