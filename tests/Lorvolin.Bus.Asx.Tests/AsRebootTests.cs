using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    public class AsRebootTests
    {
        /// <summary>Starts AsReboot on a running program; after that program ends it is started again with /restart.</summary>
        [Fact]
        public void RestartsProgramAfterItExits()
        {
            string dir = TestPaths.NewFolder("asreboot");
            foreach (string file in new[] { "AsReboot.exe", "Lorvolin.Bus.Asx.dll" })
            {
                File.Copy(Path.Combine(TestPaths.OutputFolder, file), Path.Combine(dir, file));
            }
            // Mono names another Mono process "mono-sgen", so the watched program is a native one.
            string source = Path.Combine(dir, "target.c");
            File.WriteAllText(source, "#include <stdio.h>\n#include <unistd.h>\nint main(int c,char**v){FILE*f=fopen(\"started.txt\",\"a\");" +
                "fprintf(f,\"%s\\n\",c>1?v[1]:\"first\");fclose(f);sleep(c>1?0:3);return 0;}\n");
            TestPaths.Run("cc", "-o target.exe target.c", dir, 30000);

            using (Process target = TestPaths.Start(Path.Combine(dir, "target.exe"), "", dir))
            using (Process reboot = TestPaths.Start("mono", "AsReboot.exe target.exe", dir))
            {
                Assert.True(reboot.WaitForExit(60000), "AsReboot did not end");
                Assert.True(target.HasExited);
            }
            string started = File.ReadAllText(Path.Combine(dir, "started.txt"));
            Assert.Equal("first\n/restart\n", started);
        }

        /// <summary>
        /// No argument (refused in Main) or a name without an extension (refused by the reboot thread):
        /// AsReboot ends without starting anything.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("target")]
        public void BadArgumentEndsWithoutRestart(string argument)
        {
            string dir = TestPaths.NewFolder("asreboot");
            foreach (string file in new[] { "AsReboot.exe", "Lorvolin.Bus.Asx.dll" })
            {
                File.Copy(Path.Combine(TestPaths.OutputFolder, file), Path.Combine(dir, file));
            }
            File.WriteAllText(Path.Combine(dir, "target"), "#!/bin/sh\necho $1 >> started.txt\n");
            TestPaths.Run("chmod", "+x target", dir, 10000);

            using (Process reboot = TestPaths.Start("mono", ("AsReboot.exe " + argument).Trim(), dir))
            {
                Assert.True(reboot.WaitForExit(30000), "AsReboot did not end");
            }
            Assert.False(File.Exists(Path.Combine(dir, "started.txt")));
        }
    }
}
