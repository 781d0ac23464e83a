namespace BRIVATIA.Bend.Database.Model
{
    /// <summary>
    /// The database layer's admin user, kept here by type only.
    /// </summary>
    public class User
    {
    }
}
