using System;

using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;

using System.Security.Permissions;

namespace BaseFunctions.Security
{
    /// <summary>
    /// Summary description for CLSecurityFunctions.
    /// </summary>
    public class CLSecurityFunctions
    {
        /// <summary>
        /// Check if the logged in windows user has admin rights.
        /// </summary>
        /// <returns></returns>
        public static bool hasUserAdminPrivileges()
        {
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                PrincipalPolicy principalPolicy = System.Security.Principal.PrincipalPolicy.WindowsPrincipal;

                currentDomain.SetPrincipalPolicy(principalPolicy);
                WindowsPrincipal windowsPrincipal = (System.Security.Principal.WindowsPrincipal)System.Threading.Thread.CurrentPrincipal;

                return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the security rule so every user has access to modify the directory.
        /// </summary>
        /// <param name="dir">THe directory</param>
        /// <param name="error">Returns an error message</param>
        /// <returns>true = OK</returns>
        public static bool setAccessRuleDirectoryAllowAll(string dir, out string error)
        {
            try
            {
                DirectorySecurity directorySecurity = new DirectorySecurity();
                directorySecurity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule
                    (sid, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None, AccessControlType.Allow);

                directorySecurity.AddAccessRule(fileSystemAccessRule);

                DirectoryInfo directoryInfo = new DirectoryInfo(dir);
                directoryInfo.SetAccessControl(directorySecurity);

                error = null;

                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Set the security rule so every user has access to modify the file.
        /// </summary>
        /// <param name="FileName">The filename</param>
        /// <param name="error">Returns any error message</param>
        /// <returns>true = OK</returns>
        public static bool setAccessRuleFileAllowAll(string FileName, out string error)
        {
            try
            {
                FileSecurity fileSecurity = new FileSecurity();
                fileSecurity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule
                    (sid, FileSystemRights.FullControl,
                    AccessControlType.Allow);

                fileSecurity.AddAccessRule(fileSystemAccessRule);

                FileInfo fileInfo = new FileInfo(FileName);
                fileInfo.SetAccessControl(fileSecurity);

                error = null;

                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }
    }
}
