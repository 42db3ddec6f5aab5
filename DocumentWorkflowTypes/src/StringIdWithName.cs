/*
 * Pairs a string identifier with a name, built either empty or with both values set.
 */
namespace DocumentWorkflow.Types
{
    public class StringIdWithName
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public StringIdWithName()
        {
        }

        public StringIdWithName(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }

}
