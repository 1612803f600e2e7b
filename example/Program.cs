using System;
using System.Data;
using System.Windows.Forms;

using Renlera.DEC.Common;
using Renlera.DEC.UI;

namespace Renlera.DEC.Example
{
	/// <summary>
	/// The host's part: reads a declaration or a tax form from an XML file and prints it.
	/// Usage: declaration FILE | containers FILE PRINTER | tax FILE
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 2 || (args[0] == "containers" && args.Length < 3))
			{
				Console.Error.WriteLine("usage: Example.exe declaration FILE | containers FILE PRINTER | tax FILE");
				return 2;
			}
			DataSet dataSet = new DataSet();
			dataSet.ReadXml(args[1]);
			if (args[0] == "declaration")
			{
				DecEntity entity = new DecEntity();
				entity.decMessStatus = dataSet.Tables["DEC_MESS_STATUS"];
				entity.decHead = dataSet.Tables["DEC_HEAD"];
				entity.decList = dataSet.Tables["DEC_LIST"];
				entity.decContainer = dataSet.Tables["DEC_CONTAINER"];
				new DecRpt(entity).Print();
			}
			else if (args[0] == "containers")
			{
				PrintMsgDlg msgDlg = new PrintMsgDlg();
				msgDlg.Show();
				new DecContainerRpt(dataSet.Tables["DEC_CONTAINER"], args[2], msgDlg).Print();
				msgDlg.Dispose();
			}
			else if (args[0] == "tax")
				new DecTaxRept(dataSet).Print();
			else
			{
				Console.Error.WriteLine("unknown job: " + args[0]);
				return 2;
			}
			return 0;
		}
	}
}
