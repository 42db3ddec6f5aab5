/*
 * Control summary for list controls; the constructor fixes Type to ControlType.List, and the
 * remaining properties are plain stored values.
 */
using System;
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ListControlSummary : ControlSummary
    {
        public string EnteredText { get; set; }
        public byte Mode { get; set; }
        public int WorkType { get; set; }
        public byte FilterType { get; set; }
        public byte IdType { get; set; }

        public ListControlSummary()
        {
            Type = ControlType.List;
        }
    }
}
