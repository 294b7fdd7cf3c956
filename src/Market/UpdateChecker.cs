/*
 * GetNewVersion downloads the catalogue into the same cache file the form uses and looks up the
 * first entry named after the product. It returns that entry only if IsNewVersion says it is
 * newer, and null otherwise or on WebException; other exceptions propagate to the caller.
 * IsNewVersion compares Major, Minor, Build and Revision in order and stops at the first
 * difference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace MelteRio.Market
{
    public static class UpdateChecker
    {
        public static MelteRioApplication GetNewVersion(string productName, Version productVersion) {
            try {
                var catalogDir = new DirectoryInfo(Path.GetDirectoryName(MelteRioApplication.FilePath));
                if (!catalogDir.Exists) catalogDir.Create();
                using (var wc = new WebClient()) File.WriteAllBytes(MelteRioApplication.FilePath, wc.DownloadData(MelteRioApplication.CatalogUrl));
                if (File.Exists(MelteRioApplication.FilePath)) {
                    var serializer = new XmlSerializer(typeof(List<MelteRioApplication>));
                    using (TextReader reader = new StreamReader(MelteRioApplication.FilePath)) {
                        // The first entry with a matching name decides the result; the loop breaks
                        // even if later entries share that name.
                        foreach (var app in (List<MelteRioApplication>)serializer.Deserialize(reader))
                            if (app.Name == productName) {
                                if (IsNewVersion(app.Version, productVersion))
                                    return app;
                                else
                                    break;
                            }
                    }
                }

                return null;
            }
            catch (WebException) { return null; }
        }

        public static bool IsNewVersion(string newVersion, Version ownerVersion) {
            var proposedVersion = Version.Parse(newVersion);

            if (proposedVersion.Major > ownerVersion.Major)
                return true;
            if (proposedVersion.Major < ownerVersion.Major)
                return false;

            if (proposedVersion.Minor > ownerVersion.Minor)
                return true;
            if (proposedVersion.Minor < ownerVersion.Minor)
                return false;

            if (proposedVersion.Build > ownerVersion.Build)
                return true;
            if (proposedVersion.Build < ownerVersion.Build)
                return false;

            if (proposedVersion.Revision > ownerVersion.Revision)
                return true;
            if (proposedVersion.Revision < ownerVersion.Revision)
                return false;

            // Identical versions are not treated as new.
            return false;
        }
    }
}
