/*
 * Holds a reference to an ERP document as a nullable id, a nullable type and a display number,
 * packaged as one workflow control value. Only a change of Id raises ValueChanged.
 */
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
    public class ErpDocumentWorkflowControlValueWithType : WorkflowControlValue
    {
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnValueChanged();
                }
            }
        }
        private int? _type;

        public int? Type
        {
            get { return _type; }
            set {
                // Unlike Id, assigning Type stores the value without raising ValueChanged.
                _type = value;
            }
        }
        public string Number { get; set; }

        public override string ToString()
        {
            return this.Number;
        }

        public override bool HasValue()
        {
            // A null Id lifts the comparison to false, so null, zero and negative ids all count as
            // empty.
            return Id > 0;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            if (!(comparedValue is ErpDocumentWorkflowControlValueWithType))
                return false;
            var obj = (ErpDocumentWorkflowControlValueWithType)comparedValue;
            // Number plays no part in equality; two values match only when both Id and Type match,
            // including both being null.
            return obj.Id == Id && obj.Type == Type;
        }
    }
}
