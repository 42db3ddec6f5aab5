/*
 * Pairs a workflow control definition with its current value and relays that value's changes
 * through its own ValueChanged event. An implicit conversion turns the pair into a
 * ControlToSaveEntity, choosing which storage columns to fill from the control's type. The value
 * subscription follows whichever object is currently assigned, and Clone produces a shallow copy.
 */
using System;
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
    public class WorkflowControlWithValue : NotifyObject
    {
        /// <summary>
        /// Raised whenever the currently attached value raises its own ValueChanged, so listeners
        /// need not resubscribe when Value is replaced.
        /// </summary>
        public event EventHandler<WorkflowControlChangedEventArgs> ValueChanged;

        /// <summary>
        /// Only the columns for the control's type are filled; types with no branch here leave
        /// everything except DKO_Id unset.
        /// </summary>
        public static implicit operator ControlToSaveEntity(WorkflowControlWithValue wc)
        {
            var output = new ControlToSaveEntity();
            output.DKO_Id = wc.Control.Id;
            var controlType = wc.Control.GetControlType();
            if (controlType == ControlType.Int)
            {
                // In this and most branches below, the value must be of the type matching the
                // control; a null or different value makes the member access throw.
                output.ValueInt = (wc.Value as IntWorkflowControlValue).Value;
            }
            else
            {
                if (controlType == ControlType.Bool)
                {
                    var boolValue = (wc.Value as BoolWorkflowControlValue).Value;
                    // A boolean is stored as an integer: true becomes 1, false 0, and null stays
                    // null.
                    output.ValueInt = !boolValue.HasValue
                        ? null 
                        : new int?(Convert.ToInt32(boolValue.GetValueOrDefault()));
                }
                else if (controlType == ControlType.ERPDocument)
                {
                    var erpVal = wc.Value as ErpDocumentWorkflowControlValue;
                    // The document id goes to GIDId and its display number to Number.
                    output.GIDId = erpVal.Id;
                    output.Number = erpVal.Number;
                }
                else if (controlType == ControlType.Real)
                {
                    output.ValueReal = (wc.Value as RealWorkflowControlValue).Value;
                }
                else if (controlType == ControlType.Decimal)
                {
                    output.ValueDecimal = (wc.Value as DecimalWorkflowControlValue).Value;
                }
                else if (controlType == ControlType.DateTime)
                {
                    output.ValueDate = (wc.Value as DateTimeWorkflowControlValue).Value;
                }
                else if (controlType == ControlType.String)
                {
                    output.ValueString = (wc.Value as TextWorkflowControlValue).Value;
                }
                else if (controlType == ControlType.ERPContractor)
                {
                    var contractorControlVal = wc.Value as ContractorWorkflowControlValue;
                    // Contractors and articles both store their id in ValueInt and their name in
                    // ValueString.
                    output.ValueInt = contractorControlVal.Id;
                    output.ValueString = contractorControlVal.Name;
                }
                else if (controlType == ControlType.ERPArticle)
                {
                    var articleControlVal = wc.Value as ArticleWorkflowControlValue;
                    output.ValueInt = articleControlVal.Id;
                    output.ValueString = articleControlVal.Name;
                }
                else if (controlType == ControlType.List)
                {

                    var listControlVal = wc.Value as ListWorkflowControlValue;
                    // A missing value or missing selection leaves all three list columns null
                    // instead of throwing.
                    output.ValueListPos =  (listControlVal != null && listControlVal.Value != null) ? listControlVal.Value.Id : new int?();
                    output.ValueListPosStr = listControlVal == null || listControlVal.Value == null
                            ? null
                            : listControlVal.Value.StringId;
                    output.ValueString = (listControlVal == null || listControlVal.Value == null)
                        ? null
                        : listControlVal.Value.Name;
                    
                    // The control itself must be a ListWorkflowControl, or this cast throws.
                    output.ObserverModeUsed = ((ListWorkflowControl)wc.Control).ObserverModeUsed;
                }
                else if (controlType == ControlType.DocumentOwner)
                {
                    var documentOwnerControlVal = wc.Value as DocumentOwnerControlValue;
                    // Like the list branch, tolerates a missing value or owner and then writes
                    // nulls.
                    output.ValueInt = (documentOwnerControlVal != null && documentOwnerControlVal.Value != null)
                            ? documentOwnerControlVal.Value.Id
                            : new int?();
                    output.ValueString = (documentOwnerControlVal == null || documentOwnerControlVal.Value == null)
                        ? null
                        : documentOwnerControlVal.Value.Name;
                }
                else if (controlType == ControlType.RelatedDocuments)
                {
                }
                else if (controlType == ControlType.AnalyticalDescription)
                {
                    var descriptionVal = wc.Value as AnalyticalDescriptionWorkflowControlValue;
                    output.ValueInt = descriptionVal.Id;
                    output.GIDId = descriptionVal.DocumentId;
                    // ValueString prefers the child document number; with child "A/1" and document
                    // "D/2", ValueString is "A/1" and Number is "D/2".
                    output.ValueString = descriptionVal.ChildDocumentNumber ?? descriptionVal.DocumentNumber;
                    output.Number = descriptionVal.DocumentNumber;
                }
                else if (controlType == ControlType.Url)
                {
                    var urlControlValue = wc.Value as UrlWorkflowControlValue;
                    // The address goes to ValueString and the display text to Number; a missing
                    // value leaves both null.
                    output.ValueString = urlControlValue == null ? null : urlControlValue.Url;
                    output.Number = urlControlValue == null ? null : urlControlValue.DisplayText;
                }
            }
            return output;
        }

        /// <summary>
        /// Setting this directly raises no property change notification.
        /// </summary>
        public WorkflowControl _control { get; set; }

        public WorkflowControl Control
        {
            get { return _control; }
            set
            {
                _control = value;
                NotifyOfPropertyChange(() => Control);
            }
        }

        private WorkflowControlValue __value;

        /// <summary>
        /// Setting this directly re-wires the subscription but raises only the before-change
        /// notification, not the Value change that the Value setter adds.
        /// </summary>
        public WorkflowControlValue _value
        {
            get { return __value; }
            set
            {
                // Detaching the old value stops a replaced value from still triggering this
                // wrapper's event.
                if (__value != null)
                {
                    __value.ValueChanged -= __value_ValueChanged;
                }
                __value = value;
                if (__value != null)
                {
                    __value.ValueChanged += __value_ValueChanged;
                }
                NotifyOfBeforePropertyChange(() => _value);
            }
        }

        /// <summary>
        /// Re-raises with this wrapper as sender, so subscribers see the control pair rather than
        /// the inner value.
        /// </summary>
        public void __value_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, WorkflowControlChangedEventArgs.Empty);
        }

        public WorkflowControlValue Value
        {
            get { return _value; }
            set
            {
                // Going through _value keeps the change subscription in step with the new value.
                _value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }

        public WorkflowControlWithValue Clone()
        {
            // The copy is shallow: it shares Control and Value with the original, and the shared
            // value stays subscribed only to the original's handler, so its changes are relayed by
            // the original, not the clone.
            return (WorkflowControlWithValue)MemberwiseClone();
        }

        public override string ToString()
        {
            // Falls back to the type name when no control is attached.
            if (Control != null)
                return Control.Name;
            return base.ToString();
        }
    }
}
