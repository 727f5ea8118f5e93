/*
 * Enumerates two database back ends: Access and SQL Server.
 */
namespace VELLETRA.Data
{
    public enum DatabaseType
    {
        Access,
        SQLServer
    }
}
