/*
 * Visibility, read-only and required flags that apply to one control under one variant.
 */
namespace DocumentWorkflow.Types
{
    public class ControlVariantOptions
    {
        public int DKOID { get; set; }
        public ControlVariant DKOVariant { get; set; }
        public bool Visible { get; set; }
        public bool ReadOnly { get; set; }
        public bool Required { get; set; }
    }
}
