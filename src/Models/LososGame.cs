/*
 * Game record holding a name, a fixed Bet, a version and an enabled flag.
 */
using Newtonsoft.Json;

namespace BRIVATIA.Bend.Shared.Models
{
    public class LososGame
    {
        public string Name { get; set; }
        public decimal Bet { get; set; }
        public string Version { get; set; }
        public bool Enabled { get; set; }
    }
}
