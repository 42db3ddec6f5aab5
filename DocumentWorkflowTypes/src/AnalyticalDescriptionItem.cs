/*
 * One line of an analytical description: a position, its dimension values, a percent, an amount
 * and a direction.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionItem
    {
        public int? Id { get; set; }

        [Compare("Pozycja")]
        public AnalyticalDescriptionItemPosition Position { get; set; }

        /// <summary>
        /// Tagged with the Equal mode, while the description's Items use CompareAttributes.
        /// Direction and Id carry no tag.
        /// </summary>
        [CompareEnumerable("Wymiary", CompareEnumerableMode.Equal, "Różna ilość elementów", "Element {0}", false)]
        public IList<DimensionValue> DimensionsValues { get; set; }

        [Compare("Procent")]
        public decimal Percent { get; set; }

        [Compare("Wartość")]
        public decimal Amount { get; set; }

        public ADDirection Direction { get; set; }
    }
}
