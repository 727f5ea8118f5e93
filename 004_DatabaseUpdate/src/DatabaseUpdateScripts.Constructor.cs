/*
 * Gives the class an empty parameterless constructor, so construction sets no state.
 */
namespace DatabaseUpdate
{
	class DatabaseUpdateScripts
	{
		public DatabaseUpdateScripts()
		{
		}
	}
}
