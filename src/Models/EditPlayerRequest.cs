/*
 * Partial edit of a player, identified by Id. Any of FirstName, LastName or Password may be left
 * null to keep its current value. Validate returns every failing rule, so an invalid Id and an
 * empty edit produce two results together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class EditPlayerRequest : IValidatableObject
    {
        public int Id { get; set; }

        public String FirstName { get; set; }

        public String LastName { get; set; }

        public String Password { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Zero or negative Id fails, including when Id is omitted and defaults to 0.
            if (Id <= 0)
                yield return new ValidationResult($"Invalid Id.", new[] { nameof(Id) });
            // The chain is null only when all three fields are null, so at least one change must
            // be supplied; Password alone is enough.
            if ((FirstName ?? LastName ?? Password) == null)
                yield return new ValidationResult($"Nothing to change.");
        }
    }
}
