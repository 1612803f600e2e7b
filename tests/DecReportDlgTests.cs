using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

using Renlera.DEC.Common;
using Renlera.DEC.UI;

namespace Renlera.DEC.Tests
{
	public class DecReportDlgTests
	{
		private static DecEntity Declaration()
		{
			DataSet dataSet = Dialogs.Sample("declaration.xml");
			DecEntity entity = new DecEntity();
			entity.decMessStatus = dataSet.Tables["DEC_MESS_STATUS"];
			entity.decHead = dataSet.Tables["DEC_HEAD"];
			entity.decList = dataSet.Tables["DEC_LIST"];
			entity.decContainer = dataSet.Tables["DEC_CONTAINER"];
			return entity;
		}

		[Fact]
		public void DeclarationPrintsTickedSheetsThenContainerList()
		{
			// The added rows numbered 4 to 12 fill three pages. The assertions expect page 2 to
			// start at item 6 and page 3 to hold only items 11 and 12.
			DecEntity entity = Declaration();
			for (int i = 4; i <= 12; i++)
				entity.decList.Rows.Add(i.ToString(), "8471300000", "商品" + i);
			using (Dialogs user = new Dialogs())
			{
				user.On("DecReportDlg", delegate(Form form)
				{
					CheckedListBox sheets = (CheckedListBox)Dialogs.Find(form, "checkedListSheets");
					sheets.SetItemChecked(0, true);
					sheets.SetItemChecked(2, true);
					((NumericUpDown)Dialogs.Find(form, "numTop")).Value = 100;
					((NumericUpDown)Dialogs.Find(form, "numLeft")).Value = 200;
					((RadioButton)Dialogs.Find(form, "radioRange")).Checked = true;
					((NumericUpDown)Dialogs.Find(form, "numBegin")).Value = 2;
					((CheckBox)Dialogs.Find(form, "checkContentOnly")).Checked = true;
					((CheckBox)Dialogs.Find(form, "checkContainer")).Checked = true;
					Dialogs.Click(form, "btnOK");
				});
				user.On("SelectCount", delegate(Form form)
				{
					Dialogs.Find(form, "textBoxCount").Text = "2";
					Dialogs.Click(form, "btnOK");
				});
				string[] pages = Dialogs.Printed(delegate { new DecRpt(entity).Print(); });

				Assert.Equal(0, user.Pending);
				// Each sheet page is one print job, so two ticked sheets over pages 2 and 3 give
				// four jobs and the container list a fifth. The two copies travel as one job's
				// copy count, not as extra jobs.
				Assert.Equal(5, pages.Length);
				// Top 100 and left 200 come from the dialog. Bottom 700 and right 350 do not,
				// since the dialog has no such fields.
				Assert.StartsWith("DecPrinter, layout DecForm.rpt, copies 2, margins 100 200 700 350\n", pages[0]);
				Assert.DoesNotContain("TITLE", pages[0]);
				Assert.Contains("PageCount: 2/3\nENTRYID: 220120261234567890\n", pages[0]);
				Assert.Contains("GNO1: 6\n", pages[0]);
				Assert.Contains("PageCount: 3/3", pages[1]);
				Assert.Contains("\nGNO2: 12\nCODET2: 8471300000\nGNAME2: 商品12\n", pages[1]);
				Assert.DoesNotContain("GNO3", pages[1]);
				Assert.Contains("PageCount: 2/3", pages[2]);
				// The container list is printed once with its own layout and ignores the copy
				// count, but it keeps the dialog's margins.
				Assert.StartsWith("DecPrinter, layout DecContainer31.rpt, copies 1, margins 100 200 700 350\n" +
					"220120261234567890 COSU1234567 L\n220120261234567890 COSU7654321 S\n", pages[4]);
			}
		}

		[Fact]
		public void BillPrintsItsTitleAndAsksForBillCopies()
		{
			DecEntity entity = Declaration();
			// These flags turn the sample into an export bill of type C, as the title and copy
			// label asserted below show.
			entity.decMessStatus.Rows[0]["DECL_TRN_REL"] = "2";
			entity.decMessStatus.Rows[0]["I_E_FLAG"] = "E";
			string copiesLabel = null;
			using (Dialogs user = new Dialogs())
			{
				user.On("DecReportDlg", delegate(Form form)
				{
					((CheckedListBox)Dialogs.Find(form, "checkedListSheets")).SetItemChecked(1, true);
					Dialogs.Click(form, "btnOK");
				});
				user.On("SelectCount", delegate(Form form)
				{
					// SelectCount shows the name that btnOK_Click passes for type C, prefixed with
					// 份.
					copiesLabel = Dialogs.Find(form, "label2").Text;
					Dialogs.Click(form, "btnOK");
				});
				string[] pages = Dialogs.Printed(delegate { new DecRpt(entity).Print(); });

				Assert.Equal(0, user.Pending);
				Assert.Single(pages);
				Assert.Contains("\nTITLE: 中华人民共和国海关保税区出境备案清单\nSHEETNAME: 海关统计专用联\nPageCount: 1/1\n", pages[0]);
				Assert.Contains("\nGNAME3: 纸箱\n", pages[0]);
				Assert.Equal("份保税区备案清单", copiesLabel);
			}
		}

		/// <summary>
		/// Rows follow the constructor's order of checks. The first row has sponsionRet "1" but
		/// still gives C, and the last, with empty flags and ieFlag "E", falls through to B.
		/// </summary>
		[Theory]
		[InlineData("2", "I", "0", "1", "C", "进境地海关存查联", "付汇核销专用联")]
		[InlineData("1", "I", "0", "1", "D", "核对单", "办理转关手续用报关单")]
		[InlineData("0", "I", "0", "1", "E", "核对单", "便捷通关H883担保放行单")]
		[InlineData("", "E", "1", "1", "E", "核对单", "便捷通关H2000担保放行单")]
		[InlineData("0", "I", "0", "0", "A", "核对单", "海关核销联")]
		[InlineData("0", "E", "", "", "B", "核对单", "海关核销联")]
		public void TypeAndSheetsFollowTheFlags(string systemType, string ieFlag, string h883OrH2000, string sponsionRet,
			string decType, string firstSheet, string lastSheet)
		{
			using (DecReportDlg dialog = new DecReportDlg(systemType, ieFlag, h883OrH2000, "", sponsionRet, 1, 0, "", ""))
			{
				CheckedListBox.ObjectCollection sheets = ((CheckedListBox)Dialogs.Find(dialog, "checkedListSheets")).Items;

				Assert.Equal(decType, dialog.rptParams.decType);
				// A and B get only the four shared sheets, while C's bill list and the extra sheet
				// of D or E make five.
				Assert.Equal(decType == "A" || decType == "B" ? 4 : 5, sheets.Count);
				Assert.Equal(firstSheet, sheets[0]);
				Assert.Equal(lastSheet, sheets[sheets.Count - 1]);
			}
		}

		[Fact]
		public void PageRangeFollowsTheItemsAndContainerPageNeedsContainers()
		{
			// Eleven items make three pages, and with no containers the container option stays
			// disabled.
			using (DecReportDlg dialog = new DecReportDlg("0", "I", "", "", "", 11, 0, "", ""))
			{
				Assert.Equal(3, ((NumericUpDown)Dialogs.Find(dialog, "numBegin")).Maximum);
				Assert.Equal(3, ((NumericUpDown)Dialogs.Find(dialog, "numEnd")).Value);
				Assert.False(Dialogs.Find(dialog, "checkContainer").Enabled);
			}
			using (DecReportDlg dialog = new DecReportDlg("0", "I", "", "", "", 0, 1, "", ""))
			{
				Assert.Equal(1, ((NumericUpDown)Dialogs.Find(dialog, "numEnd")).Maximum);
				Assert.True(Dialogs.Find(dialog, "checkContainer").Enabled);
			}
		}

		[Fact]
		public void CancelledCopiesKeepTheDialogAndCancelPrintsNothing()
		{
			using (Dialogs user = new Dialogs())
			{
				user.On("DecReportDlg", delegate(Form form)
				{
					((CheckedListBox)Dialogs.Find(form, "checkedListSheets")).SetItemChecked(0, true);
					Dialogs.Click(form, "btnOK");
				});
				// Cancelling the copies returns to the still-open DecReportDlg, which the third
				// step finds and cancels; Pending 0 shows it was found.
				user.On("SelectCount", delegate(Form form) { Dialogs.Click(form, "btnCancel"); });
				user.On("DecReportDlg", delegate(Form form) { Dialogs.Click(form, "btnCancel"); });
				string[] pages = Dialogs.Printed(delegate { new DecRpt(Declaration()).Print(); });

				Assert.Equal(0, user.Pending);
				Assert.Empty(pages);
			}
		}

		[Fact]
		public void NoSheetWithContainersPrintsTheContainerListAlone()
		{
			using (Dialogs user = new Dialogs())
			{
				user.On("DecReportDlg", delegate(Form form)
				{
					((CheckBox)Dialogs.Find(form, "checkContainer")).Checked = true;
					Dialogs.Click(form, "btnOK");
				});
				string[] pages = Dialogs.Printed(delegate { new DecRpt(Declaration()).Print(); });

				Assert.Equal(0, user.Pending);
				Assert.Single(pages);
				// Margins 0 0 are the dialog's defaults, and copies is 1 although no copy count
				// was asked for.
				Assert.StartsWith("DecPrinter, layout DecContainer31.rpt, copies 1, margins 0 0 700 350\n", pages[0]);
			}
		}
	}
}
