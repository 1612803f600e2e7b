/*
 * Fills and prints a customs form report one page at a time. DecForm exposes the embedded report's
 * frame, head and item sections by position. DecFormRpt sets the printer and margins, writes the
 * title and head fields once, then for each sheet and each page in range rewrites every item slot
 * and sends that page to the printer. All of this goes through the single DecForm instance, which
 * Print closes when it finishes or fails. DecBillRpt changes only the title.
 */
using System;
using System.ComponentModel;
using System.Data;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Renlera.DEC.Common;

namespace Renlera.DEC.UI
{
	/// <summary>
	/// Typed wrapper for the embedded DecForm.rpt: the frame, the head and the item list.
	/// </summary>
	public class DecForm : ReportClass
	{
		public override string ResourceName
		{
			get
			{
				return "DecForm.rpt";
			}
			set
			{
				// ignore the setter, since the resource is read only.
			}
		}

		/// <summary>
		/// Frame, Head and Items are simply sections 0, 1 and 2, so the report's sections must stay
		/// in that order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Frame
		{
			get
			{
				// The title and the sheet name, which preprinted paper already carries.
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Head
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Items
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
	}

	/// <summary>
	/// 打印报关单: each chosen sheet, page by page, ItemPerPage items a page.
	/// </summary>
	public class DecFormRpt
	{
		/// <summary>
		/// The report needs item objects numbered 1 through ItemPerPage for every name in
		/// listItems, because RptObj looks up each field name followed by its slot number.
		/// </summary>
		public const int ItemPerPage = 5;
		/// <summary>
		/// Each name is both a DEC_HEAD column and, once underscores are removed, a text object in
		/// the head section.
		/// </summary>
		private string[] headItems = new string[]{"ENTRY_ID","PRE_ENTRY_ID","I_E_PORT","I_E_DATE","D_DATE","TRADE_NAME",
													 "OWNER_NAME","AGENT_NAME","TRAF_MODE","BILL_NO","TRADE_MODE","PACK_NO","GROSS_WT","NET_WT","NOTE_S"};
		private string[] listItems = new string[]{"G_NO","CODE_T","G_NAME","G_QTY","G_UNIT","DECL_PRICE","TRADE_TOTAL","TRADE_CURR"};
		private DecEntity decEntity;
		private DecRpt.Params rptParams;
		private DecForm formRpt;

		public DecFormRpt(DecEntity aDecEntity, DecRpt.Params aRptParams)
		{
			decEntity = aDecEntity;
			rptParams = aRptParams;
			formRpt = new DecForm();
		}

		protected virtual string Title(bool import)
		{
			return import ? "中华人民共和国海关进口货物报关单" : "中华人民共和国海关出口货物报关单";
		}

		public void Print()
		{
			PrintMsgDlg msgDlg = new PrintMsgDlg();
			try
			{
				msgDlg.Show();
				formRpt.PrintOptions.PrinterName = rptParams.printerName;
				PageMargins margins = new PageMargins();
				margins.topMargin = rptParams.Printer_Top;
				margins.leftMargin = rptParams.Printer_Left;
				margins.bottomMargin = 700;
				margins.rightMargin = 350;
				formRpt.PrintOptions.ApplyPageMargins(margins);

				formRpt.Frame.SectionFormat.EnableSuppress = rptParams.printContentOnly;
				// Only an I_E_FLAG of "I" in the first status row gives the import title; any
				// other value gives the export title.
				RptObj(formRpt.Frame, "TITLE").Text = Title(decEntity.decMessStatus.Rows[0]["I_E_FLAG"].ToString() == "I");
				// The head comes from the first row of the default view, so a sort or filter on
				// that view decides which row is printed.
				DataRow headRow = decEntity.decHead.DefaultView[0].Row;
				foreach (string fieldName in headItems)
					RptObj(formRpt.Head, fieldName).Text = headRow[fieldName].ToString();

				int itemRowCount = decEntity.decList.Rows.Count;
				// Integer division truncates toward zero, so 12 items give 11/5+1 = 3 pages, and 0
				// items give -1/5+1 = 1 page with empty slots.
				int totalPages = (itemRowCount - 1) / ItemPerPage + 1;
				int beginPage = 1, endPage = totalPages;
				// The given range is not checked against totalPages, so a page past the last item
				// prints with every slot blank.
				if (rptParams.Page_Type == 0)
				{
					beginPage = rptParams.Begin_Page;
					endPage = rptParams.End_Page;
				}

				foreach (string sheet in rptParams.sheets)
				{
					RptObj(formRpt.Frame, "SHEETNAME").Text = sheet;
					for (int page = beginPage; page <= endPage; page++)
					{
						RptObj(formRpt.Head, "PageCount").Text = page + "/" + totalPages;
						// One report instance is reused, so every slot is rewritten on every page.
						for (int i = 0; i < ItemPerPage; i++)
						{
							// On page 2, slot 0 reads row 5.
							int rowIndex = (page - 1) * ItemPerPage + i;
							foreach (string fieldName in listItems)
								RptObj(formRpt.Items, fieldName + (i + 1)).Text =
									rowIndex < itemRowCount ? decEntity.decList.Rows[rowIndex][fieldName].ToString() : string.Empty;
						}
						msgDlg.SetMsg("正在打印" + sheet + "第" + page + "页/共" + totalPages + "页");
						formRpt.PrintToPrinter(rptParams.sheetCount, false, 0, 0);
					}
				}
			}
			finally
			{
				// The report and the dialog are released in finally, so a bad lookup or a print
				// failure does not leave the dialog open.
				formRpt.Close();
				msgDlg.Dispose();
			}
		}

		private TextObject RptObj(Section section, string objName)
		{
			// "G_NAME" in slot 1 is the object GNAME1, as DecContainerRpt names its slots.
			return (TextObject)section.ReportObjects[objName.Replace("_", string.Empty)];
		}
	}

	/// <summary>
	/// 打印保税区备案清单: DecFormRpt with the bill's titles.
	/// </summary>
	public class DecBillRpt : DecFormRpt
	{
		public DecBillRpt(DecEntity aDecEntity, DecRpt.Params aRptParams) : base(aDecEntity, aRptParams)
		{
		}

		protected override string Title(bool import)
		{
			return import ? "中华人民共和国海关保税区进境备案清单" : "中华人民共和国海关保税区出境备案清单";
		}
	}
}
