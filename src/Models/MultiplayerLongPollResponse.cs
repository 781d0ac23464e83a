/*
 * Long-poll response holding the server time, an untyped State object and, optionally, the outcome
 * of one client message.
 */
using System;

namespace BRIVATIA.Bend.Shared.Models
{
    public class MultiplayerLongPollResponse
    {
        public DateTime ServerTime { get; set; }
        public object State { get; set;}

        /// <summary>
        /// Reports whether the message with MessageId succeeded, and a Reason string.
        /// </summary>
        public Message MessageProcessed { get; set; }

        public class Message
        {
            public string MessageId { get; set; }
            public bool Success { get; set; }
            public string Reason { get; set; }
        }
    }
}
