/*
 * Transaction history response: one entry per transaction, with round amounts and a display string
 * for bonus wins.
 */
using System;
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class GetPlayerTransactionHistoryResponse
    {
        public class Transaction
        {
            public DateTime Timestamp { get; set; }
            public TransactionType Type { get; set; }
            public string GameName { get; set; }
            public Guid Sid { get; set; }
            public int RoundNumber { get; set; }
            public decimal? Bet { get; set; }
            public decimal? BaseWin { get; set; }
            public decimal? BonusWinAmount { get; set; }
            /// <summary>
            /// The jackpot part is added only when JackpotWin &gt; 0; a null JackpotWin compares
            /// false. For example, BonusWinAmount 12.5 and JackpotWin 100 give "12.50 + Jackpot
            /// 100.00". Commas are turned into dots so that cultures with a comma decimal separator
            /// still print a dot. A null BonusWinAmount formats as an empty string.
            /// </summary>
            public string BonusWin => (JackpotWin > 0 ? $"{BonusWinAmount:F2} + Jackpot {JackpotWin:F2}" : $"{BonusWinAmount:F2}").Replace(',', '.');
            public decimal? JackpotWin { get; set; }
            public decimal? Amount { get; set; }
            public decimal? FinalCredit { get; set; }
            public string RoundResult { get; set; }
        }

        public List<Transaction> Transactions { get; set; }
    }
}
