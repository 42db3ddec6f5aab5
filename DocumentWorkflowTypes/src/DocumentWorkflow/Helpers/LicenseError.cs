/*
 * Picks one of three caller-supplied messages for a license error code: 1 and 2 return the first
 * two, and any other code formats the third with the code as argument 0, e.g. "Error {0}" with 7
 * gives "Error 7".
 */
namespace DocumentWorkflow.Helpers
{
    public static class LicenseError
    {
        public static string GetMessage(int errorCode, string error1, string error2, string error3)
        {
            switch (errorCode)
            {
                case 1:
                    return error1;
                case 2:
                    return error2;
                default:
                    return string.Format(error3, errorCode);
            }
        }
    }
}
