/*
 * Outcome of a login attempt; Success is 0, as the first implicit member.
 */
namespace DocumentWorkflow.Desktop.Model
{
    public enum LoginStatus
    {
        Success,
        InvalidLoginOrPassword,
        UnknownError,
    }
}
