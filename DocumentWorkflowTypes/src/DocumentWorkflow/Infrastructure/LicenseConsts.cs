/*
 * HTTP header names for sending the license key, for signalling its absence, and for the device
 * family.
 */
namespace DocumentWorkflow.Infrastructure
{
    public static class LicenseConsts
    {
        public const string UserKeyHttpHeader = "license-guid";

        public const string WithoutUserKeyHttpHeader = "without-license-guid";

        public const string DeviceFamilyHeader = "device-family-header";
    }
}
