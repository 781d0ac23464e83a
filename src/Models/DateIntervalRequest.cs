/*
 * Date range request holding its start and end as public fields, each marked Required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIVATIA.Bend.Shared.Models
{
	public class DateIntervalRequest
	{
		[Required]
		public DateTime DateFrom;
		[Required]
		public DateTime DateTo;
	}
}
