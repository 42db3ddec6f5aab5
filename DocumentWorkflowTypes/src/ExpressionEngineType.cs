/*
 * Engine that evaluates an expression: .NET, SQL, ERP queries or C# script.
 */
namespace DocumentWorkflow.Types
{
    public enum ExpressionEngineType
    {
        DotNet = 0,
        Sql = 1,
        ERPSql = 2,
        ERPOql = 3,
        CsScript = 4,
        SqlQueryStringKey = 5,
    }
}
