// Stand-in for the Workbook and Sheets of Microsoft.Office.Interop.Excel (Excel, not available
// here). Close with saveChanges true writes the workbook as an XML Spreadsheet 2003
// (SpreadsheetML) file, which Excel and LibreOffice open and any XML reader can read back.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
	public class Workbook
	{
		private Sheets sheets = new Sheets();

		internal Workbook()
		{
			sheets.Add(null, null, null, null);
		}

		public Sheets Worksheets
		{
			get { return sheets; }
		}

		public Sheets Sheets
		{
			get { return sheets; }
		}

		public void Close(object saveChanges, object filename, object routeWorkbook)
		{
			if (!Convert.ToBoolean(saveChanges))
				return;
			const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
			XmlTextWriter writer = new XmlTextWriter((string)filename, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
			writer.WriteStartElement("Workbook", ns);
			writer.WriteAttributeString("xmlns", "ss", null, ns);
			for (int s = 1; s <= sheets.Count; s++)
			{
				Worksheet sheet = sheets[s];
				writer.WriteStartElement("Worksheet", ns);
				writer.WriteAttributeString("Name", ns, sheet.Name);
				writer.WriteStartElement("Table", ns);
				for (int row = 1; row <= sheet.RowCount; row++)
				{
					writer.WriteStartElement("Row", ns);
					for (int column = 1; column <= sheet.ColumnCount; column++)
					{
						writer.WriteStartElement("Cell", ns);
						object value = sheet.GetCell(row, column);
						if (value != null)
						{
							bool number = value is double || value is int || value is decimal;
							writer.WriteStartElement("Data", ns);
							writer.WriteAttributeString("Type", ns, number ? "Number" : "String");
							writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Close();
		}
	}

	public class Sheets
	{
		private ArrayList list = new ArrayList();
		private Worksheet active;
		private int created = 0;

		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>Sheets are numbered from 1.</summary>
		public Worksheet this[object index]
		{
			get { return (Worksheet)list[Convert.ToInt32(index) - 1]; }
		}

		/// <summary>Without a position, as Excel does, the new sheet goes before the active one and becomes active.</summary>
		public object Add(object before, object after, object count, object type)
		{
			created++;
			Worksheet sheet = new Worksheet(this, "Sheet" + created);
			list.Insert(active == null ? list.Count : list.IndexOf(active), sheet);
			active = sheet;
			return sheet;
		}

		internal void Remove(Worksheet sheet)
		{
			list.Remove(sheet);
			if (active == sheet)
				active = list.Count > 0 ? (Worksheet)list[0] : null;
		}
	}
}
