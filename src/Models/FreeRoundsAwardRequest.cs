/*
 * Request to award Count free rounds at a fixed Bet, in one currency and game, to a list of
 * players, valid between ValidFrom and ValidTo. No validation is declared for any field.
 */
using System;
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class FreeRoundsAwardRequest
    {
        public string ReferenceId { get; set; }
        public string GameId { get; set; }
        public List<string> Players { get; set; }
        public string Currency { get; set; }
        public decimal Bet { get; set; }
        public int Count { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
