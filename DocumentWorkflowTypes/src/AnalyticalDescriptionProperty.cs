/*
 * Links one analytical description property, known by PropertyName, to a workflow control and
 * optionally a multi-line column, and reports whether each is attached. Setting the control calls
 * NotifyOfPropertyChange and then raises OnADPropertyChanged with PropertyName. Setting the column
 * calls only NotifyOfPropertyChange. OnAnalyticalDescriptionPropertyChanged lets callers raise the
 * same event directly.
 */
using System;
using DocumentWorkflow;

namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionProperty : NotifyObject
    {
        public event EventHandler<string> OnADPropertyChanged;

        private MultiLineControlColumn _referencedColumn;

        private WorkflowControl _referencedControlId;

        public bool IsMultilineMappedColumn { get; set; }

        public MultiLineControlColumn ReferencedColumn
        {
            get
            {
                return _referencedColumn;
            }
            set
            {
                // A column whose Name is null is stored as null, so HasColumnAttached then reports
                // false.
                if (value != null && value.Name == null)
                    _referencedColumn = null;
                else
                    _referencedColumn = value;
                NotifyOfPropertyChange(() => ReferencedColumn);
            }
        }

        public bool HasControlAttached => ReferencedControlId != null && ReferencedControlId.Position >= 0;

        /// <summary>
        /// A control counts as attached from position 0, but a column only from position 1, so a
        /// column at position 0 is not attached.
        /// </summary>
        public bool HasColumnAttached => ReferencedColumn != null && ReferencedColumn.Position > 0;

        public string PropertyName { get; set; }

        public WorkflowControl ReferencedControlId
        {
            get { return _referencedControlId; }
            set
            {
                _referencedControlId = value;
                NotifyOfPropertyChange(() => ReferencedControlId);
                OnPropertyADChanged();
            }
        }

        public int? DocumentGroupType { get; set; }

        public int Required { get; set; }

        public int ControlTypeId { get; set; }

        public virtual void OnAnalyticalDescriptionPropertyChanged()
        {
            OnADPropertyChanged?.Invoke(this, PropertyName);
        }

        protected virtual void OnPropertyADChanged()
        {
            OnADPropertyChanged?.Invoke(this, PropertyName);
        }
    }
}
