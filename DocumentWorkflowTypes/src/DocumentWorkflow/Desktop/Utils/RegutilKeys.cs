/*
 * Lists five registry root keys by their usual short names, implicitly numbered 0 to 4.
 */
using Microsoft.Win32;

namespace DocumentWorkflow.Desktop.Utils
{
    public enum RegutilKeys {
	    HKCR, HKCU, HKLM, HKU, HKCC
    }
}
