/*
 * Plugin package entry holding two version strings, Version and VersionRunning.
 */
using System;

namespace BRIVATIA.Bend.Shared.Models
{
    public class Plugin
    {
        public string PackageName { get; set; }
        public string Version { get; set; }
        public string VersionRunning { get; set; }
    }
}
