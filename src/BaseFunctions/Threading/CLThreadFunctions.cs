using System;



using System.Diagnostics;
using System.Reflection;
namespace BaseFunctions.Threading
{
    /// <summary>
    /// Summary description for CLThreadFunctions.
    /// </summary>
    public class CLThreadFunctions
    {
        /// <summary>
        /// Checks if another instance of the program is running
        /// </summary>
        /// <param name="bAppActivate"></param>
        /// <returns></returns>
        public static bool AppPrevInstance(bool bAppActivate)
        {
            // Retrieve the name of the current Process
            if (Process.GetProcessesByName(
                Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // An instance is running
                return true;
            }
            // No other instance is running
            return false;
        }

        /// <summary>
        /// Check if a process was running
        /// </summary>
        /// <param name="ProcessName">The process name</param>
        /// <returns></returns>
        public static bool isExeRunning(string ProcessName)
        {
            try
            {
                // Retrieve the name of the current Process
                if (System.Diagnostics.Process.GetProcessesByName(ProcessName).Length > 0)
                {
                    // An instance is running
                    return true;
                }

                // No other instance is running
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the process of the previous instance
        /// </summary>
        /// <returns></returns>
        public static Process GetAppPrevInstance()
        {
            Process currentProcess;

            // Get the current process and get all instances of 
            // this program that are running
            currentProcess = Process.GetCurrentProcess();
            Process[] otherProcesses;
            otherProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            // Determine if one of the other processes
            // is the current version (if any)
            foreach (Process otherProcess in otherProcesses)
            {
                if (otherProcess.Id != currentProcess.Id &&
                    Assembly.GetEntryAssembly().Location.
                    Replace("/", "\\") == otherProcess.MainModule.FileName)
                {
                    // Found an earlier version of this app 
                    // running under the same name
                    return otherProcess;
                }
            }
            // No previous instances found
            return null;
        }
    }
}
