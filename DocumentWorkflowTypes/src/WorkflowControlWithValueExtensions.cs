
/*
 * Reduces a control and its value to a ControlSummary. In script mode, list controls become a
 * ListControlSummary carrying list settings, and ERP controls carry the raw value object; every
 * other case carries only the value's text.
 */
namespace DocumentWorkflow.Types
{
    public static class WorkflowControlWithValueExtensions
    {
        public static ControlSummary GetControlSummary(this WorkflowControlWithValue wc, bool csScript = false)
        {
            var controlType = wc.Control.GetControlType();
            // List flags become bytes: search-any-string mode gives FilterType 1, and a text
            // identifier type gives IdType 1, otherwise 0.
            if (controlType == ControlType.List && csScript)
            {
                var listWc = wc.Control as ListWorkflowControl;
                return new ListControlSummary
                {
                    Id = wc.Control.Id,
                    Type = controlType,
                    Name = wc.Control.Name,
                    WorkType = (int)listWc.ComboType,
                    FilterType = (byte)(listWc.IsSearchForAnyStringModeEnabled ? 1 : 0),
                    IdType = (byte)(listWc.InitIdentifierType == WorkflowControlIdentifierType.Text ? 1 : 0),
                    ValueObject = wc.Value
                };
            }

            var output = new ControlSummary()
            {
                Id = wc.Control.Id,
                Type = controlType,
                Name = wc.Control.Name
            };
            // For ERP controls in script mode the value object is passed as is; document controls
            // also pass the control's Type in Id2, which requires the control to be an
            // ErpDocumentWorkflowControl.
            if ((output.Type == ControlType.ERPContractor || output.Type == ControlType.ERPArticle || output.Type == ControlType.ERPDocument) && csScript)
            {
                output.ValueObject = wc.Value;
                if (output.Type == ControlType.ERPDocument)
                {
                    output.Id2 = (wc.Control as ErpDocumentWorkflowControl).Type;
                }
            }
            else
            {
                // Empty values yield null rather than their text, so an empty int control gives
                // null instead of "0".
                output.Value = wc.Value != null && wc.Value.HasValue() ? wc.Value.ToString() : null;
            }

            return output;
        }

    }
}
