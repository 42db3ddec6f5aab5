/*
 * Name of the HTTP header that carries a login error.
 */
namespace DocumentWorkflow.Types
{
    public static class LoginConsts
    {
        public const string ErrorHeader = "login-error";
    }
}
