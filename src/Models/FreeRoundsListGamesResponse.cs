/*
 * Response listing games by Id, each with the bet values it allows, as a list of decimals.
 */
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class FreeRoundsListGamesResponse
    {
        public List<FreeRoundsListGame> Games { get; set; }

        public class FreeRoundsListGame
        {
            public string Id { get; set; }
            public List<decimal> BetSet { get; set; }
        }
    }
}
