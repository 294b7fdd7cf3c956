/*
 * A message dialog that shows text in a read-only rich text box next to an icon from imageres.dll,
 * with an OK button. Enter closes it with OK, and Escape closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelteRio.UI
{
	public class SimpleMessageForm : Form
	{
		private IContainer components;
		private PictureBox pbIcon;
		private FlowLayoutPanel pnOkCancel;
		private Button btOk;
		private RichTextBox lbMessage;
		private Label lbLeftEmpty;
		private ToolTip ttip;
		private Panel pnMain;

		[DllImport("Kernel32.dll")]
		public static extern IntPtr LoadLibrary(string libName);

		[DllImport("User32.dll")]
		public static extern IntPtr LoadIcon(IntPtr libHandle, int lpIconName);

		public SimpleMessageForm(string message, MessageBoxIcon icon = MessageBoxIcon.Information)
		{
			InitializeComponent();
      Text = Application.ProductName;
			LoadImage(icon);
			lbMessage.Text = message;
			// The dialog takes the icon of an open form named "ParentForm". If no such form is
			// open, the designer icon stays.
			foreach (Form f in Application.OpenForms)
			{
				if (f.Name == "ParentForm")
				{
					Icon = f.Icon;
				}
			}

			btOk.Visible = true;
		}

		private void LoadImage(MessageBoxIcon icon)
		{
			var imageResHandle = LoadLibrary("imageres.dll");
			IntPtr ic;
			// Hand and Exclamation each get their own resource id; every other MessageBoxIcon
			// value, Information included, uses the default id.
			switch (icon)
			{
				case MessageBoxIcon.Hand:
					ic = LoadIcon(imageResHandle, 98);
					break;
				case MessageBoxIcon.Exclamation:
					ic = LoadIcon(imageResHandle, 84);
					break;
				default:
					ic = LoadIcon(imageResHandle, 81);
					break;
			}
			pbIcon.Image = Icon.FromHandle(ic).ToBitmap();
		}

		/// <summary>
		/// This handler also fires for keys aimed at child controls, because KeyPreview is set in
		/// InitializeComponent.
		/// </summary>
		private void SimpleMessageForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}

			if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleMessageForm));
			this.pnOkCancel = new System.Windows.Forms.FlowLayoutPanel();
			this.btOk = new System.Windows.Forms.Button();
			this.lbMessage = new System.Windows.Forms.RichTextBox();
			this.lbLeftEmpty = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.ttip = new System.Windows.Forms.ToolTip(this.components);
			this.pnMain = new System.Windows.Forms.Panel();
			this.pnOkCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.pnMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnOkCancel
			// 
			this.pnOkCancel.AutoSize = true;
			this.pnOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnOkCancel.BackColor = System.Drawing.SystemColors.Control;
			this.pnOkCancel.Controls.Add(this.btOk);
			this.pnOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnOkCancel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnOkCancel.Location = new System.Drawing.Point(0, 410);
			this.pnOkCancel.Margin = new System.Windows.Forms.Padding(0);
			this.pnOkCancel.Name = "pnOkCancel";
			this.pnOkCancel.Padding = new System.Windows.Forms.Padding(5, 10, 5, 10);
			this.pnOkCancel.Size = new System.Drawing.Size(784, 51);
			this.pnOkCancel.TabIndex = 7;
			// 
			// btOk
			// 
			this.btOk.AutoSize = true;
			this.btOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
			this.btOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
			this.btOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(240)))), ((int)(((byte)(190)))));
			this.btOk.Location = new System.Drawing.Point(690, 13);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(81, 25);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "        OK        ";
			this.btOk.UseVisualStyleBackColor = true;
			// 
			// lbMessage
			// 
			this.lbMessage.AutoSize = true;
			this.lbMessage.BackColor = System.Drawing.Color.White;
			this.lbMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbMessage.Location = new System.Drawing.Point(0, 0);
			this.lbMessage.Margin = new System.Windows.Forms.Padding(0);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.ReadOnly = true;
			this.lbMessage.Size = new System.Drawing.Size(721, 410);
			this.lbMessage.TabIndex = 8;
			this.lbMessage.Text = "";
			// 
			// lbLeftEmpty
			// 
			this.lbLeftEmpty.AutoSize = true;
			this.lbLeftEmpty.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbLeftEmpty.Location = new System.Drawing.Point(0, 0);
			this.lbLeftEmpty.Name = "lbLeftEmpty";
			this.lbLeftEmpty.Size = new System.Drawing.Size(13, 15);
			this.lbLeftEmpty.TabIndex = 9;
			this.lbLeftEmpty.Text = "  ";
			// 
			// pbIcon
			// 
			this.pbIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
			this.pbIcon.Location = new System.Drawing.Point(13, 0);
			this.pbIcon.Margin = new System.Windows.Forms.Padding(4);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(50, 410);
			this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbIcon.TabIndex = 0;
			this.pbIcon.TabStop = false;
			// 
			// pnMain
			// 
			this.pnMain.Controls.Add(this.lbMessage);
			this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnMain.Location = new System.Drawing.Point(63, 0);
			this.pnMain.Name = "pnMain";
			this.pnMain.Size = new System.Drawing.Size(721, 410);
			this.pnMain.TabIndex = 12;
			// 
			// SimpleMessageForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.pnMain);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.lbLeftEmpty);
			this.Controls.Add(this.pnOkCancel);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(300, 150);
			this.Name = "SimpleMessageForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StatUs";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SimpleMessageForm_KeyDown);
			this.pnOkCancel.ResumeLayout(false);
			this.pnOkCancel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.pnMain.ResumeLayout(false);
			this.pnMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
