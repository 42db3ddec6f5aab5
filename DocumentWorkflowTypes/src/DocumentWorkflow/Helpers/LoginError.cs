/*
 * Defines the login error codes 100 to 104 that LoginAsync reports and maps a code to one of eight
 * caller-supplied messages. Codes outside these five, such as license codes, fall through to
 * LicenseError.
 */
namespace DocumentWorkflow.Helpers
{
    public static class LoginError
    {
        public const int UnknownLicenseError = 100;
        public const int InvalidLoginOrPassword = 101;
        public const int UnknownError = 102;
        public const int NewerCompilationThanLicenseError = 103;
        public const int AccountDisabled = 104;

        public static string GetMessage(int errorCode, string error1, string error2, string error3,
            string error4, string error5, string error6, string error7, string error8)
        {
            switch (errorCode)
            {
                case InvalidLoginOrPassword:
                    return error1;
                case UnknownLicenseError:
                    return error2;
                case UnknownError:
                    return error3;
                case NewerCompilationThanLicenseError:
                    return error4;
                case AccountDisabled:
                    // AccountDisabled takes the eighth message because the fifth to seventh are
                    // passed to LicenseError for every other code.
                    return error8;
                default:
                    return LicenseError.GetMessage(errorCode, error5, error6, error7);

            }
        }
    }
}
