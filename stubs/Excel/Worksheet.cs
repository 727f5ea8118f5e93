// Stand-in for the Worksheet and Range of Microsoft.Office.Interop.Excel (Excel, not available
// here): cells are kept in memory until Workbook.Close writes them.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
	public class Worksheet
	{
		private Sheets sheets;
		private Hashtable cells = new Hashtable();
		internal int RowCount = 0;
		internal int ColumnCount = 0;

		internal Worksheet(Sheets sheets, string name)
		{
			this.sheets = sheets;
			Name = name;
		}

		public string Name { get; set; }

		public XlSheetVisibility Visible { get; set; }

		/// <summary>The range at an A1-style cell reference.</summary>
		public Range get_Range(object cell1, object cell2)
		{
			string reference = ((string)cell1).ToUpper();
			int i = 0;
			int column = 0;
			while (char.IsLetter(reference[i]))
				column = column * 26 + (reference[i++] - 'A' + 1);
			return new Range(this, int.Parse(reference.Substring(i)), column, 1, 1);
		}

		public void Delete()
		{
			sheets.Remove(this);
		}

		internal object GetCell(int row, int column)
		{
			return cells[row + "," + column];
		}

		internal void SetCell(int row, int column, object value)
		{
			// As in Excel, a leading apostrophe only marks text and is not part of the value; an
			// empty value leaves the cell empty.
			string text = value as string;
			if (value == null)
				return;
			cells[row + "," + column] = (text != null && text.StartsWith("'")) ? text.Substring(1) : value;
			if (row > RowCount)
				RowCount = row;
			if (column > ColumnCount)
				ColumnCount = column;
		}
	}

	public class Range
	{
		private Worksheet sheet;
		private int row;
		private int column;
		private int rows;
		private int columns;

		internal Range(Worksheet sheet, int row, int column, int rows, int columns)
		{
			this.sheet = sheet;
			this.row = row;
			this.column = column;
			this.rows = rows;
			this.columns = columns;
		}

		public Range get_Resize(object rowSize, object columnSize)
		{
			return new Range(sheet, row, column, (int)rowSize, (int)columnSize);
		}

		public void set_Value(object rangeValueDataType, object value)
		{
			Value2 = value;
		}

		/// <summary>Writes a two-dimensional array into the cells of the range, from its top left cell.</summary>
		public object Value2
		{
			set
			{
				object[,] values = (object[,])value;
				for (int r = 0; r < rows && r < values.GetLength(0); r++)
				{
					for (int c = 0; c < columns && c < values.GetLength(1); c++)
					{
						sheet.SetCell(row + r, column + c, values[values.GetLowerBound(0) + r, values.GetLowerBound(1) + c]);
					}
				}
			}
		}
	}
}
