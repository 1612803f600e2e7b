using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using Renlera.DEC.Common;

namespace Renlera.DEC.UI
{
	public class DecRpt
	{
		#region 固定的打印联所对应的固定的字符串,切勿随便改动
		public static string[] PassedSheetName =
      new string[]{"核对单","海关作业联","企业留存联","海关核销联",
                     "便捷通关H883担保放行单","便捷通关H2000担保放行单" ,
                     "办理转关手续用报关单"};

    public static string[] PassedBillSheetName =
      new string[]{"进境地海关存查联","海关统计专用联","主管海关存查联","备案单位存查联","付汇核销专用联"};
		#endregion
		
    private DecEntity _decEntity;
    public DecRpt(DecEntity aDecEntity)
    {
      this._decEntity = aDecEntity;
      // The constructor reads only the first row of decMessStatus and the first row of decHead's
      // current DefaultView. Both must hold at least one row. A sort or filter on the view changes
      // which head row is used, and a null column becomes an empty string.
      this._ieFlag = _decEntity.decMessStatus.Rows[0].IsNull("I_E_FLAG") ? "" : _decEntity.decMessStatus.Rows[0]["I_E_FLAG"].ToString();
      this._decStatus = _decEntity.decMessStatus.Rows[0].IsNull("STATUS") ? "" : _decEntity.decMessStatus.Rows[0]["STATUS"].ToString();
      this._systemType = _decEntity.decMessStatus.Rows[0].IsNull("DECL_TRN_REL") ? "" : _decEntity.decMessStatus.Rows[0]["DECL_TRN_REL"].ToString();
      string extendMess = _decEntity.decMessStatus.Rows[0].IsNull("EXTEND_FIELD") ? "" : _decEntity.decMessStatus.Rows[0]["EXTEND_FIELD"].ToString();
      this._ediRemark = _decEntity.decHead.DefaultView[0].Row["EDI_REMARK"] == System.DBNull.Value ? string.Empty : _decEntity.decHead.DefaultView[0].Row["EDI_REMARK"].ToString();
			this.customsMaster = _decEntity.decHead.DefaultView[0].Row["CUSTOM_MASTER"] == DBNull.Value ? string.Empty : _decEntity.decHead.DefaultView[0].Row["CUSTOM_MASTER"].ToString();
			try
      {
				// The first character of EXTEND_FIELD is one flag and the third is another. For
				// "AXB" this gives "A" here and "B" below. An empty field, or one shorter than
				// three characters, leaves the flag as an empty string instead of failing.
				_h883OrH2000 = extendMess.Substring(0,1);
			}
			catch
			{
				_h883OrH2000 = string.Empty;
			}
			try
			{
				_sponsionRet = extendMess.Substring(2,1);
			}
			catch
			{
				_sponsionRet = string.Empty;
			}
      // The counts are taken once, at construction. Rows added to the entity later are not seen by
      // the dialog.
      this.itemCount = this._decEntity.decList.Rows.Count;
      this.containerCount = this._decEntity.decContainer.Rows.Count;
    }


    public struct Params
		{
			public string decType;
			public bool printContentOnly;
			public System.Collections.ArrayList sheets;
			public string printerName;
			public int Printer_Top;
			public int Printer_Left;
			public int Page_Type;   //-1全部打印 ，0指定页打印
			public int Begin_Page;  //被打印的起始页
			public int End_Page;    //被打印的终止页
      public bool printContainer;
      public int sheetCount;
  }

		private string _ieFlag;
		private string _decStatus;
		private string _h883OrH2000;
		private string _sponsionRet;
		private string _systemType;
    private string _ediRemark;
    private int itemCount;
    private int containerCount;
		private string customsMaster;


    /// <summary>
    /// 打印
    /// </summary>
    public void Print()
    {
			if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
			{
				MessageBox.Show("您还没有安装打印机","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

      DecReportDlg rptDlg = new DecReportDlg(this._systemType, this._ieFlag, this._h883OrH2000, this._decStatus, this._sponsionRet, this.itemCount, this.containerCount, this._ediRemark, this.customsMaster);
      if(rptDlg.ShowDialog()!= DialogResult.OK)
			{
				rptDlg.Dispose();
				return;
			}
			try
			{
				// When no sheets are chosen but the container page is, only the attachment prints.
				// Otherwise the forms print first and the attachment follows.
				if (rptDlg.rptParams.sheets.Count == 0 && rptDlg.rptParams.printContainer)
					PrintContainer(rptDlg.rptParams);
				else
				{
					// Types A, B, D and E print through DecFormRpt, and C prints through
					// DecBillRpt. Any other type prints no form, only the attachment if it was
					// chosen.
					if (rptDlg.rptParams.decType == "A" || rptDlg.rptParams.decType == "B" || rptDlg.rptParams.decType == "E")
					{
						DecFormRpt formRpt = new DecFormRpt(this._decEntity, rptDlg.rptParams);
						formRpt.Print();
					}
					else if (rptDlg.rptParams.decType == "C")
					{
						DecBillRpt billRpt = new DecBillRpt(this._decEntity, rptDlg.rptParams);
						billRpt.Print();
					}
          else if (rptDlg.rptParams.decType == "D")
          {
            DecFormRpt formRpt = new DecFormRpt(this._decEntity, rptDlg.rptParams);
            formRpt.Print();
          }
          if (rptDlg.rptParams.printContainer)
						PrintContainer(rptDlg.rptParams);
				}
			}
			catch (Exception er)
			{
				// An exception while printing the forms skips the container attachment.
				MessageBox.Show(er.Message);
			}
			finally
			{
				rptDlg.Dispose();
			}
		}

		private void PrintContainer(Params rptParams)
		{
			PrintMsgDlg msgDlg = null;
			DecContainer31 containerListRpt = null;
		
			try
			{
				msgDlg = new PrintMsgDlg();
				msgDlg.SetMsg("正在打印集装箱附加页...");
				msgDlg.Show();
				
				DataSet containerSet = new DataSet();
				// The work is done on a copy so that overwriting SEQ_NO below leaves the entity's
				// own container table unchanged.
				DataTable containerTable = this._decEntity.decContainer.Copy();
				containerTable.TableName = "DEC_CONTAINER";
				// Every container row carries the head's ENTRY_ID in SEQ_NO, so the attachment
				// prints the entry number on each row.
				foreach(DataRow row in containerTable.Rows)
					row["SEQ_NO"] = this._decEntity.decHead.DefaultView[0].Row["ENTRY_ID"].ToString();

				containerSet.Tables.Add(containerTable);
				containerListRpt = new DecContainer31();
				containerListRpt.SetDataSource(containerSet);
				containerListRpt.PrintOptions.PrinterName = rptParams.printerName;
				PageMargins margins = new PageMargins();
				// Crystal page margins are in twips, 1440 to the inch. Top and left come from the
				// dialog, while bottom and right are fixed: 700 is about 0.49 inch and 350 about
				// 0.24 inch.
				margins.topMargin = rptParams.Printer_Top;
				margins.leftMargin = rptParams.Printer_Left;
		         
				margins.bottomMargin = 700;
				margins.rightMargin = 350;

				containerListRpt.PrintOptions.ApplyPageMargins(margins);	
				// This prints one copy, uncollated. A start and end page of 0 prints every page.
				containerListRpt.PrintToPrinter(1, false, 0, 0);
			}
			catch(Exception er)
			{
				// Errors are shown here and not rethrown, so the caller's catch never sees them.
				MessageBox.Show(er.Message);
			}
			finally
			{
				// msgDlg stays null if creating the dialog failed.
				if (msgDlg != null)
					msgDlg.Dispose();
				if (containerListRpt != null)
					containerListRpt.Close();
			}
		}
	}

	/// <summary>
	/// 已写好格式报表的运行时类型，这里写成继承内存报表
	/// </summary>
  
	public class DecTaxReport : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public DecTaxReport() : base()
		{
		}

		/// <summary>
		/// The setter ignores writes, so the embedded DecTaxReport.rpt is always the layout used.
		/// </summary>
		public override String ResourceName
		{
			get
			{
				return "DecTaxReport.rpt";
			}
			set
			{
				// Do nothing, the ResourceName cannot be changed in the viewer
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)] 
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)] 
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)] 
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				// RptObj looks up every text object in this section. The tax layout's fields must
				// stay in the third section.
				return ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)] 
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)] 
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

				
	}
	/// <summary>
	/// 生成已写好格式的内存报表的类型的Component，以便拖入用户的界面，形成报表显示
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedDecTaxReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDecTaxReport()
		{
		} 
 
		// Use IsCacheable to specify whether or not results should be cachedable
		// Note: Even if IsCacheable is true, SnapshotExpirationTime must also be set
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				// Do nothing, IsCacheable cannot be changed in the viewer
			}
		}

		// Use ShareDBLogonInfo to specify whether database credentials should be shared from the main report
		// to the subreports or between subreports within the cached instance. 
		// Note: The logon credentials are determined by the CrystalReportSource's (parent's) ReportDocument.
		// When the connection information in the parent report is set programmatically at runtime, that 
		// information is shared with the subreports of the cached instance of the report.  
		// When ShareDBLogonInfo is false (default) and the subreports point to the same database as the parent report, 
		// the subreports of a newly-instantiated cached instance of the report take on the connection information 
		// of the parent report, but only at the time the report is cached or refreshed. This only applies when the 
		// parent report and its subreports point to the same database.
		// When ShareDBLogonInfo is true, the logon information is shared at all times between the parent report 
		// and its subreports. 
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
				// Do nothing, ShareDBLogonInfo cannot be changed in the viewer
			}
		}

		// Use CacheTimeOut to set the length of time that the results should be chached before the server 
		// cleans the results object, in hh:mm:ss format
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// Do nothing, CacheTimeOut cannot be changed in the viewer
			}
		}

		// Return a ReportDocument containing the contents of the cached report
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			DecTaxReport report = new DecTaxReport();
			report.Site = this.Site;
			return report;
		}

		// Use Custom for setting the cache key; 
		// Return null if the standard cache key (based on the name and parameters) is to be used
		// Return empty string if no caching is to be used for the request
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Null means the standard cache key, built from the name and parameters, is used.
			return null;
		}
	}



	/// <summary>
	/// 报关单填充税费专用单到报表中
	/// </summary>
	public class DecTaxRept
	{
		private DataSet dataSet = null;
		private DataRow taxRow = null;
		private DecTaxReport rpt = null;
		private string[] fillItems = new string[]{"D_PAYER_NAME","D_OWNER_NAME","D_BANK","P_DATE","D_I_E_DATE",
													 "P_LIMIT","A_D_TAX_ID","A_D_RMB","I_D_TAX_ID","I_D_RMB","L_D_TAX_ID","L_D_RMB",
													 "Y_D_TAX_ID","Y_D_RMB","B_D_TAX_ID","B_D_RMB","M_D_TAX_ID","M_D_RMB","N_D_TAX_ID",
													 "N_D_RMB","P_D_TAX_ID","P_D_RMB","Q_D_TAX_ID","Q_D_RMB","X_D_TAX_ID","X_D_RMB",
													 "S_D_TAX_ID","S_D_RMB","U_D_TAX_ID","U_D_RMB","T_D_TAX_ID","T_D_RMB","D_TAX_ID",
													 "ENTRY_ID","D_RMB"};

		private string[] specialFillItems = new string[]{"D_PAYER_NAME1","ENTRY_ID0","CUSTOMS_NAME1","CUSTOMS_NAME2","P_DATE2","P_DATE1"};

		public DecTaxRept(DataSet dataSet)
		{
			this.dataSet = dataSet;
			// The RET_TAX_HEAD table must exist and hold at least one row. Only its first row is
			// printed.
			this.taxRow = this.dataSet.Tables["RET_TAX_HEAD"].Rows[0];
			rpt = new DecTaxReport();

			// The fields are filled at construction, so Print only sends the prepared report to
			// the printer.
			TaxReptFill();

		}

		public void Print()
		{
			if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
			{
				MessageBox.Show("您还没有安装打印机","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

	
			rpt.PrintToPrinter(1, false, 0, 0);
		}

		private void TaxReptFill()
		{
			foreach(string fieldName in fillItems)
				FillField(fieldName);

			foreach(string fieldName in specialFillItems)
				FillSpecialField(fieldName);
		}

		private void FillField(string fieldName)
		{
			// DBNull prints as an empty string. A DateTime value is replaced by the yyyy年MM月dd日
			// form with zero-padded month and day.
			RptObj(fieldName).Text = this.taxRow[fieldName].ToString();
			if (!taxRow.IsNull(fieldName) &&this.taxRow[fieldName].GetType() == typeof(System.DateTime))
				RptObj(fieldName).Text = ((System.DateTime)this.taxRow[fieldName]).ToString("yyyy年MM月dd日");
		}

		private void FillSpecialField(string fieldName)
		{
			// Dropping the last character lets one column feed several text objects. "P_DATE2" and
			// "P_DATE1" both read P_DATE, and "ENTRY_ID0" reads ENTRY_ID.
			string columnName = fieldName.Substring(0,fieldName.Length-1);
			RptObj(fieldName).Text = this.taxRow[columnName].ToString();
			if (!taxRow.IsNull(columnName) &&this.taxRow[columnName].GetType() == typeof(System.DateTime))
				RptObj(fieldName).Text = ((System.DateTime)this.taxRow[columnName]).ToString("yyyy年MM月dd日");
		}

		private CrystalDecisions.CrystalReports.Engine.TextObject RptObj(string objName)
		{
			// Report object names are the field names with underscores removed. "D_PAYER_NAME1"
			// looks up DPAYERNAME1, which must exist in Section3.
			string rptObjName = objName.Replace("_",string.Empty);
			return (CrystalDecisions.CrystalReports.Engine.TextObject)this.rpt.Section3.ReportObjects[rptObjName];
		}
	}
}
