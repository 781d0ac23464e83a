namespace BRIVATIA.Bend.Database.Model
{
    /// <summary>
    /// The database layer's player, kept here by type only.
    /// </summary>
    public class Player
    {
    }
}
