namespace MelteRio.Market
{
    partial class AppRowControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppRowControl));
            this.pnMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnLogo = new System.Windows.Forms.Panel();
            this.pbFree = new System.Windows.Forms.PictureBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.btLoad = new System.Windows.Forms.Button();
            this.pnTitle = new System.Windows.Forms.FlowLayoutPanel();
            this.lbName = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.btHistory = new MelteRio.Controls.FButton.FButton();
            this.lbHistory = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnMain.SuspendLayout();
            this.pnLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMain
            // 
            this.pnMain.AutoSize = true;
            this.pnMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnMain.ColumnCount = 3;
            this.pnMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnMain.Controls.Add(this.pnLogo, 0, 0);
            this.pnMain.Controls.Add(this.btLoad, 2, 0);
            this.pnMain.Controls.Add(this.pnTitle, 1, 0);
            this.pnMain.Controls.Add(this.btHistory, 0, 1);
            this.pnMain.Controls.Add(this.lbHistory, 0, 2);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnMain.Location = new System.Drawing.Point(5, 5);
            this.pnMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnMain.Name = "pnMain";
            this.pnMain.RowCount = 3;
            this.pnMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnMain.Size = new System.Drawing.Size(634, 153);
            this.pnMain.TabIndex = 2;
            this.pnMain.MouseEnter += new System.EventHandler(this.AllControls_MouseEnter);
            // 
            // pnLogo
            // 
            this.pnLogo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnLogo.Controls.Add(this.pbFree);
            this.pnLogo.Controls.Add(this.pbIcon);
            this.pnLogo.Location = new System.Drawing.Point(3, 3);
            this.pnLogo.Name = "pnLogo";
            this.pnLogo.Size = new System.Drawing.Size(70, 90);
            this.pnLogo.TabIndex = 5;
            // 
            // pbFree
            // 
            this.pbFree.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbFree.Image = global::MelteRio.Properties.Resources.Free;
            this.pbFree.Location = new System.Drawing.Point(0, 70);
            this.pbFree.Name = "pbFree";
            this.pbFree.Size = new System.Drawing.Size(70, 20);
            this.pbFree.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFree.TabIndex = 4;
            this.pbFree.TabStop = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new System.Drawing.Point(0, 0);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(70, 64);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            // 
            // btLoad
            // 
            this.btLoad.AutoSize = true;
            this.btLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btLoad.FlatAppearance.BorderSize = 0;
            this.btLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLoad.Image = global::MelteRio.Properties.Resources.Download16;
            this.btLoad.Location = new System.Drawing.Point(609, 4);
            this.btLoad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(22, 22);
            this.btLoad.TabIndex = 1;
            this.toolTip.SetToolTip(this.btLoad, "Download");
            this.btLoad.UseVisualStyleBackColor = true;
            // 
            // pnTitle
            // 
            this.pnTitle.AutoSize = true;
            this.pnTitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnTitle.Controls.Add(this.lbName);
            this.pnTitle.Controls.Add(this.lbInfo);
            this.pnTitle.Controls.Add(this.lbVersion);
            this.pnTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnTitle.Location = new System.Drawing.Point(82, 7);
            this.pnTitle.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.pnTitle.Name = "pnTitle";
            this.pnTitle.Size = new System.Drawing.Size(518, 96);
            this.pnTitle.TabIndex = 0;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.pnTitle.SetFlowBreak(this.lbName, true);
            this.lbName.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbName.Location = new System.Drawing.Point(0, 0);
            this.lbName.Margin = new System.Windows.Forms.Padding(0);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(101, 37);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "StatUs";
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.pnTitle.SetFlowBreak(this.lbInfo, true);
            this.lbInfo.Location = new System.Drawing.Point(3, 41);
            this.lbInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(467, 34);
            this.lbInfo.TabIndex = 2;
            this.lbInfo.Text = "Программа для прочностного расчета и оптимизации расхода материалов навесных фасадных систем";
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.pnTitle.SetFlowBreak(this.lbVersion, true);
            this.lbVersion.ForeColor = System.Drawing.Color.Gray;
            this.lbVersion.Location = new System.Drawing.Point(3, 79);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(91, 17);
            this.lbVersion.TabIndex = 3;
            this.lbVersion.Text = "Версия 1.0.0.0";
            // 
            // btHistory
            // 
            this.btHistory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btHistory.Checked = false;
            this.pnMain.SetColumnSpan(this.btHistory, 3);
            this.btHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.btHistory.ForeColor = System.Drawing.Color.DimGray;
            this.btHistory.Image = null;
            this.btHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btHistory.IsProgressive = false;
            this.btHistory.Location = new System.Drawing.Point(3, 113);
            this.btHistory.Name = "btHistory";
            this.btHistory.OpeningControls = null;
            this.btHistory.OpenOnClick = true;
            this.btHistory.Size = new System.Drawing.Size(628, 20);
            this.btHistory.TabIndex = 6;
            this.btHistory.Text = "History of changes";
            this.btHistory.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btHistory.Visible = false;
            // 
            // lbHistory
            // 
            this.lbHistory.AutoSize = true;
            this.pnMain.SetColumnSpan(this.lbHistory, 3);
            this.lbHistory.ForeColor = System.Drawing.Color.DimGray;
            this.lbHistory.Location = new System.Drawing.Point(3, 136);
            this.lbHistory.Name = "lbHistory";
            this.lbHistory.Size = new System.Drawing.Size(0, 17);
            this.lbHistory.TabIndex = 7;
            this.lbHistory.Visible = false;
            // 
            // AppRowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AppRowControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(644, 214);
            this.MouseEnter += new System.EventHandler(this.AllControls_MouseEnter);
            this.Resize += new System.EventHandler(this.AppRow_Resize);
            this.pnMain.ResumeLayout(false);
            this.pnMain.PerformLayout();
            this.pnLogo.ResumeLayout(false);
            this.pnLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnTitle.ResumeLayout(false);
            this.pnTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel pnMain;
        private System.Windows.Forms.Button btLoad;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.FlowLayoutPanel pnTitle;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox pbFree;
        private System.Windows.Forms.Panel pnLogo;
        private MelteRio.Controls.FButton.FButton btHistory;
        private System.Windows.Forms.Label lbHistory;
    }
}
