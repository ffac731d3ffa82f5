using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelraFen;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// Builder for a RichTextBox that caps the number of lines it keeps and can scroll to the end.
	/// </summary>
	public class RichTextBoxBuilder : ControlBuilder<RichTextBoxBuilder>
	{
		/// <summary>
		/// Upper bound on lines kept by AppendLine; the default is 1000.
		/// </summary>
		private int maxLines = 1000;

		public RichTextBoxBuilder(RichTextBox richTextBox)
			: base(richTextBox)
		{
		}

		public RichTextBox RichTextBox
		{
			get { return (RichTextBox)Control; }
		}

		public RichTextBoxBuilder AppendLine(string line)
		{
			RichTextBox.SuspendLayout();

			// Drops leading lines until there is room for one more, so after the append the box
			// holds at most maxLines lines of text. Lines ends with the empty line after the last
			// newline, so with maxLines 1000 and 1000 lines present, one line goes.
			while (RichTextBox.Lines.Length > maxLines)
			{
				// remove first line
				var length = RichTextBox.Lines[0].Length;
				// Cuts the first line plus its newline, which the box keeps as a single '\n', from
				// the front; reassigning Text rewrites the whole content on each pass.
				RichTextBox.Text = RichTextBox.Text.Substring(length + 1);
			}

			RichTextBox.AppendText(line);
			RichTextBox.AppendText(Environment.NewLine);
			// Keeps the newest appended line in view.
			ScrollToBottom();

			RichTextBox.ResumeLayout();

			return this;
		}

		/// <summary>
		/// Takes effect on the next AppendLine; lines already present are trimmed only then.
		/// </summary>
		public RichTextBoxBuilder MaxLines(int value)
		{
			maxLines = value;
			return this;
		}

		public RichTextBoxBuilder Multiline()
		{
			RichTextBox.Multiline = true;
			return this;
		}

		[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass")]
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

		public RichTextBoxBuilder ReadOnly(bool windowBackColor)
		{
			RichTextBox.ReadOnly = true;
			if (windowBackColor)
			{
				RichTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
			}

			return this;
		}

		public RichTextBoxBuilder ScrollBars(RichTextBoxScrollBars value)
		{
			RichTextBox.ScrollBars = value;
			return this;
		}

		public RichTextBoxBuilder ScrollToBottom()
		{
			// Sends WM_VSCROLL with SB_BOTTOM; reading Handle creates the window handle if it does
			// not exist yet.
			SendMessage(RichTextBox.Handle, 0x115, (IntPtr)7, IntPtr.Zero);
			return this;
		}
	}
}
