/*
 * Enumerates two SQL package kinds: a statement or a dataset.
 */
namespace VELLETRA.Data
{
    public enum SqlPackageType
    {
        SqlStatement,
        Dataset
    }
}
