/*
 * Error body for API responses. Each instance holds the enum name as Code, a message, optional
 * flags for display and continuation, and the request's trace identifier. The trace identifier
 * comes from a static IHttpContextAccessor that must be set before the constructors run. A caller
 * can also pass the trace identifier in directly.
 */
using System;
using Microsoft.AspNetCore.Http;

namespace BRIVATIA.Bend.Shared
{
    public class ApiError
    {
        /// <summary>
        /// Code stores the member name, not its number, so reordering members leaves existing Code
        /// strings unchanged; renaming one changes what clients receive.
        /// </summary>
        public enum ErrorCode
        {
            NonExistentGame,
            InvalidRoundId,
            InsufficientFunds,
            LastRoundNotConfirmed,
            InvalidRoundNumber,
            BearerTokenNotUsable,
            CannotBlockUser,
            CannotCreateUser,
            WrongBet,
            InvalidInput,
            CannotUpdateUser,
            CannotUpdateGame,
            InternalError,
            NotPermitted,
            NonExistentPlugin,
            Timeout,
            InvalidWindow,
            CannotUpdatePlayer,
            CannotCreatePlayer,
            PlatformLoginFailed,
            InvalidCurrency,
            NonExistentTable,
            InvalidCount,
            InvalidReferenceId,
            FreeRoundsNotUsed,
            FreeRoundsInvalid,
            MultipleWallets,
            GetBalanceFailed,
            MessagesPending,
            TooManyRequests,
            LososAlreadyUsed,
            LososNotReserved,
            LososNotLaunched,
            InvalidKey,
            LegalLimitLoss,
            LegalLimitSingle,
            LegalLimitDaily,
            LegalLimitWeekly,
            LegalLimitMonthly,
            LegalLimitTime,
            TwoFAAlreadyEnabled,
            TwoFAIncorrect,
            TwoFARequired,
            Unauthorized
        }

        public String Code { get; set; } = "";
        public String Message { get; set; } = "";

        public string TraceIdentifier { get; set; }

        /// <summary>
        /// Shared by every instance and write-only from outside. If it is never assigned, or there
        /// is no current HttpContext, TraceIdentifier is left null.
        /// </summary>
        public static IHttpContextAccessor HttpContextAccessor { private get; set; }

        public bool? DisplayToUser { get; set; }

        public bool? Continue { get; set; }

        public ApiError() { }

        /// <summary>
        /// Runs the main constructor first, which reads the accessor, and then overwrites
        /// TraceIdentifier with the given value, so an explicit identifier always wins.
        /// </summary>
        public ApiError(ErrorCode code, String message, String traceIdentifier)
            : this(code, message, false, null)
        {
            TraceIdentifier = traceIdentifier;
        }

        public ApiError(ErrorCode code, String message, bool displayToUser = false, bool? @continue = null)
        {
            // For example ErrorCode.InsufficientFunds becomes the string "InsufficientFunds".
            Code = code.ToString();
            // A null message throws ArgumentNullException before any other property is set.
            Message = message ?? throw new ArgumentNullException(nameof(message));
            DisplayToUser = displayToUser;
            Continue = @continue;
            TraceIdentifier = HttpContextAccessor?.HttpContext?.TraceIdentifier;
        }
    }
}
