using System;
using System.Collections;
using System.Xml;

namespace VELLETRA.Products.HP3Import
{
	/// <summary>
	/// The fields of a profile's data line, in line order.
	/// </summary>
	public class DataFields : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Reads DataField elements:
		/// &lt;DataField&gt;&lt;FieldName/&gt;&lt;DataType/&gt;&lt;StartPosition/&gt;&lt;Length/&gt;&lt;RequiredIndicator/&gt;&lt;/DataField&gt;.
		/// </summary>
		public DataFields(XmlNodeList dataFieldNodes)
		{
			foreach (XmlNode dataFieldNode in dataFieldNodes)
				this.InnerList.Add(new DataField(dataFieldNode));
		}
	}
}
