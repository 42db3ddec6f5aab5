using System.Collections.Generic;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class ErpXLAccrualNoteItemValues
    {
        public decimal Income { get; set; }
        public decimal Expenditure { get; set; }
    }

    public class ErpXLAccrualNoteValues
    {
        public decimal TotalIncome { get; set; }
        public decimal TotalExpenditure { get; set; }
        public IEnumerable<ErpXLAccrualNoteItemValues> Items { get; set; }
    }

    public static class ErpXLAccrualNoteExtensions
    {
        /// <summary>
        /// Copies only income and expenditure per item for recalculation; totals are left at zero
        /// for the calculation to fill.
        /// </summary>
        public static ErpXLAccrualNoteValues ToCalculateValues(this ErpXLAccrualNote erpXLAccrualNote)
        {
            var result = new ErpXLAccrualNoteValues();
            if (erpXLAccrualNote.Items != null)
                result.Items = erpXLAccrualNote.Items.Select(item => new ErpXLAccrualNoteItemValues
                {
                    Income = item.Income,
                    Expenditure = item.Expenditure
                }).ToList();
            return result;
        }

        /// <summary>
        /// Only the totals are written back; item values are not merged.
        /// </summary>
        public static void MergeWithCalculationResult(this ErpXLAccrualNote erpXLAccrualNote,
            ErpXLAccrualNoteValues result)
        {
            erpXLAccrualNote.TotalIncome = result.TotalIncome;
            erpXLAccrualNote.TotalExpenditure = result.TotalExpenditure;
        }
    }
}
