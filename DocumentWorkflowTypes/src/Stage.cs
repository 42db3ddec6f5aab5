/*
 * Stage holding a permission list; CanRemove is true unless IsEmpty is.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class Stage : StageBase, IAdvancedListViewElement
    {
        public IList<Permission> Permissions;

        public bool CanRemove { get { return !IsEmpty; } }
    }
}
