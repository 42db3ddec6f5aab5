/*
 * Dimension entry that pairs an id with optional properties and a read-only flag. Equality,
 * hashing and text all go through those properties.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class DimensionValue : IReadOnly
    {
        public int Id { get; set; }
        public DimensionValueProperties Value { get; set; }
        public bool ReadOnly { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = obj as DimensionValue;
            // Two null Values with one Id are equal; one null and one set are unequal.
            if (Value == null && other.Value != null
                || Value != null && other.Value == null)
            {
                return false;
            }
            // When both Values are set, the check is handed to Value.Equals, so for a position
            // IsVat is compared too.
            return Id == other.Id && (Value == null || Value.Equals(other.Value));
        }

        public override int GetHashCode()
        {
            // Id 2 with a Value of Id 7 and ElementName "X" hashes "2_7_X"; a missing Value gives
            // "2_null".
            return String.Format("{0}_{1}", Id, Value == null ? "null" : Value.HashString).GetHashCode();
        }

        public override string ToString()
        {
            return Value == null ? "null" : Value.ToString();
        }
    }
}
