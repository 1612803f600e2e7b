/*
 * Asks for a number of copies to print in a modal dialog and hands it back in the public
 * sheetcount field. The caller reads that field after ShowDialog returns OK. The Cancel button
 * ends the dialog through its own DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlera.Common.SmartControl;

namespace Renlera.DEC.UI
{
	public class SelectCount : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Renlera.Common.SmartControl.scNumberTextBox textBoxCount;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Set by TryParse in btnOK_Click, so it is 0 after a failed parse; read it only after an
		/// OK result.
		/// </summary>
		public int sheetcount;
		public string _dectype;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectCount(string dectype)
		{
			_dectype = dectype;

			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			Init();
		} 

		public void Init()
		{
			// Only an exact match picks the declaration caption; any other value, null included,
			// gets the bonded-zone list caption.
			if(_dectype == "报关单")
				label2.Text="份报关单";
			else
				label2.Text="份保税区备案清单";
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxCount = new Renlera.Common.SmartControl.scNumberTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(40, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "要打印";
			// 
			// textBoxCount
			// 
			this.textBoxCount.AllowMinus = false;
			this.textBoxCount.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCount.Caption = "";
			this.textBoxCount.Comment = "";
			this.textBoxCount.DecLength = 100;
			this.textBoxCount.EnterChangeFocus = true;
			this.textBoxCount.ErrorBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.textBoxCount.FocusedBackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(190)), ((System.Byte)(210)));
			this.textBoxCount.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.textBoxCount.IntLength = 100;
			this.textBoxCount.Location = new System.Drawing.Point(96, 21);
			this.textBoxCount.MaxLength = 100;
			this.textBoxCount.MaxLength2 = 100;
			this.textBoxCount.MinLength = 0;
			this.textBoxCount.Name = "textBoxCount";
			this.textBoxCount.Size = new System.Drawing.Size(136, 23);
			this.textBoxCount.State = Renlera.Common.SmartControl.ControlState.Default;
			this.textBoxCount.TabIndex = 1;
			this.textBoxCount.Text = "1";
			this.textBoxCount.UpDownChangeFocus = true;
			this.textBoxCount.WarningBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label2.Location = new System.Drawing.Point(240, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "份报关单";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(72, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			// 
			// SelectCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(368, 117);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxCount);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "输入要打印的份数";
			this.Load += new System.EventHandler(this.SelectCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A non-Default state means the number box has flagged its own input, so parsing is
			// skipped.
			if(textBoxCount.State != ControlState.Default)
			{
				MessageBox.Show("请输入数字形式");
				return;
			}

			// Negative input is kept out by AllowMinus being false. A decimal or a number beyond int
			// is refused here, and zero is caught below.
			if (!int.TryParse(textBoxCount.Text.Trim(), out sheetcount))
			{
				MessageBox.Show("请输入数字形式");
				return;
			}
			if (sheetcount < 1)
			{
				MessageBox.Show("打印份数要大于或等于1");
				return;
			}
			// Setting DialogResult makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void SelectCount_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
