/*
 * Row of control data to save: a control id, a value spread over nullable string, real, decimal,
 * integer, date and list-position slots, a number and an observer-mode flag.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class ControlToSaveEntity
    {
        public int DKO_Id { get; set; }
        public string ValueString { get; set; }
        public float? ValueReal { get; set; }
        public decimal? ValueDecimal { get; set; }
        public int? ValueInt { get; set; }
        public DateTime? ValueDate { get; set; }
        public int? ValueListPos { get; set; }
        public string ValueListPosStr { get; set; }
        public int? GIDId { get; set; }
        public string Number { get; set; }
        public bool ObserverModeUsed { get; set; }
    }
}
