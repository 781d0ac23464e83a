/*
 * Update request plus the old password; it inherits UpdateUserRequest's non-empty field checks,
 * and PasswordOld itself is not checked.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class ChangePasswordRequest : UpdateUserRequest
    {
        public string PasswordOld { get; set; }
    }
}
