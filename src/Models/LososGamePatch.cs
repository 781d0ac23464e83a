/*
 * Patch body that sets Enabled for a Losos game picked by Name; a null or empty Name fails
 * validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class LososGamePatch : IValidatableObject
    {
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so an omitted value binds as null rather than false.
        /// </summary>
        public bool? Enabled { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (string.IsNullOrEmpty(Name))
                yield return new ValidationResult($"The `Name` is required.", new[] { nameof(Name) });
        }
    }
}
