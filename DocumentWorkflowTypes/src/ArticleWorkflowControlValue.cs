/*
 * Holds a value taken from a table row as a nullable numeric Id plus a display Name. Only Id
 * counts as the value: assigning a different Id calls OnValueChanged, while Name is stored
 * silently. HasValue and AreEquals look at Id alone, and ToString shows Name.
 */
namespace DocumentWorkflow.Types
{
    using System;

    #region Specialized WorkflowControlValue types

    public class ArticleWorkflowControlValue : WorkflowControlValue
    {
        private int? _id;

        /// <summary>
        /// Identyfikator elementu tabeli z którego została pobrana wartość
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                // The guard keeps OnValueChanged from firing when the same Id, null included, is
                // assigned again.
                if (_id == value) return;
                _id = value;
                OnValueChanged();
            }
        }

        private string _name;

        /// <summary>
        /// Nazwa elementu tabeli z której została pobrana wartość
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Changing Name never calls OnValueChanged, so a rename alone is not reported as a
                // value change.
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Pobranie nazwy
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override bool HasValue()
        {
            return Id != null;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // A null argument or a value of another type gives null from the as cast and so
            // compares unequal.
            var wcv = comparedValue as ArticleWorkflowControlValue;
            if (wcv == null)
                return false;
            // The three HasValue checks settle the empty cases first: one side empty gives false
            // and both empty gives true. The closing Id comparison therefore runs only with both
            // Ids set, for example 5 and 5 give true.
            if (HasValue() && !wcv.HasValue())
                return false;
            if (!HasValue() && wcv.HasValue())
                return false;
            if (!HasValue() && !wcv.HasValue())
                return true;
            return Id.Equals(wcv.Id);
        }
    }

    #endregion
}
