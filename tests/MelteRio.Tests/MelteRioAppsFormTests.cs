/*
 * Shows a real MelteRioAppsForm and reads its AppRowControl rows back by control name. Online
 * tests first Serve the catalogue. Offline tests either never Serve, so nothing is listening, or
 * write the cache file themselves. xUnit builds a fresh instance for each test. The constructor
 * makes the server, which deletes the cache, and hooks Application.Idle. Dispose unhooks it,
 * disposes the forms and then the server, which deletes the cache again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using MelteRio.Market;
using MelteRio.UI;
using Xunit;

namespace MelteRio.Tests
{
    public class MelteRioAppsFormTests : IDisposable
    {
        /// <summary>
        /// The owner row's own back colour, which it returns to when another row is hovered.
        /// </summary>
        private static readonly Color OwnerColor = Color.FromArgb(213, 235, 255);

        private readonly CatalogServer server = new CatalogServer();
        private readonly List<string> errors = new List<string>();
        private readonly List<Form> forms = new List<Form>();

        /// <summary>
        /// An error dialog would wait for a click: it is closed and its message kept instead.
        /// </summary>
        public MelteRioAppsFormTests() {
            // Idle is raised from the error dialog's modal loop, so CloseErrors can read the
            // dialog and close it, and opening the form does not hang.
            Application.Idle += this.CloseErrors;
        }

        private void CloseErrors(object sender, EventArgs e) {
            // ToList copies the open forms first, because closing one changes
            // Application.OpenForms during the loop.
            foreach (var form in Application.OpenForms.OfType<SimpleMessageForm>().ToList()) {
                this.errors.Add(form.Controls.Find("lbMessage", true).Single().Text);
                form.Close();
            }
        }

        private MelteRioAppsForm Open(string ownerVersion = "1.0.0.0") {
            var form = new MelteRioAppsForm(Catalog.Owner, Version.Parse(ownerVersion));
            this.forms.Add(form);
            form.Show();
            // DoEvents runs the messages queued by Show before the test reads the rows.
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Rows are ordered by Top, the order they appear on screen, not by their order in
        /// Controls.
        /// </summary>
        private static List<AppRowControl> Rows(Form form) =>
            Find<Panel>(form, "pnApps").Controls.Cast<AppRowControl>().OrderBy(row => row.Top).ToList();

        private static void Hover(Control row) {
            ControlHandlers.Raise(row, "OnMouseEnter", EventArgs.Empty);
        }

        private static void Refresh(Form form) {
            ControlHandlers.Raise(Find<Button>(form, "btUpdate"), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void OnlineTheOwnerComesFirstWithItsNewVersionAndTheOthersFollow() {
            this.server.Serve(Catalog.Apps());

            var rows = Rows(this.Open());

            // The owner comes first even though the catalogue lists it second; the others keep the
            // catalogue's order.
            Assert.Equal(new[] { Catalog.Owner, "Chert", "Raskroy" }, rows.Select(row => Find<Label>(row, "lbName").Text));
            Assert.False(Find<TableLayoutPanel>(rows[0].FindForm(), "pnNoConnect").Visible);

            var owner = rows[0];
            Assert.True(owner.IsOwner);
            Assert.Equal(OwnerColor, owner.BackColor);
            Assert.Equal("Новая версия 2.0.0.0", Find<Label>(owner, "lbVersion").Text);
            Assert.True(Find<Button>(owner, "btLoad").Visible);
            Assert.Equal("1.5.0.0\n-Экспорт в PDF\n2.0.0.0\n-Новый расчёт\n-Быстрее\n", Find<Label>(owner, "lbHistory").Text);
            Assert.True(Find<Label>(owner, "lbHistory").Visible);

            Assert.Equal("Версия 3.1.0.0", Find<Label>(rows[1], "lbVersion").Text);
            Assert.True(Find<Button>(rows[1], "btLoad").Visible);
            // Only Raskroy, the one Free app, shows the free badge.
            Assert.Equal(new[] { false, false, true }, rows.Select(row => Find<PictureBox>(row, "pbFree").Visible));
            // The icon is decoded from Base64 at its original 48×40 size.
            Assert.Equal(new Size(48, 40), Find<PictureBox>(rows[2], "pbIcon").Image.Size);
            Assert.Empty(this.errors);
        }

        [Fact]
        public void AnOwnerUpToDateIsMarkedInstalledWithoutDownload() {
            this.server.Serve(Catalog.Apps());

            var owner = Rows(this.Open("2.0.0.0"))[0];

            // When the installed version equals the catalogue's version, the row says it is
            // already installed and shows no download button and no history.
            Assert.Equal("Версия 2.0.0.0 (уже установлено)", Find<Label>(owner, "lbVersion").Text);
            Assert.False(Find<Button>(owner, "btLoad").Visible);
            Assert.False(Find<Label>(owner, "lbHistory").Visible);
        }

        [Fact]
        public void HoveringARowColoursItAndTheOthersBack() {
            this.server.Serve(Catalog.Apps());
            var rows = Rows(this.Open());

            Hover(rows[0]);
            Assert.Equal(new[] { Color.AliceBlue, Color.White, Color.White }, rows.Select(row => row.BackColor));

            Hover(rows[2]);
            // The hovered row turns AliceBlue and every other row goes back to its own colour: the
            // owner to OwnerColor, the rest to White.
            Assert.Equal(new[] { OwnerColor, Color.White, Color.AliceBlue }, rows.Select(row => row.BackColor));
        }

        [Fact]
        public void OfflineTheCachedCatalogueIsShownAsPossiblyOutdated() {
            // Writes the cache with the same XmlSerializer setup as the server. With no Serve call
            // the request fails, and the form falls back to this file.
            Directory.CreateDirectory(Path.GetDirectoryName(MelteRioApplication.FilePath));
            using (var writer = new StreamWriter(MelteRioApplication.FilePath))
                new XmlSerializer(typeof(List<MelteRioApplication>)).Serialize(writer, Catalog.Apps());

            var form = this.Open();

            Assert.Equal(3, Rows(form).Count);
            Assert.True(Find<TableLayoutPanel>(form, "pnNoConnect").Visible);
            // With a cache file present, the message warns that the data may be out of date
            // instead of asking the user to check the connection.
            Assert.Equal("Не удалось установить соединение.\nДанные могли устареть", Find<Label>(form, "lbNoConnect").Text);
        }

        [Fact]
        public void OfflineAnUnreadableCacheIsReportedAndRefreshStaysOffered() {
            Directory.CreateDirectory(Path.GetDirectoryName(MelteRioApplication.FilePath));
            // Truncated XML makes deserialization fail. The error dialog, which CloseErrors
            // catches, must show text that names InvalidOperationException. No rows appear and the
            // no-connection panel stays visible.
            File.WriteAllText(MelteRioApplication.FilePath, "<ArrayOfMelteRioApplication>");

            var form = this.Open();

            Assert.Contains("InvalidOperationException", Assert.Single(this.errors));
            Assert.Empty(Rows(form));
            Assert.True(Find<TableLayoutPanel>(form, "pnNoConnect").Visible);
        }

        [Fact]
        public void OfflineWithoutCacheAsksToCheckTheConnectionAndRefreshLoadsOnce() {
            var form = this.Open();

            Assert.Empty(Rows(form));
            Assert.Equal("Не удалось установить соединение.\nПроверьте подключение к интернету и повторите попытку", Find<Label>(form, "lbNoConnect").Text);

            this.server.Serve(Catalog.Apps());
            Refresh(form);
            Refresh(form);

            // The first Open ran before the listener started, so it was not counted. Two refreshes
            // give exactly two requests: one load per click.
            Assert.Equal(2, this.server.Requests);
            Assert.Equal(3, Rows(form).Count);
            Assert.False(Find<TableLayoutPanel>(form, "pnNoConnect").Visible);
        }

        public void Dispose() {
            // Idle is unhooked first so it no longer fires for forms being disposed; the server
            // goes last, so the cache is removed only after the forms are gone.
            Application.Idle -= this.CloseErrors;
            foreach (var form in this.forms)
                form.Dispose();
            this.server.Dispose();
        }
    }
}
