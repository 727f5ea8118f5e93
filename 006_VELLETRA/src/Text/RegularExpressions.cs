namespace VELLETRA.Text
{
	/// <summary>
	/// Regular expressions shared by the validators.
	/// </summary>
	public class RegularExpressions
	{
		/// <summary>
		/// A whole e-mail address in the addr-spec form of RFC 2822: dot-atom local part and domain.
		/// </summary>
		public const string EmailRFC2822 = @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$";
	}
}
