/*
 * Summary of one control: its id, type and name, its value as text and as an object, and a second
 * id.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class ControlSummary
    {
        public int Id
        { get; set; }
        public ControlType Type { get; set; }
        public string Name
        { get; set; }
        public string Value { get; set; }
        public WorkflowControlValue ValueObject { get; set; }
        public int Id2
        { get; set; }
    }
}
