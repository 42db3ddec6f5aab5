/*
 * Describes a workflow control whose value is computed. It lists the related controls it uses and
 * the engine and optional company for evaluating ValueExpression. It also holds the C# script
 * name, references, generated part and user part used on change.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public interface ICalculableWorkflowControl : IEntity
    {
        ObservableCollection<RelatedWorkflowControl> RelatedControls { get; set; }

        ExpressionEngineType ExpressionEngineType { get; set; }

        int? ExpressionCompanyId { get; set; }

        string ValueExpression { get; set; }

        string Name { get; set; }

        string CsScriptNameChange { get; set; }

        string CsScriptGeneratedChange { get; set; }

        string CsScriptUserChange { get; set; }

        string CsScriptReferencesChange { get; set; }
    }
}
