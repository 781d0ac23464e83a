/*
 * Response wrapping a sequence of players, using the database Player model type directly.
 */
using System.Collections.Generic;
using BRIVATIA.Bend.Database.Model;

namespace BRIVATIA.Bend.Shared.Models
{
    public class PlayersListResponse
    {
        public IEnumerable<Player> Players { get; set; }

        public PlayersListResponse(IEnumerable<Player> players)
        {
            Players = players;
        }
    }
}
