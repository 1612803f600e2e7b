using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlera.DEC.UI
{
	/// <summary>
	/// 打印进度提示: a modeless form with one line of text.
	/// </summary>
	public class PrintMsgDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMsg;

		public PrintMsgDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the text at once: it is called between print jobs, with no message loop running.
		/// </summary>
		public void SetMsg(string msg)
		{
			labelMsg.Text = msg;
			labelMsg.Refresh();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.labelMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelMsg
			// 
			this.labelMsg.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.labelMsg.Location = new System.Drawing.Point(16, 24);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(336, 24);
			this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PrintMsgDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(368, 72);
			this.ControlBox = false;
			this.Controls.Add(this.labelMsg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PrintMsgDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "打印";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
