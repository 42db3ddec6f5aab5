/*
 * Contract for objects that belong to a company by integer id.
 */
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public interface IHasCompanyId
    {
        int CompanyId { get; set; }
    }
}
