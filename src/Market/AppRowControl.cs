/*
 * Shows one catalogue entry as a row with its name, description, icon, free badge and version. For
 * the owning product it compares the catalogue version with the installed one, then shows a
 * download button and the history of newer versions or marks the row as installed. The row keeps
 * its height at the inner panel plus 10 and raises EnterMouse when the pointer enters it, so the
 * form can highlight it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using MelteRio.UI;

namespace MelteRio.Market
{
    public partial class AppRowControl : UserControl
    {
        public AppRowControl() {
            this.InitializeComponent();

            // Ten pixels covers the 5-pixel Padding on the top and bottom.
            this.Height = this.pnMain.Height + 10;
            // btHistory receives a factory that yields lbHistory as the control it opens.
            this.btHistory.OpeningControls = () => new Control[] { this.lbHistory };
        }

        /// <summary>
        /// Any exception, such as a malformed version string failing in Version.Parse, is reported
        /// and leaves a partly filled row instead of breaking the whole list.
        /// </summary>
        public AppRowControl(MelteRioApplication app, string ownerProductName, Version ownerVersion) : this() {
            try {
                // Название и ссылка
                this.lbName.Text = app.Name;
                // Click handlers and tooltips are attached only when a site is given, so rows
                // without one stay inert.
                if (!string.IsNullOrEmpty(app.Site)) {
                    this.pbIcon.Click += (s, e) => this.GotoUrl(app.Site);
                    this.lbName.Click += (s, e) => this.GotoUrl(app.Site);
                    this.pbIcon.Cursor = Cursors.Hand;
                    this.lbName.Cursor = Cursors.Hand;
                    this.toolTip.SetToolTip(this.pbIcon, "Go to site " + app.Site);
                    this.toolTip.SetToolTip(this.lbName, "Go to site " + app.Site);
                }

                // Информация
                this.lbInfo.Text = app.Info;

                // Лого
                this.pbIcon.Image = app.Icon != null ? ImageMethods.Base64ToImage(app.Icon) : null;

                // Платность
                this.pbFree.Visible = app.Payment == Payment.Free;

                // Версия - готова/установлено/кликабельна
                this.IsOwner = app.Name == ownerProductName;
                // This blue matches the owner color that MelteRioAppsForm.ChangeSelection
                // restores.
                if (this.IsOwner) {
                    this.BackColor = System.Drawing.Color.FromArgb(213, 235, 255);
                    if (UpdateChecker.IsNewVersion(app.Version, ownerVersion)) {
                        this.lbVersion.Text = "Новая версия " + app.Version.ToString();
                        this.lbVersion.ForeColor = System.Drawing.Color.FromArgb(55, 160, 255);

                        this.btLoad.Visible = true;
                        this.btLoad.Click += (s, e) => this.GotoUrl(app.Link);

                        // История
                        bool hasHistory = false;
                        // Only history entries newer than the installed version are appended.
                        // Installed 1.2 with entry 1.3 holding ["a"] yields "1.3\n-a\n".
                        if (app.History != null)
                            for (int i = 0; i < app.History.Length; i++) {
                                if (UpdateChecker.IsNewVersion(app.History[i].Version, ownerVersion)) {
                                    this.lbHistory.Text += app.History[i].Version + "\n";
                                    foreach (var info in app.History[i].Info)
                                        this.lbHistory.Text += "-" + info + "\n";

                                    hasHistory = true;
                                }
                            }
                        // Both the button and the text stay hidden unless at least one newer entry
                        // was found.
                        this.btHistory.Visible = this.lbHistory.Visible = hasHistory;
                    }
                    else {
                        // Equal or older catalogue versions both count as already installed.
                        this.lbVersion.Text = "Версия " + app.Version.ToString() + " (уже установлено)";
                        this.btLoad.Visible = false;
                    }
                }
                else {
                    // Products other than the owner always offer a download.
                    this.lbVersion.Text = "Версия " + app.Version.ToString();
                    this.btLoad.Visible = true;
                    this.btLoad.Click += (s, e) => this.GotoUrl(app.Link);
                }
            }
            catch (Exception ex) { MessageService.Error(ex, true); }
        }

        public bool IsOwner { get; private set; }

        /// <summary>
        /// The empty default handler lets AllControls_MouseEnter invoke the event without checking
        /// for subscribers.
        /// </summary>
        public event EventHandler EnterMouse = (a, c) => { };

        private void GotoUrl(string url) {
            try {
                Uri uri;
                // Only absolute http or https addresses are opened; anything else, including null,
                // is silently ignored.
                if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    Process.Start(url);
            }
            catch (Exception ex) { MessageService.Error(ex, true); }
        }

        private void AppRow_Resize(object sender, EventArgs e) {
            // Setting Height raises Resize again, but the difference is then 10, so the handler
            // stops.
            if (this.Height - this.pnMain.Height != 10)
                this.Height = this.pnMain.Height + 10;
        }

        /// <summary>
        /// Both pnMain and the control itself route MouseEnter here.
        /// </summary>
        private void AllControls_MouseEnter(object sender, EventArgs e) {
            this.EnterMouse(this, e);
        }
    }
}
