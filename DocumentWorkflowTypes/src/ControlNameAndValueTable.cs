/*
 * Name and value pair that prints as "Name - Value". It counts as equal to another when both
 * strings match ordinally.
 */
namespace DocumentWorkflow.Types
{
    public class ControlNameAndValueTable
    {
        public string Name
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        public override string ToString()
        {
            return string.Format("{0} - {1}", Name, Value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The is check admits subclasses, so a derived instance can equal a base instance
            // whose strings match.
            if (!(obj is ControlNameAndValueTable))
            {
                return false;
            }

            var other = obj as ControlNameAndValueTable;
            return other.Name == Name && other.Value == Value;
        }
    }
}
