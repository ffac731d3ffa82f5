/*
 * Carries the options of a file open or save dialog as plain read-write properties, with no checks
 * and no defaults of their own; fields start at false, null and zero.
 */
namespace WelraFen
{
	/// <summary>
	/// Settings of a file open or save dialog; the chosen file names come back in FileName and
	/// FileNames.
	/// </summary>
	public class ChooseFileSettings
	{
		private bool addExtension;
		/// <summary>
		/// Only stored; this class looks at no file or folder itself, and the same goes for
		/// checkPathExists.
		/// </summary>
		private bool checkFileExists;
		private bool checkPathExists;
		/// <summary>
		/// Stored as given; nothing here adds or strips a leading dot.
		/// </summary>
		private string defaultExtension;
		/// <summary>
		/// fileName and fileNames are independent: setting one leaves the other unchanged.
		/// </summary>
		private string fileName;
		private string[] fileNames;
		private string filter;
		private int filterIndex;
		private string initialDirectory;
		private bool multiselect;
		private bool supportMultiDottedExtensions;
		private string title;

		public bool AddExtension
		{
			get { return addExtension; }
			set { addExtension = value; }
		}

		public bool CheckFileExists
		{
			get { return checkFileExists; }
			set { checkFileExists = value; }
		}

		public bool CheckPathExists
		{
			get { return checkPathExists; }
			set { checkPathExists = value; }
		}

		public string DefaultExtension
		{
			get { return defaultExtension; }
			set { defaultExtension = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public string[] FileNames
		{
			// Returns the same array that was set, not a copy, so changes to its items show
			// through.
			get { return fileNames; }
			set { fileNames = value; }
		}

		public string Filter
		{
			get { return filter; }
			set { filter = value; }
		}

		/// <summary>
		/// Stored without range checks against the entries of Filter.
		/// </summary>
		public int FilterIndex
		{
			get { return filterIndex; }
			set { filterIndex = value; }
		}

		public string InitialDirectory
		{
			get { return initialDirectory; }
			set { initialDirectory = value; }
		}

		public bool Multiselect
		{
			get { return multiselect; }
			set { multiselect = value; }
		}

		public bool SupportMultiDottedExtensions
		{
			get { return supportMultiDottedExtensions; }
			set { supportMultiDottedExtensions = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}
	}
}
