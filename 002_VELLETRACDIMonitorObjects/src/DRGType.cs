using System;
using VELLETRA.CDIMonitorObjects;

namespace VELLETRA.CDIMonitorObjects
{
	// Type of DRG weights to use/retrieve
	public enum DRGType 
	{
		/// <summary>
		/// None is listed first, so it is the enum's default value, 0.
		/// </summary>
		None,
		CMS,
		APR,
		CMI,
		AP
	}
}
