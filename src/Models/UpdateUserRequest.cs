/*
 * Partial update of an admin user, identified by Id. A null field means the caller gave no value,
 * while the empty string is rejected. IsBlocked and Role are nullable for the same reason, and
 * DisableTwoFa is a plain bool that defaults to false.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class UpdateUserRequest : IValidatableObject
    {
        public int Id { get; set; }
        public string Password { get; set; }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool? IsBlocked { get; set; }
        public AccessRole? Role { get; set; }
        public bool DisableTwoFa { get; set; }

        /// <summary>
        /// Each check fires only for a non-null empty string. For example Login "" fails, while
        /// Login null and Login " " pass. Id, IsBlocked, Role and DisableTwoFa are not checked, and
        /// several failures are all returned together.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (Login != null && Login.Length == 0)
                yield return new ValidationResult($"Login length must be greater than zero.", new[] { nameof(Login) });
            if (FirstName != null && FirstName.Length == 0)
                yield return new ValidationResult($"First name length must be greater than zero.", new[] { nameof(FirstName) });
            if (LastName != null && LastName.Length == 0)
                yield return new ValidationResult($"Last name length must be greater than zero.", new[] { nameof(LastName) });
            if (Password != null && Password.Length == 0)
                yield return new ValidationResult($"Password length must be greater than zero.", new[] { nameof(Password) });
        }
    }
}
