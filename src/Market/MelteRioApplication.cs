/*
 * Describes one catalogue entry as read by XmlSerializer from a list, plus the static locations of
 * the catalogue.
 */
using System;
using System.Configuration;
using System.IO;

namespace MelteRio.Market
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Name) + ", nq}")]
    public class MelteRioApplication
    {
        /// <summary>
        /// Per-user cache path, overwritten by both MelteRioAppsForm and
        /// UpdateChecker.GetNewVersion.
        /// </summary>
        public static string FilePath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MelteRio", "FSIapps.xml");
        /// <summary>
        /// The catalogue's address: the host program's appSettings key MelteRioAppsUrl, else the
        /// products' own site.
        /// </summary>
        public static string CatalogUrl { get; } = ConfigurationManager.AppSettings["MelteRioAppsUrl"] ?? "https://downloads.example/download/FSIapps.xml";

        public string Name { get; set; }
        public string Info { get; set; }
        public string Link { get; set; }
        public string Site { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// Kept as a string and parsed only in UpdateChecker.IsNewVersion, so a malformed value
        /// fails at comparison time.
        /// </summary>
        public string Version { get; set; }
        public Payment Payment { get; set; }

        /// <summary>
        /// May be null; AppRowControl checks for it before reading the entries.
        /// </summary>
        public MelteRioApplicationHistory[] History { get; set; }
    }

    public class MelteRioApplicationHistory
    {
        public string Version { get; set; }
        public string[] Info { get; set; }
    }
}
