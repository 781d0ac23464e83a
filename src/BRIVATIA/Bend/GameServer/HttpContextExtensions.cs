/*
 * Extension methods that pass per-request state through HttpContext.Items: the authenticated
 * player or admin user, their claims, any additional claims and the bearer token. Setters store
 * values under fixed keys, and getters read them back with "as" casts, so a missing or wrong-typed
 * entry yields null. The one exception is GetBearerToken, which throws when the token is missing.
 * A setter must run earlier in the same request for the matching getter to return a value.
 * GetGameTypeRestriction builds on GetClaim to turn the access-role claim into a game-type filter.
 */
using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using BRIVATIA.Bend.Database.Model;
using BRIVATIA.Bend.Shared;

namespace BRIVATIA.Bend.GameServer
{
    public static class HttpContextExtensions
    {
        public static void LogException(this ILogger logger, Exception exception)
        {
            logger.LogError(exception, exception.Message);
        }

        /// <summary>
        /// The GUID suffixes keep these keys apart from other entries placed in the same Items
        /// dictionary.
        /// </summary>
        public static readonly string KEY_USER = "HttpContext_KEY_USER_67b9ee37-4412-4ab1-846a-a9c22e3fe273";
        public static readonly string KEY_PLAYER = "HttpContext_KEY_PLAYER_2cb16e9b-048c-40b9-8b2c-3dc1230b0175";
        public static readonly string KEY_CLAIMS = "HttpContext_KEY_CLAIMS_07f2dd7e-89aa-4cbd-8bd9-d66077bfcaa1";
        public static readonly string KEY_ADDITIONAL_CLAIMS = "HttpContext_KEY_ADDITIONAL_CLAIMS_a9a853bd-d655-4ab7-94d0-4dcbfbab1942";
        public static readonly string KEY_BEARER_TOKEN = "HttpContext_KEY_BEARER_TOKEN_1ef68fab-0db3-4453-b037-261d9e2ca166";

        /// <summary>
        /// SetPlayer and SetUser write the same KEY_CLAIMS slot, so whichever is called last
        /// decides what GetClaim and GetAllClaims see.
        /// </summary>
        public static void SetPlayer(this HttpContext ctx, Player player, ClaimsPrincipal claims)
        {
            ctx.Items[KEY_PLAYER] = player;
            ctx.Items[KEY_CLAIMS] = claims;
        }

        public static void SetUser(this HttpContext ctx, User user, ClaimsPrincipal claims)
        {
            ctx.Items[KEY_USER] = user;
            ctx.Items[KEY_CLAIMS] = claims;
        }

        public static void SetBearerToken(this HttpContext ctx, string token)
        {
            ctx.Items[KEY_BEARER_TOKEN] = token;
        }

        public static void SetAdditionalClaims(this HttpContext ctx, ClaimsPrincipal claims)
        {
            ctx.Items[KEY_ADDITIONAL_CLAIMS] = claims;
        }

        public static Player GetPlayer(this HttpContext ctx)
        {
            return ctx.Items[KEY_PLAYER] as Player;
        }

        public static User GetUser(this HttpContext ctx)
        {
            return ctx.Items[KEY_USER] as User;
        }

        /// <summary>
        /// Returns null when no ClaimsPrincipal is stored or no claim of that type exists.
        /// SingleOrDefault throws InvalidOperationException if the principal has two or more claims
        /// of the same type.
        /// </summary>
        public static string GetClaim(this HttpContext ctx, ClaimType type)
        {
            if (!(ctx.Items[KEY_CLAIMS] is ClaimsPrincipal user))
                return null;

            var userClaims = user.FindAll(type.ToString());
            if (userClaims == null)
                return null;

            return userClaims.SingleOrDefault()?.Value;
        }

        public static ClaimsPrincipal GetAllClaims(this HttpContext ctx)
        {
            return ctx.Items[KEY_CLAIMS] as ClaimsPrincipal;
        }

        public static ClaimsPrincipal GetAdditionalClaims(this HttpContext ctx)
        {
            return ctx.Items[KEY_ADDITIONAL_CLAIMS] as ClaimsPrincipal;
        }

        /// <summary>
        /// Unlike the other getters, a missing token is an error here, so SetBearerToken must have
        /// run earlier in the request.
        /// </summary>
        public static string GetBearerToken(this HttpContext ctx)
        {
            return ctx.Items[KEY_BEARER_TOKEN] as string
                ?? throw new InvalidOperationException("Bearer token not set in HttpContext.");
        }

        /// <summary>
        /// Reads accessClaims as an integer AccessRole flag set. A missing or non-numeric claim
        /// makes int.Parse throw. If the BigWin bit is set, the result is the single entry
        /// "bigwin"; otherwise it is an empty array.
        /// </summary>
        public static string[] GetGameTypeRestriction(this HttpContext ctx)
        {
            if (((AccessRole)int.Parse(ctx.GetClaim(ClaimType.accessClaims))).HasFlag(AccessRole.BigWin))
                return new string[] { "bigwin" };
            else
                return Array.Empty<string>();
        }
    }
}
