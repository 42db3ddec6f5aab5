/*
 * Unit entry identified by its Name alone, which drives both equality and the hash code. Clone
 * returns a shallow member-wise copy.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class UnitSummary : ICloneable
    {
        public string Name { get; set; }

        public bool IsBase { get; set; }

        public int PrzeliczM { get; set; }

        public int PrzeliczL { get; set; }

        public int TypJm { get; set; }

        public int JmFormat { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            // Formatting turns a null Name into an empty string, so hashing does not throw, and
            // equal names give equal hashes.
            return string.Format("{0}", Name).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            UnitSummary other = obj as UnitSummary;
            return Name == other.Name;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
