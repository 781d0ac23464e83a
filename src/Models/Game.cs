/*
 * Game record holding name, version, enabled flag, group name, a filter string, its BetSet and the
 * id of a BetSetDefinition.
 */
using BRIVATIA.Games.Abstractions;

namespace BRIVATIA.Bend.Shared.Models
{
    public class Game
    {
        public string Name { get; set; }
        public BetSet BetSet { get; set; }
        public int BetSetDefinitionId { get; set; }
        public string Version { get; set; }
        public bool Enabled { get; set; }
        public string EnabledFilters { get; set; }
        public string GroupName { get; set; }
    }
}
