/*
 * Kind of dimension: normal, account-based or SQL-defined, with Normal as the default zero.
 */
namespace DocumentWorkflow.Types
{
    public enum DimensionType
    {
        Normal = 0,
        Account = 1,
        SQL = 2
    }
}
