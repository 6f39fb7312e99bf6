// Stand-in face-matching unit started from the command line:
//   mono FaceMatchingUnit.exe [--port N] [--version 6.04] [--if-ver 2.0] [--maxregist N] [--area ID:NAME]...
// It answers on 127.0.0.1 until Enter is pressed (or the process is killed).
using System;

namespace FaceMatchingUnit
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var server = new FaceMatchingServer(8081);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        server.Port = int.Parse(args[i + 1]);
                        break;
                    case "--version":
                        server.Version = args[i + 1];
                        break;
                    case "--if-ver":
                        server.InterfaceVersion = args[i + 1];
                        break;
                    case "--maxregist":
                        server.MaxRegist = int.Parse(args[i + 1]);
                        break;
                    case "--area":
                        string[] area = args[i + 1].Split(new[] { ':' }, 2);
                        server.Areas.Add(new System.Collections.Generic.KeyValuePair<string, string>(area[0], area.Length > 1 ? area[1] : area[0]));
                        break;
                }
            }
            server.Start();
            Console.WriteLine("FaceMatchingUnit on http://127.0.0.1:" + server.Port + "/fmapi/ (Enter to stop)");
            Console.ReadLine();
            server.Dispose();
            return 0;
        }
    }
}
