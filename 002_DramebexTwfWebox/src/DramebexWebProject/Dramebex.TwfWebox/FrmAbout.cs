/*
 * A fixed-size About dialog, centered on screen, with a label filling it and an OK button along
 * the bottom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 关于 TwfGridView 对话框
	/// </summary>
	public class FrmAbout : Form
	{
		public FrmAbout()
		{
			Label lblInfo = new Label();
			lblInfo.Text = "TwfGridView\r\n\r\nCopyright (C) TwfGridView 2014";
			lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			lblInfo.Dock = DockStyle.Fill;
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Dock = DockStyle.Bottom;
			this.Text = "关于 TwfGridView";
			this.ClientSize = new Size(300, 150);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.AcceptButton = btnOk;
			// The label is added before the button so WinForms, which docks from the back of the
			// z-order, gives the button its bottom strip first and the Fill label the rest.
			this.Controls.Add(lblInfo);
			this.Controls.Add(btnOk);
		}
	}
}
