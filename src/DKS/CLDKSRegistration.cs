/*
 * Checks a registration name and key for the version in Program.DKSVersion, then asks a remote
 * service about the key and stores the registration data it returns. The key is checked locally
 * first: the first eight characters of an MD5 hash of the trimmed name plus a version-specific
 * salt must equal the key without dashes, ignoring case. Only then is the service called. Its
 * reply sets the failure reason, and on success DoRegistration writes the data to a file whose
 * location also depends on the version.
 */
using System;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace DKS
{
    /// <summary>
    /// Registry class for DKS programs
    /// </summary>
    public static class CLDKSRegistration
    {
        /// <summary>
        /// These are the failure causes reported through CheckRegistration's out parameter.
        /// Undefined also covers empty input, a local key mismatch and an unrecognised reply.
        /// </summary>
        public enum RegistryFailedReasonsEnm
        {
            Undefined = 00,
            KeyNotValid = 01,
            Locked = 02,
            MaxTries = 03,
            NoConnection = 10,
        }

        /// <summary>
        /// Checks the registration data
        /// </summary>
        /// <param name="RegName">The registry name</param>
        /// <param name="RegKey">The registry key</param>
        /// <param name="Reason">The reason why the registere process failed.</param>
        /// <returns></returns>
        public static bool CheckRegistration(string RegName, string RegKey, out RegistryFailedReasonsEnm Reason)
        {
            // Set first so every early return leaves a defined reason.
            Reason = RegistryFailedReasonsEnm.Undefined;
            string sDownload = null;

            if (String.IsNullOrEmpty(RegName))
            {
                return false;
            }

            if (String.IsNullOrEmpty(RegKey))
            {
                return false;
            }

            // Example: if the hash prefix is "ab12cd34", a key typed "AB12-CD34" passes, since
            // dashes are removed and both sides are lower-cased.
            if (Program.DKSVersion == Program.DKSVersionEnum.Undefine)
            {
                if (BaseFunctions.CLBaseFunctions.GetMD5Hash(RegName.Trim() + "<REGISTRATION_SALT_521>", true).Substring(0, 8).ToLower() != RegKey.Replace("-", null).ToLower())
                    return false;

                sDownload = "http://registration.example/DriveReg_bi.php?version=521&cmd=CHECKREGISTRYDATA&registerkey=";

            }
            else if (Program.DKSVersion == Program.DKSVersionEnum.DKS61)
            {
                if (BaseFunctions.CLBaseFunctions.GetMD5Hash(RegName.Trim() + "<REGISTRATION_SALT_61>", true).Substring(0, 8).ToLower() != RegKey.Replace("-", null).ToLower())
                    return false;

                sDownload = "http://registration.example/DriveReg_bi.php?version=61&cmd=CHECKREGISTRYDATA&registerkey=";

            }
            else if (Program.DKSVersion == Program.DKSVersionEnum.DKS62)
            {
                if (BaseFunctions.CLBaseFunctions.GetMD5Hash(RegName.Trim() + "<REGISTRATION_SALT_62>", true).Substring(0, 8).ToLower() != RegKey.Replace("-", null).ToLower())
                    return false;

                sDownload = "http://registration.example/DriveReg_bi.php?version=62&cmd=CHECKREGISTRYDATA&registerkey=";

            }
            else if (Program.DKSVersion == Program.DKSVersionEnum.DKS72)
            {
                if (BaseFunctions.CLBaseFunctions.GetMD5Hash(RegName.Trim() + "<REGISTRATION_SALT_72>", true).Substring(0, 8).ToLower() != RegKey.Replace("-", null).ToLower())
                    return false;

                sDownload = "http://registration.example/DriveReg_bi.php?version=72&cmd=CHECKREGISTRYDATA&registerkey=";

            }
            else if (Program.DKSVersion == Program.DKSVersionEnum.DKS101)
            {
                if (BaseFunctions.CLBaseFunctions.GetMD5Hash(RegName.Trim() + "<REGISTRATION_SALT_101>", true).Substring(0, 8).ToLower() != RegKey.Replace("-", null).ToLower())
                    return false;

                sDownload = "http://registration.example/DriveReg_bi.php?version=101&cmd=CHECKREGISTRYDATA&registerkey=";
            }

            WebClient wClient = new WebClient();
            // The key goes into the query upper-cased and without dashes. A failed request throws
            // out of this method; only an empty reply maps to NoConnection.
            string sReceive = wClient.DownloadString(sDownload + RegKey.Replace("-", null).ToUpper());

            if (String.IsNullOrEmpty(sReceive))
            {
                Reason = RegistryFailedReasonsEnm.NoConnection;
                return false;
            }
            
            // The reply is semicolon-separated. The first field is the status, and for REGISTRYOK
            // the second holds the registration data, so that reply must contain at least one
            // semicolon.
            string[] sSplitReceive = Regex.Split(sReceive, ";");

            switch (sSplitReceive[0])
            {
                case "KEY_NOT_VALID":
                    Reason = RegistryFailedReasonsEnm.KeyNotValid;
                    return false;
                case "LOCKED":
                    Reason = RegistryFailedReasonsEnm.Locked;
                    return false;
                case "MAXTRIES":
                    Reason = RegistryFailedReasonsEnm.MaxTries;
                    return false; 
                case "REGISTRYOK":
                    // The result of DoRegistration is not checked; true is returned once the
                    // service accepts the key.
                    DoRegistration(sSplitReceive[1]);
                    return true;
            }

            // Any other status leaves Reason as Undefined.
            return false;
        }

        /// <summary>
        /// Registers the progam and stores the registry data on the local drive.
        /// </summary>
        /// <param name="Data">The registry data</param>
        /// <returns></returns>
        private static bool DoRegistration(string Data)
        {
            try
            {
                // Each branch turns "<br>" markers into Windows line breaks and overwrites
                // Lizenz.dks. DKS61 writes to the system folder, the later versions to the Windows
                // directory.
                if (Program.DKSVersion == Program.DKSVersionEnum.DKS61)
                {
                    Data = Data.Replace("<br>", "\r\n");
                    File.WriteAllText(System.Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\Lizenz.dks", Data);
                    return true;
                }
                else if (Program.DKSVersion == Program.DKSVersionEnum.DKS62)
                {
                    Data = Data.Replace("<br>", "\r\n");
                    File.WriteAllText(Environment.ExpandEnvironmentVariables("%WinDir%") + "\\Lizenz.dks", Data);
                    return true;
                }
                else if (Program.DKSVersion == Program.DKSVersionEnum.DKS72)
                {
                    Data = Data.Replace("<br>", "\r\n");
                    File.WriteAllText(Environment.ExpandEnvironmentVariables("%WinDir%") + "\\Lizenz.dks", Data);
                    return true;
                }
                else if (Program.DKSVersion == Program.DKSVersionEnum.DKS101)
                {
                    Data = Data.Replace("<br>", "\r\n");
                    File.WriteAllText(Environment.ExpandEnvironmentVariables("%WinDir%") + "\\Lizenz.dks", Data);
                    return true;
                }


                // Any other version writes next to the application, but only when DksStatus.exe is
                // present there; otherwise nothing is written and false is returned.
                Data = Data.Replace("<br>", "\r\n");
                if (File.Exists(BaseFunctions.CLBaseFunctions.GetAppPath() + "\\DksStatus.exe"))
                {
                    File.WriteAllText(BaseFunctions.CLBaseFunctions.GetAppPath() + "\\Lizenz.dks", Data);
                    return true;
                }
                return false;
            }
            catch
            {
                // Write errors, such as a folder that denies access, are reported as false rather
                // than thrown.
                return false;
            }
        }
    }
}
