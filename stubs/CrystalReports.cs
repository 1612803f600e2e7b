// Stand-in for the Crystal Reports engine, which has no build for Mono or Linux. It reads a
// report's layout from the plain-text .rpt resource named by ResourceName, and PrintToPrinter
// writes the page to standard output instead of sending it to a printer.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;

namespace CrystalDecisions.Shared
{
	public struct PageMargins
	{
		public int topMargin;
		public int leftMargin;
		public int bottomMargin;
		public int rightMargin;
	}

	public class ExportOptions
	{
	}

	public class RequestContext
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
		string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
	}

	public class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = new TimeSpan(6, 0, 0);
	}
}

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>An object of a section; a name written TABLE.COLUMN is a field of the data source.</summary>
	public class ReportObject
	{
		internal string Name;
	}

	public class TextObject : ReportObject
	{
		public string Text = string.Empty;
	}

	public class ReportObjects
	{
		internal ArrayList list = new ArrayList();

		public ReportObject this[string name]
		{
			get
			{
				foreach (ReportObject obj in list)
					if (obj.Name == name)
						return obj;
				return null;
			}
		}
	}

	public class SectionFormat
	{
		public bool EnableSuppress;
	}

	public class Section
	{
		public SectionFormat SectionFormat = new SectionFormat();
		public ReportObjects ReportObjects = new ReportObjects();
	}

	public class ReportDefinition
	{
		public Section[] Sections;
	}

	public class PrintOptions
	{
		public string PrinterName = string.Empty;
		internal CrystalDecisions.Shared.PageMargins PageMargins;

		public void ApplyPageMargins(CrystalDecisions.Shared.PageMargins margins)
		{
			PageMargins = margins;
		}
	}

	/// <summary>
	/// Empty in this stub. In Crystal Reports, ReportDocument itself carries SetDataSource,
	/// PrintOptions and PrintToPrinter, which here sit on ReportClass.
	/// </summary>
	public class ReportDocument : Component
	{
	}

	/// <summary>A report whose layout is the resource ResourceName in the report class's assembly.</summary>
	public class ReportClass : ReportDocument
	{
		public PrintOptions PrintOptions = new PrintOptions();
		private ReportDefinition definition;
		private DataSet dataSource;

		public virtual string ResourceName
		{
			get { return string.Empty; }
			set { }
		}

		public ReportDefinition ReportDefinition
		{
			get
			{
				if (definition == null)
					Load();
				return definition;
			}
		}

		private void Load()
		{
			ArrayList sections = new ArrayList();
			Stream stream = GetType().Assembly.GetManifestResourceStream(ResourceName);
			if (stream == null)
				throw new FileNotFoundException("Report layout not found", ResourceName);
			using (StreamReader reader = new StreamReader(stream))
			{
				// Unlike Crystal Reports, which loads its own binary .rpt format, this skips the
				// first line and makes each further non-blank line a section, whose
				// space-separated names after the first become its objects.
				reader.ReadLine();
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] names = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (names.Length == 0)
						continue;
					Section section = new Section();
					for (int i = 1; i < names.Length; i++)
					{
						ReportObject obj = names[i].IndexOf('.') > 0 ? new ReportObject() : new TextObject();
						obj.Name = names[i];
						section.ReportObjects.list.Add(obj);
					}
					sections.Add(section);
				}
			}
			definition = new ReportDefinition();
			definition.Sections = (Section[])sections.ToArray(typeof(Section));
		}

		public void SetDataSource(DataSet dataSet)
		{
			dataSource = dataSet;
		}

		/// <summary>
		/// collated, startPageN and endPageN are ignored here, while Crystal Reports uses them for
		/// collation and for the range of pages printed.
		/// </summary>
		public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
		{
			string printer = PrintOptions.PrinterName;
			if (printer == string.Empty)
				printer = new PrinterSettings().PrinterName;
			CrystalDecisions.Shared.PageMargins m = PrintOptions.PageMargins;
			Console.WriteLine("== printer {0}, layout {1}, copies {2}, margins {3} {4} {5} {6}", printer, ResourceName,
				nCopies, m.topMargin, m.leftMargin, m.bottomMargin, m.rightMargin);
			foreach (Section section in ReportDefinition.Sections)
			{
				if (section.SectionFormat.EnableSuppress)
					continue;
				ArrayList fields = new ArrayList();
				foreach (ReportObject obj in section.ReportObjects.list)
				{
					if (obj is TextObject && ((TextObject)obj).Text != string.Empty)
						Console.WriteLine("{0}: {1}", obj.Name, ((TextObject)obj).Text);
					else if (obj.Name.IndexOf('.') > 0)
						fields.Add(obj.Name.Split('.'));
				}
				if (fields.Count == 0)
					continue;
				foreach (DataRow row in dataSource.Tables[((string[])fields[0])[0]].Rows)
				{
					string[] values = new string[fields.Count];
					for (int i = 0; i < values.Length; i++)
						values[i] = row[((string[])fields[i])[1]].ToString();
					Console.WriteLine(string.Join(" ", values));
				}
			}
		}

		public void Close()
		{
			Dispose();
		}
	}
}
