/*
 * Stage-level switches that set the visible, read-only, required and init options on its controls,
 * plus flags saying whether the last three are shown.
 */
namespace DocumentWorkflow.Types
{
    public interface IStageOptions
    {
        string Name { get; }
        void SetVisibleForControlsOptions(bool value);
        void SetReadOnlyForControlsOptions(bool value);
        void SetRequiredForControlsOptions(bool value);
        void SetInitForControlsOptions(bool value);

        bool ShowReadOnly { get; }
        bool ShowRequired { get; }
        bool ShowInit { get; }
    }
}
