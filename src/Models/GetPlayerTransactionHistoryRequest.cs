/*
 * Paging and filter options for a player's transaction history.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class GetPlayerTransactionHistoryRequest: IValidatableObject
    {
        public int? Limit { get; set; }
        public int? Offset { get; set; }
        public bool? CurrentSessionOnly { get; set; }

        [Required]
        public TransactionType Types { get; set; } = TransactionType.All;
        public bool? IncludeRoundResults { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // A comparison with a null int? is false, so omitted Limit or Offset pass. For example
            // Limit 0 fails, and Offset -1 fails.
            if (Limit < 1)
                yield return new ValidationResult($"Limit must be greater than zero.", new[] { nameof(Limit) });
            if (Offset < 0)
                yield return new ValidationResult($"Offset must be non-negative.", new[] { nameof(Offset) });
            // Types must be a subset of All. Any bit outside All survives in Types but not in the
            // AND result, so the two differ and the request is rejected.
            if ((Types & TransactionType.All) != Types)
                yield return new ValidationResult($"Invalid Types selected.", new[] { nameof(Types) });
        }
    }
}
