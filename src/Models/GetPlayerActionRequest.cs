/*
 * Identifies a stored player action by session id string, round number and key.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class GetPlayerActionRequest
    {
        public string Sid { get; set; }
        public int RoundNumber { get; set; }
        public string Key { get; set; }
    }
}
