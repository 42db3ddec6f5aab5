/*
 * Product summary whose text form is its Code; Clone makes a shallow member-wise copy.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class ProductSummary : IdWithName, ICloneable
    {
        public string Code { get; set; }
        public bool CanEditName { get; set; }

        public override string ToString() { return Code; }
        public override object Clone()
        {
            return MemberwiseClone();
        }
    }
}
