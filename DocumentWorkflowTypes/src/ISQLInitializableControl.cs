/*
 * Describes how a control gets its initial value. InitType picks a SQL query with a column and
 * optional company, or C# script parts. InitOrder, IsInitiatedEveryTime, IsInit and InitRequired
 * control order, repetition and need.
 */
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public interface ISQLInitializableControl
    {
        WorkflowControlInitType InitType { get; set; }

        string ColumnName { get; set; }

        string SqlQuery { get; set; }

        string CsScriptNameInit { get; set; }

        string CsScriptReferencesInit { get; set; }

        string CsScriptGeneratedInit { get; set; }

        string CsScriptUserInit { get; set; }

        int? InitSqlCompanyId { get; set; }

        ControlType GetControlType();

        bool IsInitiatedEveryTime { get; set; }

        int? InitOrder { get; set; }

        bool IsInit { get; set; }

        bool InitRequired { get; set; }
    }
}
