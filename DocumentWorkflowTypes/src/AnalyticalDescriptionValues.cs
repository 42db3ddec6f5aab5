/*
 * Abstract base holding two flags, one for percent mode and one for element mode.
 */
namespace DocumentWorkflow.Types
{
    public abstract class AnalyticalDescriptionValues
    {
        public bool PercentMode { get; set; }
        public bool ElementMode { get; set; }
    }
}
