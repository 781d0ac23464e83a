/*
 * Patch body for updating a game that is picked by Name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class GamePatch : IValidatableObject
    {
        public string Name { get; set; }
        public int BetSetDefinitionId { get; set; }
        public bool? Enabled { get; set; }
        public string Filters { get; set; }

        /// <summary>
        /// Only Name is checked: null or empty fails. An omitted BetSetDefinitionId binds as 0, and
        /// Enabled and Filters bind as null.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (string.IsNullOrEmpty(Name))
                yield return new ValidationResult($"The `Name` is required.", new[] { nameof(Name) });
        }
    }
}
