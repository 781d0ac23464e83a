/*
 * Named bet set record with an id; Values holds the whole set as one string.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class BetSetDefinition
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Values { get; set; }
    }
}
