// Stand-in for the Windows Installer host program msiexec.exe (started by the operator client's plug-in install screen
// with /i PACKAGE TARGETDIR=... /qf, or /x PRODUCTCODE /qb ...). Windows Installer does not exist here: it installs and
// removes nothing, says so, and ends with ERROR_INSTALL_FAILURE (1603), which the screen reports as a failed install.
using System;

namespace MsiExec
{
    public static class Program
    {
        public const int ERROR_INSTALL_FAILURE = 1603;

        public static int Main(string[] args)
        {
            Console.Error.WriteLine("msiexec stand-in: Windows Installer is not available; nothing was installed or removed (" + string.Join(" ", args) + ")");
            return ERROR_INSTALL_FAILURE;
        }
    }
}
