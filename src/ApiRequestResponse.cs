/*
 * Request and response bodies exchanged with game clients: login, deal, play, round confirmation,
 * game initialisation, player preferences and two-factor setup. Several types validate themselves
 * through data annotations or IValidatableObject, so the model binder can reject bad input before
 * an action runs. GameInitWithToken carries the session token together with the last round's
 * state, free-round offers and player preferences. GameInitWithTokenAndPlayerActions adds raw JSON
 * for the request body and player actions on top of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared
{
    public class ConfirmRoundRequest
    {
        public int RoundNumber { get; set; }
    }

    public class DealRequest
    {
        public string GameName { get; set; }
    }

    public class Currency
    {
        public string Code { get; set; }
        public int Amount { get; set; }
        public decimal Rate { get; set; }
        public DateTime Lifespan { get; set; }

        /// <summary>
        /// Defaults to code "XXX", amount 1 and rate 1.0, and gets the same Lifespan rule as the
        /// other constructor.
        /// </summary>
        public Currency() : this("XXX", 1, 1.0m) { }

        public Currency(string code, int amount, decimal rate)
        {
            Code = code;
            Amount = amount;
            Rate = rate;

            // Lifespan is the next 14:00 local time. At 13:59 it is today at 14:00; at 14:00 or
            // later the hour test is true, so it becomes tomorrow at 14:00.
            Lifespan = DateTime.Today.AddDays(DateTime.Now.TimeOfDay.Hours >= 14 ? 1 : 0).AddHours(14);
        }
    }

    /// <summary>
    /// The constructor only forwards to the base; RequestBody and PlayerActions start null until
    /// set.
    /// </summary>
    public class GameInitWithTokenAndPlayerActions : GameInitWithToken
    {
        public JObject RequestBody { get; set; }
        public JObject PlayerActions { get; set; }

        public GameInitWithTokenAndPlayerActions(string gameBearerToken, object gameInit, int? lastRoundNumber, int? lastConfirmedRoundNumber, decimal? lastBet, decimal? lastWin, string frontendBehavior, string currency) : base(gameBearerToken, gameInit, lastRoundNumber, lastConfirmedRoundNumber, lastBet, lastWin, frontendBehavior, currency)
        {
        }
    }

    public class GameInitWithToken
    {
        public string GameBearerToken { get; set; }
        public object GameInit { get; set; }
        public string FrontendBehavior { get; set; }
        public int? LastRoundNumber { get; set; }
        public int? LastConfirmedRoundNumber { get; set; }
        public decimal? LastBet { get; set; }
        /// <summary>
        /// Get-only, so LastWin and Currency can be given only through the constructors and not by
        /// setters or the deserializer.
        /// </summary>
        public decimal? LastWin { get; }
        public string Currency { get; }
        public string LastResult { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so callers can add entries without a null check unless it
        /// is replaced.
        /// </summary>
        public Dictionary<string, object> AdditionalInfo { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// One free-round offer: its id, the bet per round, how many rounds remain, the total won
        /// so far and whether it is mandatory.
        /// </summary>
        public class FreeRoundsInfo
        {
            public int Id { get; set; }
            public decimal Bet { get; set; }
            public int CountRemaining { get; set; }
            public decimal TotalWin { get; set; }
            public bool Mandatory { get; set; }
        }
        public FreeRoundsInfo[] FreeRounds { get; set; }
        public Dictionary<string, string> PlayerPreference { get; set; }

        /// <summary>
        /// Leaves the last-round fields null; the longer overload fills them.
        /// </summary>
        public GameInitWithToken(string gameBearerToken, object gameInit, string frontendBehavior, string currency) 
        {
            GameBearerToken = gameBearerToken;
            GameInit = gameInit;
            FrontendBehavior = frontendBehavior;
            Currency = currency;
        }

        /// <summary>
        /// Chains to the short constructor first, so token, init data, behavior and currency are
        /// set before the round fields.
        /// </summary>
        public GameInitWithToken(string gameBearerToken, object gameInit, int? lastRoundNumber, int? lastConfirmedRoundNumber, decimal? lastBet, decimal? lastWin, string frontendBehavior, string currency)
            : this(gameBearerToken, gameInit, frontendBehavior, currency)
        {
            LastRoundNumber = lastRoundNumber;
            LastConfirmedRoundNumber = lastConfirmedRoundNumber;
            LastBet = lastBet;
            LastWin = lastWin;
        }
    }

    public class GamesListResponse
    {
        public GamesListResponse(List<string> games)
        {
            Games = games;
        }

        public List<string> Games { get; set; }
    }

    public class LoginRequest
    {
        [Required]
        public String Login { get; set; }

        [Required]
        public String Password { get; set; }
    }

    public class LoginResponse
    {
        public LoginResponse(string bearerToken, string firstName, string lastName, string nickname, decimal? balance, string currency)
        {
            BearerToken = bearerToken;
            FirstName = firstName;
            LastName = lastName;
            Nickname = nickname;
            Balance = balance;
            Currency = currency;
        }

        [Required]
        public String BearerToken { get; set; }

        [Required]
        public String FirstName { get; set; }

        [Required]
        public String LastName { get; set; }

        [Required]
        public String Nickname { get; set; }

        public decimal? Balance { get; set; }
        public string Currency { get; set; }
    }
    
    public class MultiplayerGameInitWithToken
    {
        /// <summary>
        /// Convenient wrapper around init bearer token for MultiplayerGameInit() to respond to the frontend
        /// </summary>
        public MultiplayerGameInitWithToken(string gameBearerToken)
        {
            GameBearerToken = gameBearerToken;
        }

        public string GameBearerToken { get; set; }
    }

    /// <summary>
    /// Required on non-nullable Bet and Round cannot detect a missing value, because they default
    /// to 0. Validate catches this for Bet: an omitted or zero bet fails with the "greater than
    /// zero" error.
    /// </summary>
    public class PlayRequest : IValidatableObject
    {
        [Required]
        public decimal Bet { get; set; }

        [Required]
        public int Round { get; set; }
        public string GameName { get; set; }
        public int? FreeRoundsId { get; set; }
        public int? RespinReel { get; set; }
        public string LososId { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Negative values fail too; for example Bet -1 yields one result tied to Bet. Round
            // has no such check.
            if (Bet <= 0)
                yield return new ValidationResult($"Bet must be greater than zero.", new[] { nameof(Bet) });
        }
    }

    public class SetPlayerPreferenceRequest
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Both the TOTP key and the verification value are required before two-factor can be enabled.
    /// </summary>
    public class EnableTwoFARequest
    {
        [Required]
        public string TotpKey { get; set; }

        [Required]
        public string TotpVerification { get; set; }
    }

    public class TwoFARequest
    {
        [Required]
        public string Totp { get; set; }
    }
}
