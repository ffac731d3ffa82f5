/*
 * Holds the settings of one declared list view column: alignment, optional text formatter, header
 * text and value type. AddItem reads Alignment and FormatFunc for each value; HeaderText and
 * ValueType are only assigned in the code here.
 */
using System;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class ListViewColumn
	{
		private HorizontalAlignment alignment;
		private Func<object, string> formatFunc;
		private string headerText;
		private Type valueType;

		public HorizontalAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		public Func<object, string> FormatFunc
		{
			get { return formatFunc; }
			set { formatFunc = value; }
		}

		public string HeaderText
		{
			get { return headerText; }
			set { headerText = value; }
		}

		public Type ValueType
		{
			get { return valueType; }
			set { valueType = value; }
		}
	}
}
