namespace CDIClient
{
	/// <summary>
	/// Indicates type of form. Used to distinguish between different form types when they are needed.
	/// </summary>
	public enum FormType
	{
		/// <summary>
		/// CDI forms, seed-data reference forms such as AP weights, other forms, or none.
		/// </summary>
		CDI,
		SeedData,
		OtherForm,
		NoForm
	}
}
