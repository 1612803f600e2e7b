// Stand-in for the number box of the maker's SmartControl library, which can't be had: a TextBox
// whose State says whether its text is a number that AllowMinus, IntLength and DecLength allow.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Renlera.Common.SmartControl
{
	public enum ControlState
	{
		Default,
		Warning,
		Error
	}

	public class scNumberTextBox : TextBox
	{
		public bool AllowMinus;
		public int IntLength;
		public int DecLength;
		public int MaxLength2;
		public int MinLength;
		public string Caption;
		public string Comment;
		public bool EnterChangeFocus;
		public bool UpDownChangeFocus;
		public Color ErrorBackColor;
		public Color WarningBackColor;
		public Color FocusedBackColor;
		private ControlState state;
		private Color normalBackColor = SystemColors.Window;

		public ControlState State
		{
			get { return state; }
			set
			{
				if (state == ControlState.Default)
					normalBackColor = BackColor;
				state = value;
				if (state == ControlState.Error)
					BackColor = ErrorBackColor;
				else if (state == ControlState.Warning)
					BackColor = WarningBackColor;
				else
					BackColor = normalBackColor;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			string pattern = "^" + (AllowMinus ? "-?" : "") + "[0-9]{1," + IntLength + "}([.][0-9]{1," + DecLength + "})?$";
			State = IntLength > 0 && Regex.IsMatch(Text, pattern) ? ControlState.Default : ControlState.Error;
			base.OnTextChanged(e);
		}
	}
}
