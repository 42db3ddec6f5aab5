/*
 * Named dimension value with an optional element name and a cached DisplayName. The cache is
 * refreshed when Name changes, through the inherited hook, and when ElementName is set. Equality
 * and hashing use Id and ElementName, not Name.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class DimensionValueProperties : IdWithName
    {
        private string _elementName;

        public DimensionType Type { get; set; }
        public string ElementName
        {
            get
            {
                return _elementName;
            }
            set
            {
                _elementName = value;
                calcDisplayName();
            }
        }

        protected override void OnNameChanged()
        {
            calcDisplayName();
        }

        public string DisplayName { get; private set; }

        private void calcDisplayName()
        {
            // ToString is virtual, so a subclass override decides what DisplayName caches.
            DisplayName = ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = obj as DimensionValueProperties;
            // Two null or empty ElementNames count as one, so Id 5 with null equals Id 5 with "".
            return Id == other.Id && (string.IsNullOrEmpty(ElementName) && string.IsNullOrEmpty(other.ElementName)
                || ElementName == other.ElementName);
        }

        public override int GetHashCode()
        {
            return HashString.GetHashCode();
        }

        public string HashString
        {
            get
            {
                // String.Format renders a null ElementName as empty, so null and "" both give
                // "5_". This keeps the hash in line with Equals.
                return String.Format("{0}_{1}", Id, ElementName);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
