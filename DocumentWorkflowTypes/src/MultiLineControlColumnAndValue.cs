/*
 * Pairs a column with its value and re-raises the value's ValueChanged as this object's own
 * ValueChanged event, with this object as the sender.
 */
using Newtonsoft.Json;
using System;

namespace DocumentWorkflow.Types
{
    public class MultiLineControlColumnAndValue : NotifyObject
    {
        public MultiLineControlColumn Column { get; set; }
        /// <summary>
        /// JsonIgnore keeps this alias of Column out of the JSON, so the column is written only
        /// once.
        /// </summary>
        [JsonIgnore]
        public MultiLineControlColumn Control
        {
            get { return Column; }
        }

        private WorkflowControlValue __value;
        public WorkflowControlValue Value
        {
            // Reads and writes go through _value, which moves the event subscription; the
            // notification follows once the new value is hooked.
            get { return _value; }
            set
            {
                _value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }

        public event EventHandler<WorkflowControlChangedEventArgs> ValueChanged;

        /// <summary>
        /// Forwards the event with WorkflowControlChangedEventArgs.Empty; with no subscribers,
        /// nothing happens.
        /// </summary>
        private void __value_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, WorkflowControlChangedEventArgs.Empty);
            }
        }

        public WorkflowControlValue _value
        {
            get
            {
                return __value;
            }
            set
            {
                // Unhooks the old value first so it no longer raises this object's event, then
                // hooks the new one; a null on either side is skipped.
                if (__value != null)
                {
                    __value.ValueChanged -= __value_ValueChanged;
                }

                __value = value;

                if (__value != null)
                {
                    __value.ValueChanged += __value_ValueChanged;
                }
            }
        }
    }
}
