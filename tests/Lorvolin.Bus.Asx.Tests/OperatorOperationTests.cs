using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Jobs of the operator client's operation screen (007 OperationContent) whose logic uses no WPF type.
    /// </summary>
    [Collection("IPC")]
    public class OperatorOperationTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>
        /// The time line: the operation screen's TimeLineDataThreadManager gets the recording of the cameras in
        /// the split from the ASDB service's timeline server (port from the system setting) and hands each row
        /// to the screen in order, then completes; a camera with no time line gets an empty row.
        /// Run in a client process (Mono's csharp), as WCF clients in the test process leave SQLite busy.
        /// </summary>
        [Fact]
        public void TimeLineRowsFromTimeLineServer()
        {
            string script = Path.Combine(TestPaths.NewFolder("timeline-client"), "client.csx");
            File.WriteAllText(script, string.Join("\n",
                "using System; using System.Collections.ObjectModel; using System.Threading;",
                "using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain; using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;",
                "var done = new ManualResetEvent(false);",
                "var manager = new TimeLineDataThreadManager(",
                "    rows => { foreach (var r in rows) Console.WriteLine(\"row \" + r.Line + \" \" + r.CameraID + \" \" + r.TimeLineInfoColl.Count",
                "        + (r.TimeLineInfoColl.Count > 0 ? \" \" + r.TimeLineInfoColl[0].Start.ToString(\"s\") + \" \" + r.TimeLineInfoColl[0].Tzn : \"\")); },",
                "    count => Console.WriteLine(\"init \" + count), () => { Console.WriteLine(\"complete\"); done.Set(); },",
                "    (equipment, camera) => Console.WriteLine(\"error \" + camera), \"en\");",
                "var cameras = new Collection<TimeLineAreaInfo> {",
                "    new TimeLineAreaInfo { CameraID = 7, CameraName = \"cam7\", IPAddress = \"127.0.0.1\", FtpPort = 80, Ch = 1, TimeLineFlg = true },",
                "    new TimeLineAreaInfo { CameraID = 8, CameraName = \"cam8\", TimeLineFlg = false } };",
                "var day = new DateTime(2026, 5, 17);",
                "manager.StartTimeLineDataThread(cameras, day.AddDays(-1), day.AddDays(2).AddSeconds(-1), day, day.AddDays(1));",
                "Console.WriteLine(done.WaitOne(60000) ? \"done\" : \"timeout\");",
                ""));
            var info = new ProcessStartInfo("csharp", "-r:System.ServiceModel -r:" + Path.Combine(TestPaths.OutputFolder, "Lorvolin.Bus.Asx.dll")
                + " -r:" + Path.Combine(TestPaths.OutputFolder, "Lorvolin.Bus.Asx.Tests.dll") + " " + script)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string output;
            using (Process client = Process.Start(info))
            {
                output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();
            }
            Assert.Equal(new[] { "init 2", "row 0 7 1 2026-05-17T14:30:45 540", "row 1 8 0", "complete", "done" },
                output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
