/*
 * Checks UpdateChecker's version comparison and its catalog lookup. The theory rows show that a
 * higher earlier part decides the comparison whatever the later parts hold, and that an equal
 * version is not new. The facts create a CatalogServer, optionally serve the Catalog apps, and
 * then query by name and installed version.
 */
using System;
using MelteRio.Market;
using Xunit;

namespace MelteRio.Tests
{
    public class UpdateCheckerTests
    {
        [Theory]
        [InlineData("2.0.0.0", "1.9.9.9", true)]
        [InlineData("1.3.0.0", "1.2.9.9", true)]
        [InlineData("1.2.4.0", "1.2.3.9", true)]
        [InlineData("1.2.3.5", "1.2.3.4", true)]
        [InlineData("1.2.3.4", "1.2.3.4", false)]
        [InlineData("1.2.3.3", "1.2.3.4", false)]
        [InlineData("1.2.2.9", "1.2.3.0", false)]
        [InlineData("1.1.9.9", "1.2.0.0", false)]
        [InlineData("0.9.9.9", "1.0.0.0", false)]
        public void IsNewVersionComparesPartByPart(string proposed, string owner, bool expected) {
            Assert.Equal(expected, UpdateChecker.IsNewVersion(proposed, Version.Parse(owner)));
        }

        [Fact]
        public void GetNewVersionReturnsTheOwnersEntryOnlyWhenItIsNewer() {
            using (var server = new CatalogServer()) {
                server.Serve(Catalog.Apps());

                var entry = UpdateChecker.GetNewVersion(Catalog.Owner, new Version(1, 0, 0, 0));
                Assert.Equal(Catalog.Owner, entry.Name);
                Assert.Equal("2.0.0.0", entry.Version);

                Assert.Null(UpdateChecker.GetNewVersion(Catalog.Owner, new Version(2, 0, 0, 0)));
                Assert.Null(UpdateChecker.GetNewVersion("Unknown", new Version(1, 0, 0, 0)));
            }
        }

        [Fact]
        public void GetNewVersionIsNullWhenNothingListens() {
            // Serve is never called, so the lookup must return null rather than throw.
            using (new CatalogServer())
                Assert.Null(UpdateChecker.GetNewVersion(Catalog.Owner, new Version(1, 0, 0, 0)));
        }
    }
}
