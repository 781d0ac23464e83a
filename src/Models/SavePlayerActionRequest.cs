/*
 * Saves arbitrary Data for a player action, keyed by session id, round number and Key.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class SavePlayerActionRequest
    {
        public string Sid { get; set; }
        public int RoundNumber { get; set; }
        public string Key { get; set; }
        public object Data { get; set; }
    }
}
