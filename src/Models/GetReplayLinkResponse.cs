/*
 * Response carrying the generated replay link as a string.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class GetReplayLinkResponse
    {
        public string ReplayLink { get; set; }
    }
}
