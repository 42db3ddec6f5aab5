/*
 * Holds rows of fields for a multi-line control and forwards changes to the row collection through
 * its own CollectionChanged event rather than ValueChanged. Replacing the collection moves the
 * forwarding subscription to the new one.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class MultilineControlValue : WorkflowControlValue
    {
        public event EventHandler CollectionChanged;
        internal void OnCollectionChanged(EventArgs e)
        {
            var handler = this.CollectionChanged;
            if (handler != null)
                handler(this, e);
        }

        public override bool HasValue()
        {
            // True as soon as any field in any row has a value; rows with only empty fields count
            // as empty.
            return Values != null && Values.Any(x => x.Fields.Any(f => f.Value.HasValue()));
        }

        public MultilineControlValue()
        {
            // Assigned through Values so the collection handler is attached from the start.
            Values = new ObservableCollection<MultilineControlRow>();
        }

        
        void Values_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnCollectionChanged(e);
        }

        /// <summary>
        /// Setting this property directly bypasses the subscription handling in Values.
        /// </summary>
        public ObservableCollection<MultilineControlRow> _values { get; set; }

        public ObservableCollection<MultilineControlRow> Values
        {
            get { return this._values; }
            set
            {
                if (_values != null)
                {
                    // The old collection is detached so its later changes are no longer forwarded.
                    _values.CollectionChanged -= Values_CollectionChanged;
                }
                // The new collection must be non-null, since it is subscribed before being stored.
                value.CollectionChanged += Values_CollectionChanged;
                _values = value;
            }
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // Any compared value is reported equal.
            return true;
        }
    }
}
