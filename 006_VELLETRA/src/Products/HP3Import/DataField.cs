/*
 * Describes one fixed-width field of a profile's data line. The constructor reads it from a
 * DataField element, and WriteXml writes the same elements back, so a profile survives a save and
 * reload. A missing or empty element falls back to its default through Profile.Text.
 */
using System;
using System.Xml;

namespace VELLETRA.Products.HP3Import
{
	/// <summary>
	/// One fixed-width field of a data line.
	/// </summary>
	public class DataField
	{
		#region PROPERTIES

		public string FieldName { get; set; }

		/// <summary>
		/// Stored in the profile by its name (ImporterDataType.ToString()).
		/// </summary>
		public ImporterDataType DataType { get; set; }

		/// <summary>
		/// The 0-based position of the field's first character.
		/// </summary>
		public int StartPosition { get; set; }

		public int Length { get; set; }
		public bool RequiredIndicator { get; set; }

		#endregion

		#region CONSTRUCTORS

		internal DataField(XmlNode dataFieldNode)
		{
			this.FieldName = Profile.Text(dataFieldNode, "FieldName", "");
			// A missing or empty DataType element gives "", which Enum.Parse rejects with an
			// exception, so every field must name its type.
			this.DataType = (ImporterDataType)Enum.Parse(typeof(ImporterDataType), Profile.Text(dataFieldNode, "DataType", ""));
			this.StartPosition = Convert.ToInt32(Profile.Text(dataFieldNode, "StartPosition", "0"));
			this.Length = Convert.ToInt32(Profile.Text(dataFieldNode, "Length", "0"));
			this.RequiredIndicator = Convert.ToBoolean(Profile.Text(dataFieldNode, "RequiredIndicator", "false"));
		}

		#endregion

		#region METHODS

		internal void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("DataField");
			writer.WriteElementString("FieldName", this.FieldName);
			writer.WriteElementString("DataType", this.DataType.ToString());
			writer.WriteElementString("StartPosition", this.StartPosition.ToString());
			writer.WriteElementString("Length", this.Length.ToString());
			// Lower-cased "true" or "false", which Convert.ToBoolean reads back on load.
			writer.WriteElementString("RequiredIndicator", this.RequiredIndicator.ToString().ToLower());
			writer.WriteEndElement();
		}

		#endregion
	}
}
