using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Rodzaj porównania obiektów IEnumerable XML
    /// </summary>
    public enum CompareEnumerableMode
    {
        /// <summary>
        /// Porównanie na podstawie atrybutów klasy [XmlArrayItem]
        /// </summary>
        CompareAttributes = 0,

        /// <summary>
        /// Porównanie na podstawie metody Equals
        /// </summary>
        Equal = 1,
    }
}
