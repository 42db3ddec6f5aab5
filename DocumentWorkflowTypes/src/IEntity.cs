/*
 * Base contract for objects identified by an integer Id.
 */
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public interface IEntity
    {
        int Id { get; set; }
    }
}
