// Working replacement for CommandLib's CommandObj (not available): starts a program in a working
// folder and waits for it to end, as adeeap's calls to the calculation engine expect.
using System.Diagnostics;

namespace CommandLib
{
    public class CommandObj
    {
        /// <summary>
        /// Starts program with arguments (null for none) in workingDirectory, writes input (null for
        /// none) to its standard input, and waits for it to end: without limit when
        /// timeoutMilliseconds is 0 or less, else at most that long (then the program is killed).
        /// Returns the program's exit code, or -1 when it was killed.
        /// </summary>
        public int Run(string program, string arguments, string input, string workingDirectory, int timeoutMilliseconds)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments ?? "");
            info.UseShellExecute = false;
            info.RedirectStandardInput = input != null;
            if (!string.IsNullOrEmpty(workingDirectory))
            {
                info.WorkingDirectory = workingDirectory;
            }
            using (Process process = Process.Start(info))
            {
                if (input != null)
                {
                    process.StandardInput.Write(input);
                    process.StandardInput.Close();
                }
                if (timeoutMilliseconds <= 0)
                {
                    process.WaitForExit();
                }
                else if (!process.WaitForExit(timeoutMilliseconds))
                {
                    process.Kill();
                    return -1;
                }
                return process.ExitCode;
            }
        }
    }
}
