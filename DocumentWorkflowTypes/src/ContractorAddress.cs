/*
 * Named contractor address with a default flag; both constructors only pass their arguments
 * through to IdWithName.
 */
namespace DocumentWorkflow.Types
{
    public class ContractorAddress : IdWithName
    {
        private bool isDefault;

        public ContractorAddress()
            : base()
        { }

        public ContractorAddress(int id, string name)
            : base(id, name)
        { }

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
    }
}
