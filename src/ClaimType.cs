/*
 * Names claim kinds and a single-game or multi-game choice; both enums take sequential values, not
 * flags.
 */
namespace BRIVATIA.Bend.Shared
{
    public enum ClaimType
    {
        login,
        gameName,
        sid,
        demoId,
        accessClaims,
        xWindowName,
        initFennerenSession,
        tableId,
        twoFARequired,
        accessRestrictedUntilTwoFAEnabled,
    }

    public enum MultigameChoice
    {
        singlegame,
        multigame
    }
}
