/*
 * A named, positioned card grouping document sections. Its visibility is derived from those
 * sections.
 */
using System.Collections.Generic;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class DocumentControlsCard
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public IList<DocumentControlsSection> Sections { get; set; }

        /// <summary>
        /// False for an empty Sections list. A null list throws, because Any needs a source.
        /// </summary>
        public bool IsVisible()
        {
            return Sections.Any(section => section.IsVisible);
        }
    }
}
