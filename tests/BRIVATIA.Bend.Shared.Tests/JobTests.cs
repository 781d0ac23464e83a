/*
 * xUnit tests pin down the shared library's contracts. They cover data-annotation messages on
 * request models, ApiError codes and trace identifiers, Currency defaults, the JSON shape of
 * game-init payloads, access-role flags and attributes, and per-request state kept in an
 * HttpContext. They also cover culture-independent formatting of bonus wins and JSON round trips
 * of data contracts. ApiError.HttpContextAccessor and CultureInfo.CurrentCulture are global, so
 * tests that set them affect whatever runs afterwards. The culture test restores its culture in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using BRIVATIA.Bend.Database.Model;
using BRIVATIA.Bend.GameServer;
using BRIVATIA.Bend.Shared;
using BRIVATIA.Bend.Shared.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BRIVATIA.Bend.Shared.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Returns every validation message in the order the Validator reports it, or an empty
        /// array for a valid model; the ordered assertions below depend on that order.
        /// </summary>
        private static string[] Errors(object model)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true);
            return results.Select(r => r.ErrorMessage).ToArray();
        }

        /// <summary>
        /// Builds one identity whose claim types are the enum names, matching how Program stores
        /// claims; repeated types are kept, which the duplicate-login test relies on.
        /// </summary>
        private static ClaimsPrincipal Claims(params (ClaimType Type, string Value)[] claims)
        {
            return new ClaimsPrincipal(new ClaimsIdentity(claims.Select(c => new Claim(c.Type.ToString(), c.Value))));
        }

        [Fact]
        public void J1_RequestModelsAreValidated()
        {
            // Bet must be strictly positive: 0 fails and 1.5 passes.
            Assert.Equal(new[] { "Bet must be greater than zero." }, Errors(new PlayRequest { Bet = 0, Round = 1 }));
            Assert.Empty(Errors(new PlayRequest { Bet = 1.5m, Round = 1 }));
            // A default EditPlayerRequest fails twice, once for the unset Id and once because no
            // field to change is set.
            Assert.Equal(new[] { "Invalid Id.", "Nothing to change." }, Errors(new EditPlayerRequest()));
            // An empty Name counts as missing, the same as leaving it unset on LososGamePatch.
            Assert.Equal(new[] { "The `Name` is required." }, Errors(new GamePatch { Name = "" }));
            Assert.Equal(new[] { "The `Name` is required." }, Errors(new LososGamePatch()));
            // Limit 0 and Offset -1 are both out of range, and a Types value carrying bit 1 << 3
            // is rejected as a whole.
            Assert.Equal(new[] { "Limit must be greater than zero.", "Offset must be non-negative.", "Invalid Types selected." },
                Errors(new GetPlayerTransactionHistoryRequest { Limit = 0, Offset = -1, Types = (TransactionType)(1 << 3) }));
            Assert.Equal(new[] { "Login length must be greater than zero.", "First name length must be greater than zero.",
                "Last name length must be greater than zero.", "Password length must be greater than zero." },
                Errors(new UpdateUserRequest { Login = "", FirstName = "", LastName = "", Password = "" }));
            Assert.Equal(new[] { "Password length must be greater than zero." }, Errors(new ChangePasswordRequest { Password = "", PasswordOld = "old" }));
            Assert.Equal(new[] { "The Login field is required.", "The Password field is required." }, Errors(new LoginRequest()));
            // Only the number of failures is pinned for an empty CreatePlayerRequest, not the
            // wording.
            Assert.Equal(4, Errors(new CreatePlayerRequest()).Length);
            Assert.Equal(new[] { "The TotpKey field is required.", "The TotpVerification field is required." }, Errors(new EnableTwoFARequest()));
            Assert.Equal(new[] { "The Totp field is required." }, Errors(new TwoFARequest()));
        }

        [Fact]
        public void HistoryRequest_PassesUnsetPagingAndKnownTypeBits()
        {
            // Unset paging and types are treated as absent rather than invalid.
            Assert.Empty(Errors(new GetPlayerTransactionHistoryRequest()));
            Assert.Empty(Errors(new GetPlayerTransactionHistoryRequest { Limit = 1, Offset = 0, Types = TransactionType.In | TransactionType.Spin }));
            // One unknown bit makes the whole value invalid, even when it is combined with a known
            // flag such as Out.
            Assert.Equal(new[] { "Invalid Types selected." }, Errors(new GetPlayerTransactionHistoryRequest { Types = TransactionType.Out | (TransactionType)(1 << 4) }));
        }

        [Fact]
        public void PartialUpdates_NullLeavesUnchangedAndEmptyStringCountsAsChangeForPlayers()
        {
            // For players, an empty string still counts as a change, so Id 1 with FirstName ""
            // passes.
            Assert.Empty(Errors(new EditPlayerRequest { Id = 1, FirstName = "" }));
            Assert.Equal(new[] { "Nothing to change." }, Errors(new EditPlayerRequest { Id = 1 }));
            // Id 0 is invalid even when there is something to change.
            Assert.Equal(new[] { "Invalid Id." }, Errors(new EditPlayerRequest { Id = 0, Password = "secret" }));
            // A request with all fields null passes, unlike the empty strings rejected above.
            Assert.Empty(Errors(new UpdateUserRequest()));
        }

        [Fact]
        public void J2_ApiErrorCarriesCodeNameAndTraceId()
        {
            // Replaces the static accessor, so ApiErrors built from here on take "trace-1" as
            // their trace identifier.
            ApiError.HttpContextAccessor = new HttpContextAccessor { HttpContext = new DefaultHttpContext { TraceIdentifier = "trace-1" } };

            var error = new ApiError(ApiError.ErrorCode.InsufficientFunds, "No money", displayToUser: true);
            // Code is the enum member's name as a string.
            Assert.Equal("InsufficientFunds", error.Code);
            Assert.Equal("trace-1", error.TraceIdentifier);
            Assert.True(error.DisplayToUser);
            // An explicit third argument overrides the trace identifier taken from the context.
            Assert.Equal("explicit", new ApiError(ApiError.ErrorCode.Timeout, "", "explicit").TraceIdentifier);
            // A null message throws, while an empty message is accepted.
            Assert.Throws<ArgumentNullException>(() => new ApiError(ApiError.ErrorCode.InternalError, null));
        }

        [Fact]
        public void J3_CurrencyDefaultsAndExpiresAtNextFourteenHundred()
        {
            var currency = new Currency();
            // The expected expiry is 14:00 today before 14:00 and 14:00 tomorrow from then on; for
            // example, at 15:30 on a Monday the expected value is Tuesday 14:00.
            var expected = DateTime.Today.AddDays(DateTime.Now.Hour >= 14 ? 1 : 0).AddHours(14);

            // A new Currency has code "XXX", amount 1 and rate 1.0.
            Assert.Equal(("XXX", 1, 1.0m), (currency.Code, currency.Amount, currency.Rate));
            Assert.Equal(expected, currency.Lifespan);
        }

        [Fact]
        public void J4_GameInitPayloadsSerialiseForFrontend()
        {
            // The assertions below tie 7 to LastRoundNumber, 6 to LastConfirmedRoundNumber, 3m to
            // LastWin and "EUR" to Currency.
            var init = new GameInitWithTokenAndPlayerActions("token", new { Reels = 5 }, 7, 6, 1.5m, 3m, "auto", "EUR")
            {
                LastResult = "win",
                FreeRounds = new[] { new GameInitWithToken.FreeRoundsInfo { Id = 2, Bet = 0.5m, CountRemaining = 4 } },
                PlayerActions = JObject.Parse("{\"autoplay\":true}"),
            };

            // Parsing into a JObject checks the property names as the frontend receives them, not
            // just the CLR values.
            var json = JObject.Parse(JsonConvert.SerializeObject(init));
            Assert.Equal("token", (string)json["GameBearerToken"]);
            Assert.Equal(5, (int)json["GameInit"]["Reels"]);
            Assert.Equal(7, (int)json["LastRoundNumber"]);
            Assert.Equal(6, (int)json["LastConfirmedRoundNumber"]);
            Assert.Equal(3m, (decimal)json["LastWin"]);
            Assert.Equal("EUR", (string)json["Currency"]);
            Assert.Equal(4, (int)json["FreeRounds"][0]["CountRemaining"]);
            Assert.True((bool)json["PlayerActions"]["autoplay"]);
            // The multiplayer payload serializes to the token alone.
            Assert.Equal("{\"GameBearerToken\":\"multi\"}", JsonConvert.SerializeObject(new MultiplayerGameInitWithToken("multi")));
        }

        /// <summary>
        /// Two attributes on one class show that AccessRoleAttribute may be applied more than once.
        /// </summary>
        [AccessRole(AccessRole.Manager)]
        [AccessRole(AccessRole.Norriren_Admin)]
        private class Guarded { }

        [Fact]
        public void J5_RolesCombineAndAttributeListsThem()
        {
            var roles = AccessRole.Player | AccessRole.BigWin;
            Assert.True(roles.HasFlag(AccessRole.BigWin));
            Assert.False(roles.HasFlag(AccessRole.Support));
            // A default AdminUser asking about Manager gets Manager and Support, in that order.
            Assert.Equal(new[] { AccessRole.Manager, AccessRole.Support }, new AdminUser().GetAccessableClaims(AccessRole.Manager));
            // The roles are sorted because reflection does not guarantee the order in which
            // attributes come back.
            Assert.Equal(new[] { AccessRole.Manager, AccessRole.Norriren_Admin },
                typeof(Guarded).GetCustomAttributes<AccessRoleAttribute>().Select(a => a.Role).OrderBy(r => r));
        }

        [Fact]
        public void GetAccessableClaims_OnlySuperAdminGrantsItselfAndCombinedRolesGrantNothing()
        {
            // Admin roles are checked against a super-admin user.
            var user = new AdminUser { Role = AccessRole.BRIVATIA_SuperAdmin };
            var superAdmin = user.GetAccessableClaims(AccessRole.BRIVATIA_SuperAdmin);
            var admin = user.GetAccessableClaims(AccessRole.BRIVATIA_Admin);

            Assert.Contains(AccessRole.BRIVATIA_SuperAdmin, superAdmin);
            // The Admin list is exactly the SuperAdmin list without SuperAdmin itself.
            Assert.Equal(superAdmin.Where(r => r != AccessRole.BRIVATIA_SuperAdmin), admin);
            // A combination of two roles matches no single role, so the result is empty.
            Assert.Empty(user.GetAccessableClaims(AccessRole.BRIVATIA_Manager | AccessRole.BRIVATIA_Support));
        }

        /// <summary>
        /// Keeps each entry's level, exception and formatted text; IsEnabled always returns true,
        /// so nothing is filtered out.
        /// </summary>
        private class RecordingLogger : ILogger
        {
            public List<(LogLevel Level, Exception Exception, string Message)> Entries = new List<(LogLevel, Exception, string)>();
            public IDisposable BeginScope<TState>(TState state) => null;
            public bool IsEnabled(LogLevel logLevel) => true;
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
                => Entries.Add((logLevel, exception, formatter(state, exception)));
        }

        [Fact]
        public void J6_PerRequestStateLivesInHttpContext()
        {
            var ctx = new DefaultHttpContext();
            var player = new Player();
            var claims = Claims((ClaimType.login, "alice"), (ClaimType.accessClaims, ((int)(AccessRole.Player | AccessRole.BigWin)).ToString()));
            var additional = Claims((ClaimType.sid, "s-1"));

            ctx.SetPlayer(player, claims);
            ctx.SetAdditionalClaims(additional);
            ctx.SetBearerToken("bearer");

            Assert.Same(player, ctx.GetPlayer());
            Assert.Same(claims, ctx.GetAllClaims());
            Assert.Equal("alice", ctx.GetClaim(ClaimType.login));
            // sid was set only in the additional claims, and GetClaim does not see it there.
            Assert.Null(ctx.GetClaim(ClaimType.sid));
            Assert.Same(additional, ctx.GetAdditionalClaims());
            Assert.Equal("bearer", ctx.GetBearerToken());
            // The BigWin flag in accessClaims yields the "bigwin" restriction.
            Assert.Equal(new[] { "bigwin" }, ctx.GetGameTypeRestriction());

            var logger = new RecordingLogger();
            var exception = new InvalidOperationException("broken");
            // LogException writes at Error level with the exception attached and its Message as
            // the text.
            logger.LogException(exception);
            Assert.Equal((LogLevel.Error, exception, "broken"), logger.Entries.Single());
        }

        [Fact]
        public void HttpContextState_MissingOrDuplicateValuesAndSharedClaims()
        {
            var ctx = new DefaultHttpContext();
            // On an empty context, a missing claim reads as null, but a missing bearer token
            // throws.
            Assert.Null(ctx.GetClaim(ClaimType.login));
            Assert.Throws<InvalidOperationException>(() => ctx.GetBearerToken());

            ctx.SetPlayer(new Player(), Claims((ClaimType.login, "player"), (ClaimType.accessClaims, ((int)AccessRole.Player).ToString())));
            // With only the Player role, the restriction is an empty list rather than null.
            Assert.Empty(ctx.GetGameTypeRestriction());

            var user = new User();
            // The user's claim set holds two login claims.
            ctx.SetUser(user, Claims((ClaimType.login, "admin"), (ClaimType.login, "again")));
            Assert.Same(user, ctx.GetUser());
            // Duplicate login claims make GetClaim throw rather than pick one.
            Assert.Throws<InvalidOperationException>(() => ctx.GetClaim(ClaimType.login));
        }

        [Fact]
        public void J7_BonusWinUsesDotsInDecimalCommaCulture()
        {
            // de-DE uses a comma as its decimal separator, so this exposes any culture-dependent
            // formatting; the old culture is put back in finally.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var transaction = new GetPlayerTransactionHistoryResponse.Transaction { BonusWinAmount = 1.5m };
                // The amount is formatted with two decimals and a dot, whatever the current
                // culture.
                Assert.Equal("1.50", transaction.BonusWin);
                transaction.JackpotWin = 20m;
                // A jackpot is appended after " + Jackpot " in the same format.
                Assert.Equal("1.50 + Jackpot 20.00", transaction.BonusWin);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void J8_DataContractsRoundTripThroughJson()
        {
            var models = new object[]
            {
                new PlayersListResponse(new[] { new Player() }),
                new UsersListResponse(new[] { new AdminUser { Login = "admin", Role = AccessRole.BRIVATIA_Admin, TotpEnabled = true } }),
                new AdminUserResponse(new AdminUser { Id = 3 }),
                new CreateUserRequest { Login = "new", Password = "secret" },
                new GamesListResponse(new List<string> { "book", "fruit" }),
                new ListGame { Id = 1, Name = "book", BetSet = new BRIVATIA.Games.Abstractions.BetSet(), Enabled = true, Chosen = true },
                new LososGame { Name = "losos", Bet = 2m },
                new PluginListResponse(new[] { new Plugin { PackageName = "games", Version = "2", VersionRunning = "1" } }),
                new LoginResponse("bearer", "Alice", "Smith", "al", 10.5m, "EUR"),
                new FreeRoundsAwardRequest { ReferenceId = "r", Players = new List<string> { "p" }, Bet = 1m, Count = 5, ValidTo = new DateTime(2027, 1, 1) },
                new FreeRoundsListGamesResponse { Games = new List<FreeRoundsListGamesResponse.FreeRoundsListGame> { new FreeRoundsListGamesResponse.FreeRoundsListGame { Id = "book", BetSet = new List<decimal> { 0.1m, 1m } } } },
                new GetReplayLinkRequest { SessionId = Guid.NewGuid(), RoundNumber = 4, LinkValiditySeconds = 60, HideCredit = true },
                new GetReplayLinkResponse { ReplayLink = "replay" },
                new MultiplayerLongPollRequest { LastKnownChangeId = Guid.NewGuid(), ExpectedMessageId = "m1" },
                new MultiplayerLongPollResponse { State = new { Seats = 3 }, MessageProcessed = new MultiplayerLongPollResponse.Message { MessageId = "m1", Success = true } },
                new SavePlayerActionRequest { Sid = "s", RoundNumber = 2, Key = "k", Data = new { Auto = true } },
                new GetPlayerActionRequest { Sid = "s", RoundNumber = 2, Key = "k" },
                new BetSetDefinition { Id = 1, Name = "default", Values = "0.1,1" },
                new GetFiltersResponse { Filters = new List<string> { "bigwin" } },
                new DateIntervalRequest { DateFrom = new DateTime(2026, 1, 1), DateTo = new DateTime(2026, 2, 1) },
                new IdRequestResponse { Id = 9 },
                new GetPlayerTransactionHistoryResponse { Transactions = new List<GetPlayerTransactionHistoryResponse.Transaction> { new GetPlayerTransactionHistoryResponse.Transaction { Type = TransactionType.Spin, Bet = 1m } } },
            };

            // Each model is serialized, read back as its runtime type and serialized again. Equal
            // strings show that every serialized member survives the round trip.
            foreach (var model in models)
            {
                var json = JsonConvert.SerializeObject(model);
                // model.GetType() is needed because the array's element type is object.
                Assert.Equal(json, JsonConvert.SerializeObject(JsonConvert.DeserializeObject(json, model.GetType())));
            }
        }
    }
}
