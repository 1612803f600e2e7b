/*
 * Prints a container list through the DecContainer layout, 25 rows to a page. Rows are read from a
 * DataTable's CONTAINER_ID and CONTAINER_MD columns. For each page, every slot in the Containers
 * section is filled or blanked, and the page counter in Section4 is set. Each page is then sent to
 * the printer as its own print call. Print reports errors in a message box and closes the report
 * afterwards in every case.
 */
using System;
using Renlera.DEC.Common;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Renlera.DEC.UI
{
    public class DecContainerRpt
    {
        /// <summary>
        /// Must match the number of numbered text-object slots, 1 to 25, laid out in the Containers
        /// section.
        /// </summary>
        public const int ContainerPerPage = 25;
        private DecContainer conRpt;
        private DataTable containerInfo;
        private PrintMsgDlg msgDlg;
        
        /// <summary>
        /// The printer is chosen here, before any printing; msgDialog may be null, and progress
        /// messages are then skipped.
        /// </summary>
        public DecContainerRpt(DataTable conTable, string printerName, PrintMsgDlg msgDialog)
        {
            containerInfo = conTable;
            msgDlg = msgDialog;

            conRpt = new DecContainer();
            conRpt.PrintOptions.PrinterName = printerName;                  
        }

        public void Print()
        {
            try
            {
                if (msgDlg != null)
                    msgDlg.SetMsg("正在打印集装箱附加页...");
                PrintSheet();
            }
            catch (Exception ex)
            {
                // The exception is shown and swallowed, so the caller cannot tell that printing
                // failed.
                MessageBox.Show(ex.Message);
            }
            finally
            {                
                // Releases the report whether printing succeeded or not.
                conRpt.Close();
            }
        }

        private void PrintSheet()
        {
            int totalPages;
            int containerRowCount = containerInfo.Rows.Count;
            // This is ceiling division: 25 rows give (24/25)+1 = 1 page, and 26 rows give
            // (25/25)+1 = 2. An empty table still prints one page of blank slots.
            if (containerRowCount > 0)
                totalPages = (containerRowCount - 1) / ContainerPerPage + 1;
            else
                totalPages = 1;

            int rowIndex, pageIndex;
            for (pageIndex = 0; pageIndex < totalPages; pageIndex++)
            {
                ((TextObject)conRpt.Section4.ReportObjects["PageCount"]).Text = (pageIndex + 1).ToString() + "/" + totalPages;
                // Every slot is written on every page, so text left from the previous page cannot
                // carry over into a shorter last page.
                for (int i = 0; i < ContainerPerPage; i++)
                {
                    rowIndex = pageIndex * ContainerPerPage + i;
                    if (rowIndex < containerRowCount)
                    {
                        // Numbering runs across pages: slot 0 on page 2 is row 25 and shows "26.".
                        RptListObject(i, "CONTAINER_NO").Text = (rowIndex + 1).ToString()+".";
                        RptListObject(i, "CONTAINER_ID").Text = containerInfo.Rows[rowIndex]["CONTAINER_ID"].ToString();
                        RptListObject(i, "CONTAINER_MD").Text = containerInfo.Rows[rowIndex]["CONTAINER_MD"].ToString();
                    }
                    else
                    {
                        RptListObject(i, "CONTAINER_NO").Text = string.Empty;
                        RptListObject(i, "CONTAINER_ID").Text = string.Empty;
                        RptListObject(i, "CONTAINER_MD").Text = string.Empty;
                    }
                }

                if (msgDlg != null)
                   msgDlg.SetMsg("正在打印集装箱信息第" + (pageIndex + 1) + "页/共"+ totalPages+"页");

                // Prints one uncollated copy; page bounds 0 and 0 ask the engine for all pages of
                // the current layout state.
                conRpt.PrintToPrinter(1, false, 0, 0);
            }

        }

        /// <summary>
        /// Builds the object name by dropping underscores and appending the one-based slot, so
        /// "CONTAINER_ID" in slot 0 becomes "CONTAINERID1".
        /// </summary>
        private TextObject RptListObject(int indexInPage,string objName)
        {
            string baseName = objName.Replace("_",string.Empty);
            return conRpt.Containers.ReportObjects[baseName + (indexInPage + 1)] as TextObject;
        }
	
    }
}
