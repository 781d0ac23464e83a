/*
 * Response body carrying a list of filter names as strings.
 */
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared
{
    public class GetFiltersResponse
    {
        public List<string> Filters { get; set; }
    }
}
