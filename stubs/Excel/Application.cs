// Stand-in for Microsoft.Office.Interop.Excel (the Excel program driven through COM, not
// available here): Application, ApplicationClass and Workbooks with the members the exports call.
// Workbooks live in memory; Workbook.Close(true, path, ...) writes them to a file.
namespace Microsoft.Office.Interop.Excel
{
	public enum XlWBATemplate
	{
		xlWBATWorksheet = -4167
	}

	public enum XlSheetVisibility
	{
		xlSheetVisible = -1
	}

	public class Application
	{
		private Workbooks workbooks;

		public Application()
		{
			workbooks = new Workbooks(this);
		}

		public bool Visible { get; set; }

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public Workbook ActiveWorkbook { get; internal set; }

		/// <summary>No Excel process runs, so there is nothing to end.</summary>
		public void Quit()
		{
		}
	}

	public class ApplicationClass : Application
	{
	}

	public class Workbooks
	{
		private Application application;

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		/// <summary>A new workbook holding one blank sheet, as the worksheet template gives; it becomes the active one.</summary>
		public Workbook Add(object template)
		{
			application.ActiveWorkbook = new Workbook();
			return application.ActiveWorkbook;
		}
	}
}
