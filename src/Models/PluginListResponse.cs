/*
 * Response wrapping a sequence of Plugin entries given to the constructor.
 */
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class PluginListResponse
    {
        public IEnumerable<Plugin> Plugins { get; set; }

        public PluginListResponse(IEnumerable<Plugin> plugins)
        {
            Plugins = plugins;
        }
    }
}
