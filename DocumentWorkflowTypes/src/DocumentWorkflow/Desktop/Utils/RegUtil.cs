/*
 * Reads and writes Windows registry values under one of five root hives by walking a
 * backslash-separated subkey path one segment at a time. Writing creates any missing subkeys and
 * reports failures as integer codes instead of throwing. The two readers stop at the first missing
 * subkey and fall back to a default value or an empty list. Every subkey opened on the way is
 * closed before returning; the root hive is left open.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace DocumentWorkflow.Desktop.Utils
{
    public class RegUtil
    {
        /// <summary>
        /// Path separator for RegPath, e.g. Software\A\B splits into three subkey names.
        /// </summary>
        private readonly char[] delimit = { '\\' };

        public const int REG_ERR_NULL_REFERENCE = 12;
        public const int REG_ERR_SECURITY = 13;
        public const int REG_ERR_UNKNOWN = 14;

        public int WriteToReg(RegutilKeys Key, string RegPath, string KeyName, object KeyValue)
        {
            string[] keys = RegPath.Split(delimit);
            // Slot 0 holds the root and slot i+1 the subkey for segment i, so only the first
            // keys.Length+1 slots are used.
            RegistryKey[] regKeys = new RegistryKey[RegPath.Length + 1];
            regKeys[0] = SelectKey(Key);
            // Only the three exception types below are mapped to codes; any other exception
            // propagates after the finally block has closed the keys.
            try
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    // Opened writable so SetValue can succeed on the last key; a missing segment
                    // is created instead.
                    regKeys[i + 1] = regKeys[i].OpenSubKey(keys[i], true);
                    if (regKeys[i + 1] == null)
                    {
                        regKeys[i + 1] = regKeys[i].CreateSubKey(keys[i]);
                    }
                }
                // The value goes into the deepest subkey, and its registry kind follows the
                // runtime type of KeyValue.
                regKeys[keys.Length].SetValue(KeyName, KeyValue);
            }
            catch (NullReferenceException)
            {
                return REG_ERR_NULL_REFERENCE;
            }
            catch (UnauthorizedAccessException)
            {
                return REG_ERR_SECURITY;
            }
            catch (System.Security.SecurityException)
            {
                return REG_ERR_SECURITY;
            }
            finally
            {
                // Starts at 1 to leave the shared root hive open; the null check skips slots that
                // were never reached.
                for (int i = 1; i <= keys.Length; i++)
                    regKeys[i]?.Close();
            }

            // 0 means success; nonzero results are the REG_ERR constants.
            return 0;
        }

        public object ReadFromRegistry(RegutilKeys Key, string RegPath, string KeyName, object DefaultValue)
        {
            Object val = null;
            string[] keys = RegPath.Split(delimit);
            RegistryKey[] regKeys = new RegistryKey[RegPath.Length + 1];
            regKeys[0] = SelectKey(Key);
            for (int i = 0; i < keys.Length; i++)
            {
               
                    // Opened read-only.
                    regKeys[i + 1] = regKeys[i].OpenSubKey(keys[i]);
                    // The value is read only when every segment exists, at the last one.
                    if (regKeys[i + 1] == null) 
                        break;
                    else if (i == keys.Length - 1)
                        val = regKeys[i + 1].GetValue(KeyName, DefaultValue);
               
            }
            for (int i = 1; i <= keys.Length; i++)
                regKeys[i]?.Close();
            // Also covers a missing path, which leaves val null until this fallback.
            if (val == null)
                val = DefaultValue;
            return val;
        }


        public ArrayList GetEnumValFromRegistry(RegutilKeys Key, string RegPath)
        {
            string[] keys = RegPath.Split(delimit);
            ArrayList val = new ArrayList();
            RegistryKey[] regKeys = new RegistryKey[RegPath.Length + 1];
            regKeys[0] = SelectKey(Key);
            for (int i = 0; i < keys.Length; i++)
            {

                regKeys[i + 1] = regKeys[i].OpenSubKey(keys[i]);
                if (regKeys[i + 1] == null) break;
                else if (i == keys.Length - 1)
                {
                    // Collects the data of every value in the last subkey, in the order
                    // GetValueNames returns them, without their names.
                    String[] rootKeyValues = regKeys[i + 1].GetValueNames();

                    for (int j = 0; j < rootKeyValues.Length; j++)
                        val.Add(regKeys[i + 1].GetValue(rootKeyValues[j]));
                }

            }
            for (int i = 1; i <= keys.Length; i++)
                regKeys[i]?.Close();
            // Empty when any segment is missing or the key has no values.
            return val;
        }

        private RegistryKey SelectKey(RegutilKeys Key)
        {
            switch (Key)
        {
        case RegutilKeys.HKCR :
            return Registry.ClassesRoot;
        case RegutilKeys.HKCU :
            return Registry.CurrentUser;
        case RegutilKeys.HKLM :
            return Registry.LocalMachine;
        case RegutilKeys.HKU :
            return Registry.Users;
        case RegutilKeys.HKCC :
            return Registry.CurrentConfig;
        }
        // Any value outside the five cases falls back to the current-user hive.
        return Registry.CurrentUser;
        }
    

    }

    

}
