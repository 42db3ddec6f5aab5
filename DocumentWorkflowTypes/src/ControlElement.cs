/*
 * Named element tied to an optional control or an optional multiline control list, with a default
 * flag.
 */
namespace DocumentWorkflow.Types
{
    public class ControlElement
    {
        public string Name { get; set; }
        public int? ControlId { get; set; }
        public int? MultilineControlListId { get; set; }
        public int Id { get; set; }
        public bool IsDefault { get; set; }
    }
}
