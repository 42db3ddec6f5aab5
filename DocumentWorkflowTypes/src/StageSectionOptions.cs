/*
 * Summarises one workflow section's stage options from the options of its controls. Visible,
 * ReadOnly, Required and Init each read true when every relevant control has that option set,
 * false when none does, and null when they are mixed. Setting one pushes the value down to the
 * controls and then re-notifies all four aggregates. ReadOnly, Required and Init consider only
 * controls whose matching Show flag is set, while Visible considers every control.
 */
using System.Linq;
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class StageSectionOptions : NotifyObject, IStageOptions
    {
        private bool? visible;
        private bool? readOnly;
        private bool? required;
        private bool? init;

        public WorkflowSection Section { get; set; }
        public IList<StageControlOptions> ControlsOptions { get; set; }

        /// <summary>
        /// Requires Section to be set, because a null Section makes reading Name throw.
        /// </summary>
        public string Name { get { return Section.Name; } }

        public StageSectionOptions(WorkflowSection s)
        {
            Section = s;
            ControlsOptions = new List<StageControlOptions>();
        }

        public bool? Visible
        {
            get
            {
                // For example, controls with Visible true, false, true match neither check, so the
                // result is null. With no controls both checks hold and the getter returns true.
                bool allVisible = ControlsOptions.All(c => c.Visible);
                bool allNotVisible = ControlsOptions.All(c => !c.Visible);

                if (allVisible)
                    return true;

                else if (allNotVisible)
                    return false;

                else return null;
            }
            set
            {
                // Controls cannot take null, so null is treated as false and every control is
                // hidden.
                visible = value ?? false;
                SetVisibleForControlsOptions(visible.Value);
            }
        }

        public bool? ReadOnly
        {
            get
            {
                // Only controls showing the read-only option count. If none do, both checks hold
                // and the result is true.
                bool allReadOnly = ControlsOptions.Where(c => c.ShowReadOnly).All(c => c.ReadOnly);
                bool allNotReadOnly = ControlsOptions.Where(c => c.ShowReadOnly).All(c => !c.ReadOnly);

                if (allReadOnly)
                    return true;

                else if (allNotReadOnly)
                    return false;

                else return null;
            }
            set
            {
                readOnly = value ?? false;
                SetReadOnlyForControlsOptions(readOnly.Value);
            }
        }

        public bool? Required
        {
            get
            {
                bool allRequired = ControlsOptions.Where(c => c.ShowRequired).All(c => c.Required);
                bool allNotRequired = ControlsOptions.Where(c => c.ShowRequired).All(c => !c.Required);

                if (allRequired)
                    return true;

                else if (allNotRequired)
                    return false;

                else return null;
            }
            set
            {
                required = value ?? false;
                SetRequiredForControlsOptions(required.Value);
            }
        }

        public bool? Init
        {
            get
            {
                bool allInit = ControlsOptions.Where(c => c.ShowInit).All(c => c.Init);
                bool allNotInit = ControlsOptions.Where(c => c.ShowInit).All(c => !c.Init);

                if (allInit)
                    return true;

                else if (allNotInit)
                    return false;

                else return null;
            }
            set
            {
                init = value ?? false;
                SetInitForControlsOptions(init.Value);
            }
        }

        /// <summary>
        /// The setters rely on this so that bindings re-read all four values, which are recomputed
        /// from the controls.
        /// </summary>
        public void RefreshProperties()
        {
            NotifyOfPropertyChange(() => Visible);
            NotifyOfPropertyChange(() => ReadOnly);
            NotifyOfPropertyChange(() => Required);
            NotifyOfPropertyChange(() => Init);
        }

        public void SetVisibleForControlsOptions(bool value)
        {
            foreach (var c in ControlsOptions)
                c.Visible = value;

            RefreshProperties();
        }

        public void SetReadOnlyForControlsOptions(bool value)
        {
            // Controls that do not show the option keep their value. Required and Init below
            // follow the same rule, while Visible changes every control.
            foreach (var c in ControlsOptions.Where(c => c.ShowReadOnly))
                c.ReadOnly = value;

            RefreshProperties();
        }

        public void SetRequiredForControlsOptions(bool value)
        {
            foreach (var c in ControlsOptions.Where(c => c.ShowRequired))
                c.Required = value;

            RefreshProperties();
        }

        public void SetInitForControlsOptions(bool value)
        {
            foreach (var c in ControlsOptions.Where(c => c.ShowInit))
                c.Init = value;

            RefreshProperties();
        }

        /// <summary>
        /// Visible needs at least one control. The others need at least one control showing that
        /// option.
        /// </summary>
        public bool ShowVisible { get { return ControlsOptions.Any(); } }
        public bool ShowReadOnly { get { return ControlsOptions.Any(c => c.ShowReadOnly); } }
        public bool ShowRequired { get { return ControlsOptions.Any(c => c.ShowRequired); } }
        public bool ShowInit { get { return ControlsOptions.Any(c => c.ShowInit); } }
    }
}
