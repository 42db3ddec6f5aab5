/*
 * Links a control to a related control, under an id of its own.
 */
namespace DocumentWorkflow.Types
{
    public class ControlsRelation
    {
        public int ControlId { get; set; }
        public int RelatedControlId { get; set; }
        public int Id { get; set; }
    }
}
