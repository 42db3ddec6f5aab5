/*
 * Document type option for analytical descriptions. It displays as its Name and counts as equal to
 * another by Id and Name.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionDocumentType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Typ { get; set; }
        public int AdditionalParameter { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Runtime types must match exactly, so a subclass instance never equals a base instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = obj as AnalyticalDescriptionDocumentType;
            return Id == other.Id && Name == other.Name;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields that Equals compares; Id 3 with Name "A" hashes the
            // string "3_A".
            return String.Format("{0}_{1}", Id, Name).GetHashCode();
        }
    }
}
