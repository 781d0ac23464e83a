namespace BRIVATIA.Games.Abstractions
{
    /// <summary>
    /// The game abstractions' bet set, kept here by type only.
    /// </summary>
    public class BetSet
    {
    }
}
