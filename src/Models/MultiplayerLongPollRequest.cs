/*
 * Long-poll request carrying the last change id the client knows and the id of a message it
 * expects an outcome for.
 */
using System;

namespace BRIVATIA.Bend.Shared.Models
{
    public class MultiplayerLongPollRequest
    {
        public Guid LastKnownChangeId { get; set; }
        public string ExpectedMessageId { get; set; }
    }
}
