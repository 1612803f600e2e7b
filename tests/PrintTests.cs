using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

using Renlera.DEC.UI;

namespace Renlera.DEC.Tests
{
	public class PrintTests
	{
		[Fact]
		public void ContainerAttachmentNumbersOnAcrossPages()
		{
			DataTable containers = new DataTable("DEC_CONTAINER");
			containers.Columns.Add("CONTAINER_ID");
			containers.Columns.Add("CONTAINER_MD");
			// Thirty containers at 25 slots a page make two pages. The second page numbers its
			// slots 1 to 5 but shows the running numbers 26 to 30.
			for (int i = 1; i <= 30; i++)
				containers.Rows.Add("COSU" + i, "L");
			PrintMsgDlg msgDlg = new PrintMsgDlg();
			msgDlg.Show();
			string[] pages = Dialogs.Printed(delegate { new DecContainerRpt(containers, "DecPrinter", msgDlg).Print(); });
			msgDlg.Dispose();

			Assert.Equal(2, pages.Length);
			Assert.StartsWith("DecPrinter, layout DecContainer.rpt, copies 1", pages[0]);
			Assert.Contains("CONTAINERNO25: 25.\nCONTAINERID25: COSU25\n", pages[0]);
			Assert.Contains("PageCount: 1/2", pages[0]);
			Assert.Contains("CONTAINERNO1: 26.\nCONTAINERID1: COSU26\nCONTAINERMD1: L\n", pages[1]);
			Assert.Contains("CONTAINERNO5: 30.", pages[1]);
			Assert.DoesNotContain("CONTAINERNO6", pages[1]);
			Assert.DoesNotContain("CONTAINERID25", pages[1]);
			Assert.Contains("PageCount: 2/2", pages[1]);
		}

		[Fact]
		public void TaxFormPrintsTheFirstRow()
		{
			DataSet taxData = Dialogs.Sample("tax.xml");
			string[] pages = Dialogs.Printed(delegate { new DecTaxRept(taxData).Print(); });

			Assert.Single(pages);
			Assert.Contains("\nPDATE: 2026年11月20日\n", pages[0]);
			Assert.Contains("\nPLIMIT: 2026年12月05日\n", pages[0]);
			Assert.Contains("\nADRMB: 1520.00\n", pages[0]);
			Assert.Contains("\nPDATE2: 2026年11月20日\nPDATE1: 2026年11月20日\n", pages[0]);
			Assert.Contains("\nENTRYID0: 220120261234567890\n", pages[0]);
			Assert.Contains("\nCUSTOMSNAME1: 浦东海关\nCUSTOMSNAME2: 浦东海关\n", pages[0]);
			// I_D_TAX_ID is DBNull, so its object stays empty and is not printed.
			Assert.DoesNotContain("IDTAXID", pages[0]);
			// Only the first row of the tax data is printed, so the second row's entry id must not
			// appear.
			Assert.DoesNotContain("220120261234567891", pages[0]);
		}

		[Fact]
		public void CopiesDialogRefusesWhatIsNoCount()
		{
			using (SelectCount dialog = new SelectCount("报关单"))
			using (SelectCount billDialog = new SelectCount("保税区备案清单"))
			using (Dialogs user = new Dialogs())
			{
				foreach (string text in new string[] { "", "两", "0", "1.5", "99999999999" })
				{
					// Copies the loop variable so each delegate keeps its own text.
					string refused = text;
					user.On("SelectCount", delegate(Form form)
					{
						Dialogs.Find(form, "textBoxCount").Text = refused;
						Dialogs.Click(form, "btnOK");
					});
					// Each refused text raises a message box, which this step closes, and leaves
					// SelectCount open for the next attempt.
					user.On("MessageBoxForm", delegate(Form form) { form.Close(); });
				}
				user.On("SelectCount", delegate(Form form)
				{
					Dialogs.Find(form, "textBoxCount").Text = "3";
					Dialogs.Click(form, "btnOK");
				});
				// ShowDialog blocks, and the queued steps run from the timer inside its modal
				// loop.
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.Equal(0, user.Pending);
				Assert.Equal(3, dialog.sheetcount);
				Assert.Equal("份报关单", Dialogs.Find(dialog, "label2").Text);
				Assert.Equal("份保税区备案清单", Dialogs.Find(billDialog, "label2").Text);
			}
		}

		[Fact]
		public void CachedReportsLoadTheirLayouts()
		{
			Assert.NotNull(((DecContainer)new CachedDecContainer().CreateReport()).Section4.ReportObjects["PageCount"]);
			Assert.Equal(7, ((DecContainer31)new CachedDecContainer31().CreateReport()).ReportDefinition.Sections.Length);
			Assert.NotNull(((DecTaxReport)new CachedDecTaxReport().CreateReport()).Section3.ReportObjects["PDATE1"]);
		}
	}
}
