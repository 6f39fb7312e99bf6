/*
 * Drives the live monitor from the console in the way the operator client does. It publishes a
 * licence remote object that answers every read with false, loads the logged-on user's permissions
 * when a user is given, and registers the main remote object. It then starts the live monitor
 * under mono, passing on the remaining arguments. Each line of standard input is parsed into one
 * WCF notification. Notifications go over a duplex net.tcp channel that is opened on the first
 * command and reopened after any failure. Callbacks from the monitor are printed. On quit or end
 * of input, the monitor is killed if it is still running and then awaited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.Example
{
    /// <summary>
    /// 運用クライアント側の例：ログオン中のユーザで MainAPRemoteObject を公開し、ライブ専用モニタ(asm300liveIP)を
    /// 3つの引数で起動して、ClientWcfCtrl と同じ呼び出しで WCF の通知を送る。
    /// 使い方: LiveMonitorOperatorExample USERID LIVEIP_EXE Idx=N MonitorNo=N Url=URL
    /// (USERID が "-" のときはログオン中のユーザなし。LIVEIP_EXE の後の引数はそのままライブ専用モニタに渡す)
    /// 標準入力の1行が1つの通知(例: "image 37 0=1:101:1,1=1:102:2,8=1:103:3,9=1:104:4", "select 101", "fullscreen 1", "clear 0",
    /// "play 1:101:1 261213120000", "quit")。
    /// ライブ専用モニタは MainAPRemoteObject を運用クライアントのプロセス名(asm300ope)で探すため、このプログラムは
    /// その名前のプロセスで動かす(README)。
    /// </summary>
    internal static class OperatorSide
    {
        private static int Main(string[] args)
        {
            // With fewer than two arguments there is no user or executable, and exit code 2
            // reports the usage.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LiveMonitorOperatorExample USERID|- LIVEIP_EXE Idx=N MonitorNo=N Url=URL");
                return 2;
            }
            // Everything after the user and the executable is forwarded unchanged. For example,
            // five arguments give the last three joined by spaces: Idx=1 MonitorNo=2 Url=U.
            string liveArguments = string.Join(" ", args, 2, args.Length - 2);
            string url = null;
            // Every argument is scanned, including the first two. If Url= appears more than once,
            // the last one wins. If it never appears, url stays null and is passed to Connect as
            // it is.
            foreach (string arg in args)
            {
                if (arg.StartsWith("Url="))
                {
                    url = arg.Substring("Url=".Length);
                }
            }

            // ライセンス情報のレジストリ(このマシンのレジストリにはライセンス情報がない：読み出しは常に「なし」)
            IpcServerChannel licenceChannel = new IpcServerChannel(new Hashtable { { "name", "licenceReg" }, { "portName", "licenceReg" } }, null);
            // The channel's port name licenceReg and the object URI message together form the IPC
            // address at which other processes reach the licence object.
            ChannelServices.RegisterChannel(licenceChannel, false);
            LicenceRemoteObject licence = new LicenceRemoteObject();
            licence.licenceRead += (string pass, string name, string key, ref string value, bool selectKey) => false;
            // Marshal publishes this single instance, so every caller of that URI shares it.
            RemotingServices.Marshal(licence, "message");

            // ログオン中のユーザ
            if (args[0] != "-")
            {
                // Loading happens inside the using block, before the provider is disposed.
                using (LogOnUserInfoProvider provider = new LogOnUserInfoProvider())
                {
                    provider.UserId = args[0];
                    PermissionController.Instance.LoadUserInfo(provider);
                }
            }
            // Registration comes after the user is loaded and before the monitor starts, so the
            // object already exists when the monitor looks for it.
            RemoteObjectManager.Instance.RegisterRemoteObject("MainAPRemoteObject");

            // ライブ専用モニタを起動する
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(args[1]) + "\" " + liveArguments)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(args[1])),
            };
            // The executable path is made absolute and quoted, so a path with spaces survives as
            // one argument. The working directory is the executable's folder.
            Process liveIP = Process.Start(info);
            // EnableRaisingEvents must be set for Exited to fire. The handler prints the exit code
            // whenever the monitor ends, including after Kill.
            liveIP.EnableRaisingEvents = true;
            liveIP.Exited += (sender, e) => Console.WriteLine("exited " + liveIP.ExitCode);
            Console.WriteLine("started " + liveIP.Id);

            // server stays null until the first command. It is set back to null after any error,
            // so the next line reconnects.
            IServer server = null;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Runs of spaces collapse, so a blank line yields no words and is skipped.
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                // quit is checked before connecting, so it never opens a channel.
                if (words[0] == "quit")
                {
                    break;
                }
                try
                {
                    if (server == null)
                    {
                        // A failure to connect is caught in the same way as a failed send, so the
                        // next line tries again.
                        server = Connect(url);
                    }
                    Send(server, words);
                    Console.WriteLine("sent " + line);
                }
                catch (Exception ex)
                {
                    // Parse errors and WCF errors both land here. The message goes to standard
                    // output and the full exception to standard error. The channel is dropped even
                    // when only the parsing failed.
                    Console.WriteLine("error " + ex.Message);
                    Console.Error.WriteLine(ex);
                    server = null;
                }
            }

            // HasExited is checked first because Kill throws on a process that has already exited.
            if (!liveIP.HasExited)
            {
                liveIP.Kill();
            }
            // Waits for the monitor to end before returning 0, whatever state the commands left it
            // in.
            liveIP.WaitForExit();
            return 0;
        }

        /// <summary>
        /// ライブ専用モニタの WCF サービスに接続する(ClientWcfCtrl と同じ net.tcp の双方向チャネル)
        /// </summary>
        private static IServer Connect(string url)
        {
            // Binding and address go to the constructor: Mono's factory made from the callback
            // object alone has no endpoint to set them on (ClientWcfCtrl's way).
            ClientImpl client = new ClientImpl();
            // Each callback event prints what the monitor sent back. cu is appended only when that
            // flag is set.
            client.ClCamCtlJudgeImaegNtyEvent += (type, data) => Console.WriteLine("camjudged " + type + " " + data.judgeImage + (data.cu ? " cu" : ""));
            // the type as the operator client reads it (its download form opens for ClDownloadNty)
            client.ClDownloadNtyEvent += data => Console.WriteLine("downloaded " + (data.downloadType == ClDownloadNtyData.DownloadType.ClDownloadNty ? "ClDownloadNty" : data.downloadType.ToString()) + " " + data.equipmentID + " " + data.cameraID);
            // NetTcpBinding is used with its defaults, and those defaults must match the binding
            // the monitor hosts.
            DuplexChannelFactory<IServer> duplex = new DuplexChannelFactory<IServer>(
                new InstanceContext(client), new NetTcpBinding(), new EndpointAddress(url));
            IServer service = duplex.CreateChannel();
            // Initialize is the first call on the new channel, so a connection or address failure
            // is raised here and handled by the caller's catch.
            service.Initialize();
            return service;
        }

        /// <summary>
        /// 1行の通知を送る
        /// </summary>
        private static void Send(IServer server, string[] words)
        {
            // Dispatches on the first word. Arguments are parsed with int.Parse or Enum.Parse, so
            // a missing word throws an index error and a bad number or name throws a format or
            // argument error. Main's catch reports all of these.
            switch (words[0])
            {
                case "image":
                    // image AREAMODE AREANO=EQUIPMENT:CAMERA:CH,... (全画面のエリア番号ごとのカメラ、運用クライアントと同じく64エリアで送る)
                    SvImageInfoNtyData image = new SvImageInfoNtyData();
                    // For "image 37 0=1:101:1,1=1:102:2", areaMode is 37. Area 0 gets device 1,
                    // camera 101, channel 1, and area 1 gets device 1, camera 102, channel 2.
                    image.areaMode = int.Parse(words[1]);
                    image.selectArea = 0;
                    image.area = new List<ImageAreaInfoData>();
                    // All 64 slots are filled with empty entries first, so any area not named
                    // stays empty and any index from 0 to 63 can be set. A higher index throws.
                    for (int i = 0; i < 64; i++)
                    {
                        image.area.Add(new ImageAreaInfoData());
                    }
                    foreach (string camera in words[2].Split(','))
                    {
                        string[] areaAndIds = camera.Split('=');
                        string[] ids = areaAndIds[1].Split(':');
                        image.area[int.Parse(areaAndIds[0])] = new ImageAreaInfoData { equipmentID = int.Parse(ids[0]), cameraID = int.Parse(ids[1]), cameraCH = int.Parse(ids[2]) };
                    }
                    server.SvStopAllAreaNty(0, false);
                    server.SvImageInfoNty(image);
                    break;
                case "live":
                    // live AREAMODE AREA EQUIPMENT:CAMERA (ClientWcfCtrl.LiveStartNty: そのエリアで1カメラのライブを開始する)
                    server.SvLiveStartNty(SvLiveStartNtyData.LiveType.liveStart, new SvLiveStartNtyData { areaMode = int.Parse(words[1]), selectArea = int.Parse(words[2]), equipmentID = int.Parse(words[3].Split(':')[0]), cameraID = int.Parse(words[3].Split(':')[1]), alarmMessage = string.Empty });
                    break;
                case "select":
                    // select CAMERAID (ClientWcfCtrl.ChangeSelectAreaNty: そのカメラのエリアを選択する)
                    server.SvChangeSelectAreaNty(new SvChangeSelectAreaNtyData { CameraID = int.Parse(words[1]) });
                    break;
                // fullscreen, clear and group pass their single number straight through, with no
                // range check.
                case "fullscreen":
                    server.SvFullScreenNty(int.Parse(words[1]));
                    break;
                case "clear":
                    server.SvVideoClearNty(new SvVideoClearNtyData { val = int.Parse(words[1]) });
                    break;
                case "group":
                    server.SvGroupChangeNty(new SvGroupChangeNtyData { groupSeq = int.Parse(words[1]) });
                    break;
                case "sequence":
                    // sequence start SEQ / sequence stop / sequence resume (ClientWcfCtrl.SequenceNty と SequenceStateNty)
                    if (words[1] == "start")
                    {
                        server.SvSequenceNty(new SvSequenceNtyData { SequenceSeq = int.Parse(words[2]) }, SvSequenceNtyData.SequenceType.Invoke);
                    }
                    else
                    {
                        // Any second word other than start becomes a restart: stop sends 1, and
                        // resume or any other word sends 0.
                        server.SvSequenceNty(new SvSequenceNtyData { SequenceSeq = words[1] == "stop" ? 1 : 0 }, SvSequenceNtyData.SequenceType.Restart);
                    }
                    break;
                case "still":
                    // still TYPE SAVETYPE (ClientWcfCtrl.StillPictureNty)
                    server.SvStillPictureNty((SvStillPictureNtyData.PicutureType)Enum.Parse(typeof(SvStillPictureNtyData.PicutureType), words[1]), new SvStillPictureNtyData { saveType = int.Parse(words[2]) });
                    break;
                case "judge":
                    // judge AREAMODE AREA (ClientWcfCtrl.JudgeImaegReq: プリセット登録前の画像判定)
                    SvJudgeImaegReqDataRes judged = server.SvJudgeImaegReq(new SvJudgeImaegReqData { areaMode = int.Parse(words[1]), selectArea = int.Parse(words[2]) });
                    // A null reply counts as false, so "judged False" covers both a negative
                    // result and no result at all.
                    Console.WriteLine("judged " + (judged != null && judged.result));
                    break;
                // cu is true whenever a fifth word exists, whatever it says. The result arrives
                // later through the callback that prints camjudged.
                case "camjudge":
                    // camjudge Set|METHOD_CU950 AREAMODE AREA [cu] (ClientWcfCtrl.CamCtlJudgeImaegNty: カメラ操作欄のプリセット登録前の画像判定、結果は ClCamCtlJudgeImaegNty)
                    server.SvCamCtlJudgeImaegNty((ClCamCtlJudgeImaegNtyData.MethodType)Enum.Parse(typeof(ClCamCtlJudgeImaegNtyData.MethodType), words[1]),
                        new SvCamCtlJudgeImaegNtyData { areaMode = int.Parse(words[2]), selectArea = int.Parse(words[3]), cu = words.Length > 4 });
                    break;
                case "play":
                    // play EQUIPMENT:CAMERA:CH yyMMddHHmmss (ClientWcfCtrl.SearchPlayNty: そのカメラの録画をGMTの日時から再生する)
                    string[] played = words[1].Split(':');
                    // The time must be exactly twelve digits with a two-digit year first. It is
                    // parsed with the current culture into a DateTime of unspecified kind, and the
                    // time zone and summer time are sent as 0.
                    server.SvSearchPlayNty(SvSearchPlayNtyData.SearchPlayType.OneStroke, new SvSearchPlayNtyData
                    {
                        equipmentID = int.Parse(played[0]), cameraID = int.Parse(played[1]), cameraCH = int.Parse(played[2]),
                        searchTime = DateTime.ParseExact(words[2], "yyMMddHHmmss", null), TimeZone = 0, summertime = 0, sdSearchStatus = 0,
                    }, false);
                    break;
                // Without a third word, IParam is a zero pointer. Otherwise the number is wrapped
                // as an IntPtr, so "hdd Jump 2" sends 2.
                case "hdd":
                    // hdd NAME [PARAM] (ClientWcfCtrl.HddCommandNty: 運用画面の再生ボタン、例: "hdd Play"、"hdd Jump 2")
                    server.SvHddCommandNty((SvHddCommandNtyData.CommandType)Enum.Parse(typeof(SvHddCommandNtyData.CommandType), words[1]),
                        new SvHddCommandNtyData { IParam = new IntPtr(words.Length > 2 ? int.Parse(words[2]) : 0) });
                    break;
                case "pantilt":
                    // pantilt start AREAMODE AREA PAN TILT ZOOM / pantilt end AREAMODE AREA (ClientWcfCtrl.CtrlerPantiltNty: コントローラのパン・チルト・ズーム)
                    bool start = words[1] == "start";
                    server.SvCtrlerPantiltNty(start ? SvCtrlerPantiltNtyData.PantiltType.START : SvCtrlerPantiltNtyData.PantiltType.END, new SvCtrlerPantiltNtyData
                    {
                        areaMode = int.Parse(words[2]), selectArea = int.Parse(words[3]),
                        pan = start ? int.Parse(words[4]) : 0, tilt = start ? int.Parse(words[5]) : 0, zoom = start ? int.Parse(words[6]) : 0,
                    });
                    break;
                case "campan":
                    // campan AREAMODE AREA X Y / campan end AREAMODE AREA (ClientWcfCtrl.CamPantiltNty: 運用画面のカメラ操作欄のパンチルト)
                    bool panEnd = words[1] == "end";
                    // Every word is converted, and words that are not numbers become 0, so the
                    // indexes line up with the words. For "campan 1 4 10 -5", pan[1] is 1, pan[2]
                    // is 4, pan[3] is 10 and pan[4] is -5.
                    int[] pan = Array.ConvertAll(words, w => int.TryParse(w, out int v) ? v : 0);
                    // Without end, the mode and area are words 1 and 2 and X and Y are words 3 and
                    // 4. With end, the mode and area shift to words 2 and 3 and X and Y are 0. A
                    // missing word throws.
                    server.SvCamPantiltNty(panEnd ? SvCamPantiltNtyData.PantiltPantiltType.END : SvCamPantiltNtyData.PantiltPantiltType.START,
                        new SvCamPantiltNtyData { areaMode = pan[panEnd ? 2 : 1], selectArea = pan[panEnd ? 3 : 2], X = panEnd ? 0 : pan[3], Y = panEnd ? 0 : pan[4] });
                    break;
                case "preset":
                    // preset recall|register AREAMODE AREA PRESETID (ClientWcfCtrl.CamPresetReq: COMMON=呼び出し、RESIST=登録)
                    bool register = words[1] == "register";
                    server.SvCamPresetReq(register ? SvCamPresetReqData.PresetType.RESIST : SvCamPresetReqData.PresetType.COMMON, new SvCamPresetReqData
                    {
                        areaMode = int.Parse(words[2]), selectArea = int.Parse(words[3]), presetId = int.Parse(words[4]), returnFlag = register, presetName = string.Empty,
                    });
                    break;
                default:
                    // An unknown command throws, so Main prints the error and drops the connection
                    // as it does for any other failure.
                    throw new ArgumentException("unknown notification " + words[0]);
            }
        }
    }
}
