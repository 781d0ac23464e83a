/*
 * Game entry extended with its numeric Id and a Chosen flag.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class ListGame : Game
    {
        public int Id { get; set; }
        public bool Chosen { get; set; }
    }
}
