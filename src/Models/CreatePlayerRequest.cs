/*
 * Request body for creating a player. All four fields carry Required, so model validation rejects
 * null or empty strings for any of them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
    public class CreatePlayerRequest
    {
        [Required]
        public String Login { get; set; }

        [Required]
        public String FirstName { get; set; }

        [Required]
        public String LastName { get; set; }

        [Required]
        public String Password { get; set; }
    }
}
