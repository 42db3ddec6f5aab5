/*
 * Restriction column with a type, a value and a position.
 */
namespace DocumentWorkflow.Types
{
    public class RestrictionsColumn
    {
        public RestrictionsColumnType Type { get; set; }
        public object Value { get; set; }
        public int Position { get; set; }

        public override string ToString()
        {
            // A multiline control column shows its Name; any other value shows its own ToString.
            // ColumnStageEditRestrictions uses this text.
            return Type.Equals(RestrictionsColumnType.MultilineControlColumn)
                ? (Value as MultiLineControlColumn).Name : Value.ToString();
        }
    }
}
