using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Renlera.DEC.Tests
{
	/// <summary>
	/// Plays the user for the modal dialogs a job shows: each step waits for an open form whose type
	/// name it gives, then acts on it. After 20 seconds every open form is closed, so a test fails
	/// rather than hangs.
	/// </summary>
	public class Dialogs : IDisposable
	{
		private Queue steps = new Queue();
		private Timer timer = new Timer();
		private DateTime deadline = DateTime.Now.AddSeconds(20);

		public Dialogs()
		{
			timer.Interval = 100;
			timer.Tick += new EventHandler(Tick);
			timer.Start();
		}

		public int Pending
		{
			get { return steps.Count; }
		}

		public void On(string formType, Action<Form> action)
		{
			steps.Enqueue(new object[] { formType, action });
		}

		public static Control Find(Form form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}

		public static void Click(Form form, string buttonName)
		{
			((Button)Find(form, buttonName)).PerformClick();
		}

		private void Tick(object sender, EventArgs e)
		{
			if (DateTime.Now > deadline)
			{
				for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
					Application.OpenForms[i].Close();
				return;
			}
			if (steps.Count == 0)
				return;
			object[] step = (object[])steps.Peek();
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form form = Application.OpenForms[i];
				if (form.Visible && form.GetType().Name == (string)step[0])
				{
					// Acting later, outside the tick, lets the timer go on ticking in a dialog that the action opens.
					steps.Dequeue();
					form.BeginInvoke((Action<Form>)step[1], form);
					return;
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
		}

		/// <summary>What the report stand-in printed while the job ran, one string a page.</summary>
		public static string[] Printed(Action job)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				job();
			}
			finally
			{
				Console.SetOut(console);
			}
			string[] pages = output.ToString().Replace("\r", "").Split(new string[] { "== printer " }, StringSplitOptions.RemoveEmptyEntries);
			return pages;
		}

		public static DataSet Sample(string name)
		{
			DataSet dataSet = new DataSet();
			dataSet.ReadXml(Path.Combine(Path.GetDirectoryName(typeof(Dialogs).Assembly.Location), name));
			return dataSet;
		}
	}
}
