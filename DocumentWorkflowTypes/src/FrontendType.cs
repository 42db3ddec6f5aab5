/*
 * Client kind: desktop, web or mobile, with Desktop as the default zero.
 */
namespace DocumentWorkflow.Types
{
    public enum FrontendType
    {
        Desktop = 0,
        Web = 1,
        Mobile = 2
    }
}
