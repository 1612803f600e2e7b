/*
 * Lets the user pick which sheets of one declaration to print and how. The constructor derives the
 * declaration type from the flags, fills the sheet list for that type, caps the page range by the
 * item count and lists the installed printers. btnOK_Click then copies every control into
 * rptParams and, if any sheet is ticked, asks for a copy count through SelectCount before closing
 * with OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Renlera.DEC.UI
{
	/// <summary>
	/// 打印报关单对话框: the sheets, printer, margins, pages and copies to print.
	/// </summary>
	public class DecReportDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.CheckedListBox checkedListSheets;
		private System.Windows.Forms.Label labelPrinter;
		private System.Windows.Forms.ComboBox comboPrinter;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.NumericUpDown numTop;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.NumericUpDown numLeft;
		private System.Windows.Forms.RadioButton radioAll;
		private System.Windows.Forms.RadioButton radioRange;
		private System.Windows.Forms.NumericUpDown numBegin;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.NumericUpDown numEnd;
		private System.Windows.Forms.CheckBox checkContentOnly;
		private System.Windows.Forms.CheckBox checkContainer;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The choice, complete only when the dialog closes with OK.
		/// </summary>
		public DecRpt.Params rptParams;

		/// <summary>
		/// decStatus, ediRemark and customsMaster are only shown in labelInfo, and containerCount
		/// only decides whether checkContainer is enabled.
		/// </summary>
		public DecReportDlg(string systemType, string ieFlag, string h883OrH2000, string decStatus, string sponsionRet,
			int itemCount, int containerCount, string ediRemark, string customsMaster)
		{
			InitializeComponent();

			// The checks run in this order, so systemType wins over sponsionRet: "1" with
			// sponsionRet "1" gives D, not E. Any ieFlag other than "I" gives B.
			if (systemType == "2")
				rptParams.decType = "C";     // 备案清单
			else if (systemType == "1")
				rptParams.decType = "D";     // 转关提前报关单
			else if (sponsionRet == "1")
				rptParams.decType = "E";     // 便捷通关担保放行
			else
				rptParams.decType = ieFlag == "I" ? "A" : "B";

			if (rptParams.decType == "C")
				checkedListSheets.Items.AddRange(DecRpt.PassedBillSheetName);
			else
			{
				// Every type but C gets sheets 0 to 3. D adds sheet 6, and E adds sheet 4 when
				// h883OrH2000 is "0" and sheet 5 for any other value, empty included.
				for (int i = 0; i < 4; i++)
					checkedListSheets.Items.Add(DecRpt.PassedSheetName[i]);
				if (rptParams.decType == "D")
					checkedListSheets.Items.Add(DecRpt.PassedSheetName[6]);
				else if (rptParams.decType == "E")
					checkedListSheets.Items.Add(DecRpt.PassedSheetName[h883OrH2000 == "0" ? 4 : 5]);
			}

			// Truncating division rounds the page count up, and with ItemPerPage above 1 an
			// itemCount of 0 still gives one page, so the range stays valid.
			int pageCount = (itemCount - 1) / DecFormRpt.ItemPerPage + 1;
			labelInfo.Text = "类型:" + rptParams.decType + "  状态:" + decStatus + "  " + ediRemark + "  主管海关:" + customsMaster
				+ "  商品:" + itemCount + "项 共" + pageCount + "页  集装箱:" + containerCount + "个";
			numBegin.Maximum = pageCount;
			numEnd.Maximum = pageCount;
			// Maximum must be raised before Value is set, since NumericUpDown throws on a value
			// above Maximum.
			numEnd.Value = pageCount;
			checkContainer.Enabled = containerCount > 0;

			foreach (string printer in PrinterSettings.InstalledPrinters)
				comboPrinter.Items.Add(printer);
			comboPrinter.SelectedItem = new PrinterSettings().PrinterName;
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.checkedListSheets = new System.Windows.Forms.CheckedListBox();
			this.labelPrinter = new System.Windows.Forms.Label();
			this.comboPrinter = new System.Windows.Forms.ComboBox();
			this.labelTop = new System.Windows.Forms.Label();
			this.numTop = new System.Windows.Forms.NumericUpDown();
			this.labelLeft = new System.Windows.Forms.Label();
			this.numLeft = new System.Windows.Forms.NumericUpDown();
			this.radioAll = new System.Windows.Forms.RadioButton();
			this.radioRange = new System.Windows.Forms.RadioButton();
			this.numBegin = new System.Windows.Forms.NumericUpDown();
			this.labelTo = new System.Windows.Forms.Label();
			this.numEnd = new System.Windows.Forms.NumericUpDown();
			this.checkContentOnly = new System.Windows.Forms.CheckBox();
			this.checkContainer = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelInfo.Location = new System.Drawing.Point(16, 12);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(448, 20);
			// 
			// checkedListSheets
			// 
			this.checkedListSheets.CheckOnClick = true;
			this.checkedListSheets.Location = new System.Drawing.Point(16, 44);
			this.checkedListSheets.Name = "checkedListSheets";
			this.checkedListSheets.Size = new System.Drawing.Size(200, 100);
			this.checkedListSheets.TabIndex = 0;
			// 
			// labelPrinter
			// 
			this.labelPrinter.Location = new System.Drawing.Point(232, 47);
			this.labelPrinter.Name = "labelPrinter";
			this.labelPrinter.Size = new System.Drawing.Size(56, 16);
			this.labelPrinter.Text = "打印机";
			// 
			// comboPrinter
			// 
			this.comboPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPrinter.Location = new System.Drawing.Point(288, 44);
			this.comboPrinter.Name = "comboPrinter";
			this.comboPrinter.Size = new System.Drawing.Size(176, 20);
			this.comboPrinter.TabIndex = 1;
			// 
			// labelTop
			// 
			this.labelTop.Location = new System.Drawing.Point(232, 79);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(56, 16);
			this.labelTop.Text = "上边距";
			// 
			// numTop
			// 
			this.numTop.Location = new System.Drawing.Point(288, 76);
			this.numTop.Maximum = new decimal(14400);
			this.numTop.Name = "numTop";
			this.numTop.Size = new System.Drawing.Size(64, 21);
			this.numTop.TabIndex = 2;
			// 
			// labelLeft
			// 
			this.labelLeft.Location = new System.Drawing.Point(360, 79);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(48, 16);
			this.labelLeft.Text = "左边距";
			// 
			// numLeft
			// 
			this.numLeft.Location = new System.Drawing.Point(408, 76);
			this.numLeft.Maximum = new decimal(14400);
			this.numLeft.Name = "numLeft";
			this.numLeft.Size = new System.Drawing.Size(56, 21);
			this.numLeft.TabIndex = 3;
			// 
			// radioAll
			// 
			this.radioAll.Checked = true;
			this.radioAll.Location = new System.Drawing.Point(232, 108);
			this.radioAll.Name = "radioAll";
			this.radioAll.Size = new System.Drawing.Size(80, 20);
			this.radioAll.TabIndex = 4;
			this.radioAll.Text = "全部打印";
			// 
			// radioRange
			// 
			this.radioRange.Location = new System.Drawing.Point(232, 132);
			this.radioRange.Name = "radioRange";
			this.radioRange.Size = new System.Drawing.Size(56, 20);
			this.radioRange.TabIndex = 5;
			this.radioRange.Text = "从";
			// 
			// numBegin
			// 
			this.numBegin.Location = new System.Drawing.Point(288, 132);
			this.numBegin.Minimum = new decimal(1);
			this.numBegin.Name = "numBegin";
			this.numBegin.Size = new System.Drawing.Size(64, 21);
			this.numBegin.TabIndex = 6;
			// 
			// labelTo
			// 
			this.labelTo.Location = new System.Drawing.Point(360, 135);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(40, 16);
			this.labelTo.Text = "页至";
			// 
			// numEnd
			// 
			this.numEnd.Location = new System.Drawing.Point(408, 132);
			this.numEnd.Minimum = new decimal(1);
			this.numEnd.Name = "numEnd";
			this.numEnd.Size = new System.Drawing.Size(56, 21);
			this.numEnd.TabIndex = 7;
			// 
			// checkContentOnly
			// 
			this.checkContentOnly.Location = new System.Drawing.Point(16, 156);
			this.checkContentOnly.Name = "checkContentOnly";
			this.checkContentOnly.Size = new System.Drawing.Size(112, 20);
			this.checkContentOnly.TabIndex = 8;
			this.checkContentOnly.Text = "只打印内容";
			// 
			// checkContainer
			// 
			this.checkContainer.Location = new System.Drawing.Point(136, 156);
			this.checkContainer.Name = "checkContainer";
			this.checkContainer.Size = new System.Drawing.Size(144, 20);
			this.checkContainer.TabIndex = 9;
			this.checkContainer.Text = "打印集装箱附加页";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(288, 188);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 188);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "取消";
			// 
			// DecReportDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(480, 228);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.checkContainer);
			this.Controls.Add(this.checkContentOnly);
			this.Controls.Add(this.numEnd);
			this.Controls.Add(this.labelTo);
			this.Controls.Add(this.numBegin);
			this.Controls.Add(this.radioRange);
			this.Controls.Add(this.radioAll);
			this.Controls.Add(this.numLeft);
			this.Controls.Add(this.labelLeft);
			this.Controls.Add(this.numTop);
			this.Controls.Add(this.labelTop);
			this.Controls.Add(this.comboPrinter);
			this.Controls.Add(this.labelPrinter);
			this.Controls.Add(this.checkedListSheets);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DecReportDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "打印报关单";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Ticked sheets keep the list's order.
			rptParams.sheets = new ArrayList(checkedListSheets.CheckedItems);
			rptParams.printerName = comboPrinter.Text;
			rptParams.Printer_Top = (int)numTop.Value;
			rptParams.Printer_Left = (int)numLeft.Value;
			rptParams.Page_Type = radioAll.Checked ? -1 : 0;
			rptParams.Begin_Page = (int)numBegin.Value;
			rptParams.End_Page = (int)numEnd.Value;
			rptParams.printContentOnly = checkContentOnly.Checked;
			rptParams.printContainer = checkContainer.Checked;
			// Without a ticked sheet no copies are asked for, and sheetCount is left as it was.
			if (rptParams.sheets.Count > 0)
			{
				using (SelectCount countDlg = new SelectCount(rptParams.decType == "C" ? "保税区备案清单" : "报关单"))
				{
					// Cancel on the copies leaves this dialog open.
					if (countDlg.ShowDialog() != DialogResult.OK)
						return;
					rptParams.sheetCount = countDlg.sheetcount;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
