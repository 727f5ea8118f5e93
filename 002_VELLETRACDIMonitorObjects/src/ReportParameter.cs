/*
 * Holds one report parameter: its record ID, name, CrystalParameterName, a data type string, a
 * value and a list of options. The constructor that takes a DatabaseAccess also loads the options
 * for the parameter's record ID through ReportParameterOptions; the other constructors leave the
 * list empty.
 */
using VELLETRA.Data;
using System.Data.OleDb;
using System.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportParameter
	{
		private int recID;
		private string name = "";
		private string crystalParameterName = "";
		private string dataType = "";
		/// <summary>
		/// Untyped, and nothing here checks it against DataType.
		/// </summary>
		private object dataValue;
		private ArrayList parameterOptions = new ArrayList();

		public ReportParameter(string name, string crystalParameterName, string dataType, object dataValue)
		{
			this.name = name;
			this.crystalParameterName = crystalParameterName;
			this.dataType = dataType;
			this.DataValue = dataValue;
		}

		public ReportParameter(DatabaseAccess dbAccess, int recID, string name, string crystalParameterName, string dataType, object dataValue)
		{
			// recID is assigned before the options query below, which looks up options by it.
			this.recID = recID;
			this.name = name;
			this.crystalParameterName = crystalParameterName;
			this.dataType = dataType;
			this.DataValue = dataValue;
			this.parameterOptions = ReportParameterOptions.GetParameterOptions (dbAccess, this.recID);
		}

		public ReportParameter()
		{
			
		}

		#region Getters/Setters
		public int RecID
		{
			get
			{
				return this.recID;
			}
			set
			{
				this.recID = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string CrystalParameterName
		{
			get
			{
				return this.crystalParameterName;
			}
			set
			{
				this.crystalParameterName = value;
			}
		}

		public string DataType
		{
			get
			{
				return this.dataType;
			}
			set
			{
				this.dataType = value;
			}
		}

		public object DataValue
		{
			get
			{
				return this.dataValue;
			}
			set
			{
				this.dataValue = value;
			}
		}

		public ArrayList ParameterOptions
		{
			get
			{
				return this.parameterOptions;
			}
			// Replaces the list reference, so two parameters can end up sharing one ArrayList.
			set
			{
				this.parameterOptions = value;
			}
		}
		#endregion
	}
}
