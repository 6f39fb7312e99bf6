/*
 * Helpers for the tests: the folder holding the test output, fresh temporary folders, and child
 * processes started with MONO_IOMAP set. Run waits for the process it starts and throws if it does
 * not exit in time or exits with a nonzero code.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Folders and child processes that the tests use.</summary>
    internal static class TestPaths
    {
        public static string OutputFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string NewFolder(string name)
        {
            // Format "N" gives 32 hex digits without hyphens, so each call makes a distinct
            // folder. A name "x" gives "x-" followed by those digits.
            string dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Process Start(string file, string arguments, string workingDirectory)
        {
            var info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = workingDirectory,
            };
            // MONO_IOMAP=all makes Mono match file paths regardless of case and separator style.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        public static void Run(string file, string arguments, string workingDirectory, int timeoutMs)
        {
            using (Process process = Start(file, arguments, workingDirectory))
            {
                // Because of short-circuiting, ExitCode is read only after the process has exited.
                if (!process.WaitForExit(timeoutMs) || process.ExitCode != 0)
                {
                    throw new InvalidOperationException(file + " " + arguments + " failed");
                }
            }
        }
    }
}
