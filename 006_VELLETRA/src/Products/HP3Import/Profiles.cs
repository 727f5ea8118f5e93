using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace VELLETRA.Products.HP3Import
{
	/// <summary>
	/// The import profiles, read from and written as a Profiles document:
	/// &lt;Profiles&gt;&lt;Profile&gt;...&lt;/Profile&gt;...&lt;/Profiles&gt;.
	/// </summary>
	public class Profiles : CollectionBase
	{
		#region CONSTRUCTORS

		public Profiles()
		{
		}

		/// <summary>
		/// Loads the profiles from a file whose root element is Profiles.
		/// </summary>
		public Profiles(string xmlFilePath)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlFilePath);
			Load(xmlDoc.SelectSingleNode("/Profiles"));
		}

		/// <summary>
		/// Loads the profiles from the Profile children of a Profiles node.
		/// </summary>
		public Profiles(XmlNode profilesNode)
		{
			Load(profilesNode);
		}

		#endregion

		#region METHODS

		public Profile this[int index]
		{
			get { return (Profile)this.List[index]; }
		}

		public void Add(Profile profile)
		{
			this.List.Add(profile);
		}

		public void Remove(Profile profile)
		{
			this.List.Remove(profile);
		}

		/// <summary>
		/// Returns the Profiles document, without an XML declaration.
		/// </summary>
		public string GetXML()
		{
			StringWriter text = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				writer.WriteStartElement("Profiles");
				foreach (Profile profile in this.List)
					profile.WriteXml(writer);
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		private void Load(XmlNode profilesNode)
		{
			foreach (XmlNode profileNode in profilesNode.SelectNodes("Profile"))
				this.List.Add(new Profile(profileNode));
		}

		#endregion
	}
}
