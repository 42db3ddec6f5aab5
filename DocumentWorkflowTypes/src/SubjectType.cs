/*
 * Subject kind; Employee is implicitly 0, and no member has the value 1.
 */
namespace DocumentWorkflow.Types
{
    public enum SubjectType
    {
        Employee,
        Department = 2,
        Position = 3
    }
}
