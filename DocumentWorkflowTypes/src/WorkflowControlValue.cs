/*
 * Abstract base for every control value, giving a shared change event plus the emptiness and
 * equality checks that each subclass defines. The KnownType attributes let data-contract
 * serialization resolve the listed subclasses where only the base type is declared.
 */
using System;
using System.Runtime.Serialization;
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
    [KnownType(typeof (IntWorkflowControlValue))]
    [KnownType(typeof (DateTimeWorkflowControlValue))]
    [KnownType(typeof (RealWorkflowControlValue))]
    [KnownType(typeof (TextWorkflowControlValue))]
    [KnownType(typeof (BoolWorkflowControlValue))]
    [KnownType(typeof (ListWorkflowControlValue))]
    [KnownType(typeof(DecimalWorkflowControlValue))]
    public abstract class WorkflowControlValue : NotifyObject
    {
        public event EventHandler<WorkflowControlChangedEventArgs> ValueChanged;

        /// <summary>
        /// Subclass setters call this after storing a new value; it is virtual so a subclass can
        /// extend the notification.
        /// </summary>
        internal virtual void OnValueChanged()
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, WorkflowControlChangedEventArgs.Empty);
        }

        public abstract bool HasValue();

        public abstract bool AreEquals(WorkflowControlValue comparedValue);
    }
}
