/*
 * A permission entry for a document observer. Two observers are equal by ItemId alone.
 */
namespace DocumentWorkflow.Types
{
    public class DocumentObserver : Permission
    {
        /// <summary>
        /// CanEditDocument is ignored, so two observers with the same ItemId but different edit
        /// rights count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var p = obj as DocumentObserver;
            // Comparing through object avoids any overloaded == operator.
            if ((object)p == null)
                return false;

            return this.ItemId == p.ItemId;
        }

        public bool CanEditDocument { get; set; }
    }
}
