/*
 * Single-id body used as both request and response; Required cannot flag a missing int.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
	public class IdRequestResponse
	{
		[Required]
		public int Id { get; set; }
	}
}
