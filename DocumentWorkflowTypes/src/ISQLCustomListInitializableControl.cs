/*
 * A control filled from a dictionary query and optionally linked to a custom list.
 */
namespace DocumentWorkflow.Types
{
    public interface ISQLCustomListInitializableControl
    {
        string DictionaryQuery { get; set; }

        int? CustomListId { get; }

        bool HasCustomList { get; }
    }
}
