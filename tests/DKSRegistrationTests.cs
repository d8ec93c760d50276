/*
 * Checks that CLDKSRegistration.CheckRegistration rejects an empty name, an empty key and a
 * made-up name and key, with reason Undefined, for two DKSVersion settings. It then starts the
 * registration program under mono and checks its printed result and exit code.
 */
using System.Diagnostics;
using System.IO;
using DKS;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class DKSRegistrationTests
    {
        [Fact]
        public void CheckRegistrationStopsAtTheLocalKeyCheck()
        {
            foreach (Program.DKSVersionEnum version in new[] { Program.DKSVersionEnum.Undefine, Program.DKSVersionEnum.DKS62 })
            {
                Program.DKSVersion = version;
                foreach (string[] nameAndKey in new[] { new[] { "", "1234-5678" }, new[] { "Max Mustermann", "" }, new[] { "Max Mustermann", "1234-5678" } })
                {
                    CLDKSRegistration.RegistryFailedReasonsEnm reason;
                    Assert.False(CLDKSRegistration.CheckRegistration(nameAndKey[0], nameAndKey[1], out reason));
                    Assert.Equal(CLDKSRegistration.RegistryFailedReasonsEnm.Undefined, reason);
                }
            }
            Program.DKSVersion = Program.DKSVersionEnum.Undefine;
        }

        [Fact]
        public void TheProgramPrintsTheResultAndTheReason()
        {
            // The second argument set has only a name, so the program passes a null key.
            foreach (string arguments in new[] { "\"Max Mustermann\" 1234-5678 DKS62", "\"Max Mustermann\"" })
            {
                // Runs the built program under mono from the folder of the assembly holding
                // Program, with output redirected so it can be read.
                ProcessStartInfo start = new ProcessStartInfo("mono", "DKSRegistration.exe " + arguments);
                start.WorkingDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                using (Process program = Process.Start(start))
                {
                    // Output is read to the end before WaitForExit, so a full output pipe cannot
                    // block the child process.
                    Assert.Equal("Registration failed: Undefined", program.StandardOutput.ReadToEnd().Trim());
                    program.WaitForExit();
                    Assert.Equal(1, program.ExitCode);
                }
            }
        }
    }
}
