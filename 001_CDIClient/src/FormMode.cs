namespace CDIClient
{
	/// <summary>
	/// Dentotes the different modes of a data form which indicate the current availiable actions
	/// </summary>
	public enum FormMode
	{
		/// <summary>
		/// View shows a loaded record, Edit allows changes, Blank has no record loaded.
		/// </summary>
		View,
		Edit,
		Blank,
	}

}
