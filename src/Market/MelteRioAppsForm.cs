/*
 * Downloads the catalogue into the cache file and builds one AppRowControl per entry, with the
 * owner's row first. If the download throws WebException, it falls back to the cached copy and
 * shows a notice with a retry button. The row under the mouse is highlighted, and the retry button
 * repeats the whole load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Xml.Serialization;
using MelteRio.UI;

namespace MelteRio.Market
{
    public partial class MelteRioAppsForm : Form
    {
        /// <summary>
        /// Owner name and version pick the owner row and feed each row's version comparison.
        /// </summary>
        private readonly string ownerProductName;
        private readonly Version ownerVersion;
        /// <summary>
        /// The form and UpdateChecker overwrite and read one shared cached file.
        /// </summary>
        private readonly string filePath = MelteRioApplication.FilePath;

        /// <summary>
        /// Replaced on each successful read of the cache file.
        /// </summary>
        private List<MelteRioApplication> apps;

        /// <summary>
        /// Loading runs synchronously, so the constructor waits for the download to finish or fail.
        /// </summary>
        public MelteRioAppsForm(string ownerProductName, Version ownerVersion) {
            this.InitializeComponent();

            this.ownerProductName = ownerProductName;
            this.ownerVersion = ownerVersion;

            this.LoadApps();
        }

        private void LoadApps() {
            try {
                // WriteAllBytes does not create folders, so the folder must exist first. The cached
                // file is written only once the download has succeeded.
                var catalogDir = new DirectoryInfo(Path.GetDirectoryName(this.filePath));
                if (!catalogDir.Exists) catalogDir.Create();
                // DownloadData finishes before WriteAllBytes opens the file. A failed download
                // therefore leaves the previous cache intact for the fallback below.
                using (var wc = new WebClient()) File.WriteAllBytes(this.filePath, wc.DownloadData(MelteRioApplication.CatalogUrl));
                if (File.Exists(this.filePath)) {
                    LoadAppsFromFile();
                    // Other exceptions, such as an XML read failure, are reported below and leave
                    // the panel's visibility as it was.
                    this.pnNoConnect.Visible = false;
                }
            }
            catch (WebException) {
                // An unreadable cached file is reported as other errors are, and the retry button stays.
                try {
                    if (File.Exists(this.filePath)) {
                        LoadAppsFromFile();
                        // With a cached copy the notice warns that the data may be out of date;
                        // without one it asks the user to check the connection and retry.
                        this.lbNoConnect.Text = "Не удалось установить соединение.\nДанные могли устареть";
                    }
                    else
                        this.lbNoConnect.Text = "Не удалось установить соединение.\nПроверьте подключение к интернету и повторите попытку";
                    this.pnNoConnect.Visible = true;
                }
                catch (Exception ex) { MessageService.Error(ex, true); }
            }
            catch (Exception ex) { MessageService.Error(ex, true); }
        }

        private void LoadAppsFromFile() {
            var serializer = new XmlSerializer(typeof(List<MelteRioApplication>));
            using (TextReader reader = new StreamReader(this.filePath))
                this.apps = (List<MelteRioApplication>)serializer.Deserialize(reader);
            // Rows are rebuilt on every load, so a retry does not duplicate them. The old rows are
            // disposed, as removing them does not release their handles and images.
            var oldRows = this.pnApps.Controls.Cast<Control>().ToList();
            this.pnApps.Controls.Clear();
            foreach (var oldRow in oldRows)
                oldRow.Dispose();

            // The owner row is added first and the loop stops at the first match. The second loop
            // skips every entry with the owner's name, so duplicates of it never show.
            foreach (var app in this.apps)
                if (app.Name == this.ownerProductName) {
                    var row = new AppRowControl(app, this.ownerProductName, this.ownerVersion) { Dock = DockStyle.Top, AutoSize = true };
                    this.pnApps.Controls.Add(row);
                    // Top-docked controls dock in reverse z-order, so bringing each new row to the
                    // front places it below the earlier rows and keeps insertion order top to
                    // bottom.
                    row.BringToFront();
                    row.EnterMouse += (s, e) => { this.ChangeSelection(s, e); };
                    break;
                }

            foreach (var app in this.apps)
                if (app.Name != this.ownerProductName) {
                    var row = new AppRowControl(app, this.ownerProductName, this.ownerVersion) { Dock = DockStyle.Top, AutoSize = true };
                    this.pnApps.Controls.Add(row);
                    row.BringToFront();
                    row.EnterMouse += (s, e) => { this.ChangeSelection(s, e); };
                }
        }

        /// <summary>
        /// The row under the mouse gets AliceBlue, and every other row returns to the owner blue or
        /// to white.
        /// </summary>
        private void ChangeSelection(object sender, EventArgs e) {
            foreach (Control control in this.pnApps.Controls) {
                var appRow = control as AppRowControl;
                if (appRow != null) {
                    if (sender.Equals(control))
                        control.BackColor = System.Drawing.Color.AliceBlue;
                    else if (appRow.IsOwner)
                        control.BackColor = System.Drawing.Color.FromArgb(213, 235, 255);
                    else
                        control.BackColor = System.Drawing.Color.White;
                }
            }
        }

        private void pnNoConnect_Resize(object sender, EventArgs e) {
            try {
                // The label and button are centered horizontally with a 5-pixel gap around the
                // vertical middle. For example, a 448-wide label in an 884-wide panel sits at x =
                // 218. Layout errors are swallowed.
                this.lbNoConnect.Location = new Point((this.pnNoConnect.Width - this.lbNoConnect.Width) / 2, (this.pnNoConnect.Height - this.lbNoConnect.Height) / 2 - this.lbNoConnect.Height - 5);
                this.btUpdate.Location = new Point((this.pnNoConnect.Width - this.btUpdate.Width) / 2, (this.pnNoConnect.Height - this.btUpdate.Height) / 2 + 5);
            }
            catch { }
        }

        private void btUpdate_Click(object sender, EventArgs e) {
            // Retry repeats the full download and rebuild; LoadAppsFromFile clears the old rows
            // first.
            this.LoadApps();
        }
    }
}
