/*
 * Checks the admin-privilege test against the current user, the false result and error text from
 * the access-rule setters on a path that does not exist, and the process-instance helpers with a
 * running and an unknown program name.
 */
using System;
using System.Diagnostics;
using System.IO;
using BaseFunctions.Security;
using BaseFunctions.Threading;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class SystemTests
    {
        [Fact]
        public void AdminCheckSeesRoot()
        {
            // Admin rights are expected exactly when the user is root.
            Assert.Equal(Environment.UserName == "root", CLSecurityFunctions.hasUserAdminPrivileges());
        }

        [Fact]
        public void AccessRulesGiveFalseAndTheError()
        {
            // A new GUID under the temp folder gives a path that does not exist. Both setters must
            // return false and fill the error text.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string error;
            Assert.False(CLSecurityFunctions.setAccessRuleDirectoryAllowAll(missing, out error));
            Assert.False(string.IsNullOrEmpty(error));
            error = null;
            Assert.False(CLSecurityFunctions.setAccessRuleFileAllowAll(Path.Combine(missing, "file.txt"), out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void InstanceChecks()
        {
            // A 30-second sleep process is started so a process with that name exists. It is
            // killed in finally even if the assertion fails.
            Process sleep = Process.Start("sleep", "30");
            try
            {
                Assert.True(CLThreadFunctions.isExeRunning("sleep"));
            }
            finally
            {
                sleep.Kill();
            }
            Assert.False(CLThreadFunctions.isExeRunning("no-such-program-" + Guid.NewGuid()));
            // The test host has no earlier instance, so the check is false and the lookup gives
            // null.
            Assert.False(CLThreadFunctions.AppPrevInstance(false));
            Assert.Null(CLThreadFunctions.GetAppPrevInstance());
        }
    }
}
