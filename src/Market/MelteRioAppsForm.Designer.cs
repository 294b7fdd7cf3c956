namespace MelteRio.Market
{
    partial class MelteRioAppsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelteRioAppsForm));
            this.lbNoConnect = new System.Windows.Forms.Label();
            this.pnApps = new System.Windows.Forms.Panel();
            this.pnNoConnect = new System.Windows.Forms.TableLayoutPanel();
            this.btUpdate = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnNoConnect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNoConnect
            // 
            this.lbNoConnect.AutoSize = true;
            this.lbNoConnect.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbNoConnect.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbNoConnect.Location = new System.Drawing.Point(10, 10);
            this.lbNoConnect.Margin = new System.Windows.Forms.Padding(10);
            this.lbNoConnect.Name = "lbNoConnect";
            this.lbNoConnect.Size = new System.Drawing.Size(448, 38);
            this.lbNoConnect.TabIndex = 0;
            this.lbNoConnect.Text = "Не удалось установить соединение.\r\nПроверьте подключение к интернету и повторите попытку";
            // 
            // pnApps
            // 
            this.pnApps.AutoSize = true;
            this.pnApps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnApps.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnApps.Location = new System.Drawing.Point(0, 58);
            this.pnApps.Name = "pnApps";
            this.pnApps.Size = new System.Drawing.Size(884, 0);
            this.pnApps.TabIndex = 1;
            // 
            // pnNoConnect
            // 
            this.pnNoConnect.AutoSize = true;
            this.pnNoConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnNoConnect.ColumnCount = 2;
            this.pnNoConnect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnNoConnect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnNoConnect.Controls.Add(this.btUpdate, 1, 0);
            this.pnNoConnect.Controls.Add(this.lbNoConnect, 0, 0);
            this.pnNoConnect.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnNoConnect.Location = new System.Drawing.Point(0, 0);
            this.pnNoConnect.Margin = new System.Windows.Forms.Padding(0);
            this.pnNoConnect.Name = "pnNoConnect";
            this.pnNoConnect.RowCount = 1;
            this.pnNoConnect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnNoConnect.Size = new System.Drawing.Size(884, 58);
            this.pnNoConnect.TabIndex = 3;
            // 
            // btUpdate
            // 
            this.btUpdate.FlatAppearance.BorderSize = 0;
            this.btUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUpdate.Image = global::MelteRio.Properties.Resources.Update;
            this.btUpdate.Location = new System.Drawing.Point(858, 4);
            this.btUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(22, 22);
            this.btUpdate.TabIndex = 1;
            this.toolTip.SetToolTip(this.btUpdate, "Обновить");
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // MelteRioAppsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(884, 462);
            this.Controls.Add(this.pnApps);
            this.Controls.Add(this.pnNoConnect);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "MelteRioAppsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Все продукты";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnNoConnect.ResumeLayout(false);
            this.pnNoConnect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Label lbNoConnect;
        private System.Windows.Forms.Panel pnApps;
        private System.Windows.Forms.TableLayoutPanel pnNoConnect;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
