/*
 * Fluent builder wrapping a text box, with chainable setters for multiline, read-only, scroll bars
 * and scrolling to the end.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelraFen;

namespace WelraFen.FluentWindows
{
	public class TextBoxBuilder : ControlBuilder<TextBoxBuilder>
	{
		public TextBoxBuilder(TextBoxBase textBox)
			: base(textBox)
		{
		}

		public TextBox TextBox
		{
			// The cast requires the wrapped control to be a TextBox; any other TextBoxBase throws
			// InvalidCastException here.
			get { return (TextBox)Control; }
		}

		public TextBoxBuilder Multiline()
		{
			TextBox.Multiline = true;
			return this;
		}

		[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass")]
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

		public TextBoxBuilder ReadOnly(bool windowBackColor)
		{
			TextBox.ReadOnly = true;
			// With true, the background is set to the system window color.
			if (windowBackColor)
			{
				TextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
			}

			return this;
		}

		public TextBoxBuilder ScrollBars(ScrollBars value)
		{
			TextBox.ScrollBars = value;
			return this;
		}

		public TextBoxBuilder ScrollToBottom()
		{
			// Sends a scroll message directly to the native control through user32, which needs
			// the control's window handle.
			SendMessage(TextBox.Handle, 0x115, (IntPtr)7, IntPtr.Zero);
			return this;
		}
	}
}
