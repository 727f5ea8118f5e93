/*
 * Declares a delegate that maps a grid row number to an icon index.
 */
using CDIClient;



namespace CDIClient
{
	public delegate int delegateGetIconIndexForRow(int row);
}
