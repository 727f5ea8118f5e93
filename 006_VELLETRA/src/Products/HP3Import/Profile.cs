using System;
using System.Xml;

namespace VELLETRA.Products.HP3Import
{
	/// <summary>
	/// One import profile: where the fixed-width data file is (a network path or an FTP site),
	/// the first row to import and the fields of each line.
	/// </summary>
	public class Profile
	{
		#region PROPERTIES

		public string ProfileName { get; set; } = "";
		public bool NetworkFileIndicator { get; set; }
		public string NetworkFilePath { get; set; } = "";
		public string FTPHost { get; set; } = "";
		public string FTPFilePath { get; set; } = "";
		public string FTPUserName { get; set; } = "";
		public string FTPPassword { get; set; } = "";

		/// <summary>
		/// The 1-based line at which the data starts.
		/// </summary>
		public int BeginImportRow { get; set; } = 1;

		/// <summary>
		/// The fields of each line; null on a new profile until they are set.
		/// </summary>
		public DataFields DataFields { get; set; }

		#endregion

		#region CONSTRUCTORS

		public Profile()
		{
		}

		/// <summary>
		/// Reads a Profile element. Missing elements keep their defaults.
		/// </summary>
		internal Profile(XmlNode profileNode)
		{
			this.ProfileName = Text(profileNode, "ProfileName", this.ProfileName);
			this.NetworkFileIndicator = Convert.ToBoolean(Text(profileNode, "NetworkFileIndicator", this.NetworkFileIndicator.ToString()));
			this.NetworkFilePath = Text(profileNode, "NetworkFilePath", this.NetworkFilePath);
			this.FTPHost = Text(profileNode, "FTPHost", this.FTPHost);
			this.FTPFilePath = Text(profileNode, "FTPFilePath", this.FTPFilePath);
			this.FTPUserName = Text(profileNode, "FTPUserName", this.FTPUserName);
			this.FTPPassword = Text(profileNode, "FTPPassword", this.FTPPassword);
			this.BeginImportRow = Convert.ToInt32(Text(profileNode, "BeginImportRow", this.BeginImportRow.ToString()));
			this.DataFields = new DataFields(profileNode.SelectNodes("DataFields/DataField"));
		}

		#endregion

		#region METHODS

		internal void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Profile");
			writer.WriteElementString("ProfileName", this.ProfileName);
			writer.WriteElementString("NetworkFileIndicator", this.NetworkFileIndicator.ToString().ToLower());
			writer.WriteElementString("NetworkFilePath", this.NetworkFilePath);
			writer.WriteElementString("FTPHost", this.FTPHost);
			writer.WriteElementString("FTPFilePath", this.FTPFilePath);
			writer.WriteElementString("FTPUserName", this.FTPUserName);
			writer.WriteElementString("FTPPassword", this.FTPPassword);
			writer.WriteElementString("BeginImportRow", this.BeginImportRow.ToString());
			writer.WriteStartElement("DataFields");
			if (this.DataFields != null)
				foreach (DataField dataField in this.DataFields)
					dataField.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// The text of a child element, or the default when the element is missing or empty.
		/// </summary>
		internal static string Text(XmlNode node, string name, string defaultText)
		{
			XmlNode child = node.SelectSingleNode(name);
			return child == null || child.InnerText == "" ? defaultText : child.InnerText;
		}

		#endregion
	}
}
