using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.CmnUtility;
using Lorvolin.Bus.AdminConsole.ErrCode;
using Lorvolin.Bus.AdminConsole.PropEditor;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;
using PageRecBasTime = Lorvolin.Bus.AdminConsole.PropEditor.RecND400.PageRecBasTime;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>PropEditor (parts 023/033): settings files of ND400 and HD600 through the editor's own classes.</summary>
    public class PropEditorTests
    {
        private static readonly string DataDir = Path.Combine(TestPaths.OutputFolder, "Data");

        /// <summary>Loads the wording and picks the model/version as MainApp does for the offline tool.</summary>
        private static void Start(MngDeviceInfo.ModelCode model, MngDeviceInfo.VersionCode version)
        {
            SharedInstance.DataPath = DataDir;
            SharedInstance.Language = WordingCtrl.LanguageType.English;
            SharedInstance.Wording = new WordingCtrl();
            Assert.Equal(0, SharedInstance.Wording.LoadFile((int)SharedInstance.Language, new[] {
                Path.Combine(DataDir, "words_Common.csv"), Path.Combine(DataDir, "words_prop_editor.csv"), Path.Combine(DataDir, "words_prop_editor_nx.csv") }));
            MainApp.DevInfo = new MngDeviceInfo();
            Assert.True(MainApp.DevInfo.SetThisProperties((int)model, (int)version, ActionMode.PSSCT));
        }

        /// <summary>Reads a settings file into MainApp.PropRec as MainForm.LoadFileDatas does (no form: Mono WinForms
        /// serves one UI thread, and other tests run forms of their own).</summary>
        private static void Load(RecProperties prop, DataFileCtrl io, string file)
        {
            prop.InitFuncs(true);
            Assert.True(io.Load(1, file, prop));
            MainApp.PropRec = prop;
        }

        /// <summary>A new ND400 file from the template; camera title and recording time changed and saved.</summary>
        private static string NewNd400File(string dir)
        {
            Start(MngDeviceInfo.ModelCode.ND400, MngDeviceInfo.VersionCode.Ver51x);
            Load(new RecPropertiesNd4V51x(), new DataFileNd4V51x(), MainApp.DevInfo.DefaultFile);
            Assert.Equal(Result.ENUM_IM_OK, MainApp.PropRec.CheckValue(PropCodeRec.EmeRecordingTime, 10));
            MainApp.PropRec.SetValue(PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, 0, "Gate");
            MainApp.PropRec.SetValue(PropCodeRec.EmeRecordingTime, 10);
            string file = Path.Combine(dir, "ND400_" + MainApp.PropRec.GetIpAddr() + "_" + MainApp.DevInfo.VersionString + "_shop.bin");
            Assert.True(new DataFileNd4V51x().Save(1, file, MainApp.PropRec));
            return file;
        }

        [Fact]
        public void NewNd400FileIsWritten()
        {
            string file = NewNd400File(TestPaths.NewFolder("propeditor1"));
            Assert.True(new FileInfo(file).Length > 0);
        }

        /// <summary>The saved file shows the changed values and can be saved under another name.</summary>
        [Fact]
        public void SavedNd400FileOpensWithChangedValues()
        {
            string dir = TestPaths.NewFolder("propeditor2");
            string file = NewNd400File(dir);
            Load(new RecPropertiesNd4V51x(), new DataFileNd4V51x(), file);
            string title = null;
            int recTime = 0;
            MainApp.PropRec.GetValue(PropNWCamList.ID.NWCAM_LIST_CAMERATITLE, 0, ref title);
            MainApp.PropRec.GetValue(PropCodeRec.EmeRecordingTime, ref recTime);
            Assert.Equal("Gate", title);
            Assert.Equal(10, recTime);
            string other = Path.Combine(dir, "ND400_192.168.0.250_Nd4V51x_copy.bin");
            Assert.True(new DataFileNd4V51x().Save(1, other, MainApp.PropRec));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(other));
        }

        /// <summary>ND400 clock page: saved again after 24-hour time is picked, it stores the format and marks the file changed.</summary>
        [Fact]
        public void Nd400TimeFormatChangeMarksFileChanged()
        {
            Start(MngDeviceInfo.ModelCode.ND400, MngDeviceInfo.VersionCode.Ver51x);
            Load(new RecPropertiesNd4V51x(), new DataFileNd4V51x(), MainApp.DevInfo.DefaultFile);
            using (var page = LoadPage<PageRecBasTime>("PageRecBasTime_Load"))
            {
                Assert.True(page.SaveProperties());
                MainApp.PropRec.IsChanged = false;
                Field<RadioButton>(page, "radioTimeFormat24H").Checked = true;
                Assert.True(page.SaveProperties());
                int format = 0;
                MainApp.PropRec.GetValue(22, ref format);
                Assert.Equal(24, format);
                Assert.True(MainApp.PropRec.IsChanged);
            }
        }

        /// <summary>HD600 NTP server address: an invalid IP address is refused, a valid one is saved.</summary>
        [Fact]
        public void Hd600NetworkSettingRefusesInvalidIp()
        {
            Start(MngDeviceInfo.ModelCode.HD600, MngDeviceInfo.VersionCode.Ver22x);
            Load(new RecPropertiesHd600v22x(), new DataFileCtrlHd600v22x(), MainApp.DevInfo.DefaultFile);
            Assert.Equal((int)Result.ID.IPADDRESS_VALUE_ERR, MainApp.PropRec.CheckValue(PropRecBase.IndexIDs.recHD_ntpSvrAddr, "192.168.0.256"));
            Assert.Equal(Result.ENUM_IM_OK, MainApp.PropRec.CheckValue(PropRecBase.IndexIDs.recHD_ntpSvrAddr, "10.1.2.3"));
            MainApp.PropRec.SetValue(PropRecBase.IndexIDs.recHD_ntpSvrAddr, "10.1.2.3");
            string file = Path.Combine(TestPaths.NewFolder("propeditor3"), "HD600.bin");
            Assert.True(new DataFileCtrlHd600v22x().Save(1, file, MainApp.PropRec));
            Load(new RecPropertiesHd600v22x(), new DataFileCtrlHd600v22x(), file);
            string ntp = null;
            MainApp.PropRec.GetValue(PropRecBase.IndexIDs.recHD_ntpSvrAddr, ref ntp);
            Assert.Equal("10.1.2.3", ntp);
        }

        /// <summary>Builds an HD600 page on MainApp.PropRec and runs its Load handler (the page is not shown).</summary>
        private static T LoadPage<T>(string load) where T : Control, new()
        {
            T page = new T();
            typeof(T).GetMethod(load, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, EventArgs.Empty });
            return page;
        }

        private static T Field<T>(object page, string name)
        {
            return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        /// <summary>HD600 record with one administrator (347) and three user slots (360), as the users page reads them.</summary>
        private class Hd600Users : RecPropertiesHd600v22x
        {
            public override void InitFuncs(bool setDefault)
            {
                base.InitFuncs(setDefault);
                DefineInt(347, 0, 1, 0, 1);
                DefineInt(360, 0, 1, 0, 3);
            }
        }

        /// <summary>HD600 user list: a user stored after a free slot is listed too (administrator, users 1 and 3).</summary>
        [Fact]
        public void Hd600UserAfterFreeSlotIsListed()
        {
            Start(MngDeviceInfo.ModelCode.HD600, MngDeviceInfo.VersionCode.Ver22x);
            Load(new Hd600Users(), new DataFileCtrlHd600v22x(), MainApp.DevInfo.DefaultFile);
            MainApp.PropRec.SetValue(360, 0, 1);
            MainApp.PropRec.SetValue(360, 2, 1);
            using (var page = LoadPage<Lorvolin.Bus.AdminConsole.PropEditor.RecHD600.PageRecUsrUser>("PageRecUsrUser_Load"))
            {
                Assert.Equal(3, Field<ListView>(page, "lstVwSetUsr").Items.Count);
            }
        }

        /// <summary>HD600 time format switched from 12h to 24h: saving the page marks the settings as changed.</summary>
        [Fact]
        public void Hd600TimeFormatChangeMarksSettingsChanged()
        {
            Start(MngDeviceInfo.ModelCode.HD600, MngDeviceInfo.VersionCode.Ver22x);
            Load(new RecPropertiesHd600v22x(), new DataFileCtrlHd600v22x(), MainApp.DevInfo.DefaultFile);
            MainApp.PropRec.SetValue(22, 12);
            using (var page = LoadPage<Lorvolin.Bus.AdminConsole.PropEditor.RecHD600.PageRecBasTime>("PageRecBasTime_Load"))
            {
                Field<RadioButton>(page, "radioTimeFormat24H").Checked = true;
                Field<RadioButton>(page, "radioTimeFormat12H").Checked = false;
                Assert.True(page.SaveProperties());
                Assert.True(MainApp.PropRec.IsChanged);
            }
        }

        /// <summary>HD600 record whose two DDNS access intervals offer their five choices.</summary>
        private class Hd600Ddns : RecPropertiesHd600v22x
        {
            public override void InitFuncs(bool setDefault)
            {
                base.InitFuncs(setDefault);
                DefineInt(PropRecDefine.SERVER_FREE_DDNS_INTERVAL, 43014, 43018, PropRecDefine.ServerFreeDdnsIntervalDefine.Hour1);
                DefineInt(PropRecDefine.SYSTEM_DDNS_INTERVAL, 43019, 43023, PropRecDefine.SystemDdnsIntervalDefine.Hour1);
            }
        }

        /// <summary>HD600 DDNS page: a new update interval is stored as its own index and leaves the view-net interval's.</summary>
        [Fact]
        public void Hd600DdnsUpdateIntervalKeepsViewNetInterval()
        {
            Start(MngDeviceInfo.ModelCode.HD600, MngDeviceInfo.VersionCode.Ver22x);
            Load(new Hd600Ddns(), new DataFileCtrlHd600v22x(), MainApp.DevInfo.DefaultFile);
            MainApp.PropRec.SetValue(PropRecDefine.SERVER_FREE_DDNS_INTERVAL, PropRecDefine.ServerFreeDdnsIntervalDefine.Hour1);
            MainApp.PropRec.SetValue(PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 2);
            MainApp.PropRec.SetValue(PropRecDefine.SYSTEM_DDNS_INTERVAL, PropRecDefine.SystemDdnsIntervalDefine.Hour1);
            using (var page = LoadPage<Lorvolin.Bus.AdminConsole.PropEditor.RecHD600.PageRecNetDdnsV31x>("PageRecNetDdns_Load"))
            {
                Field<ComboBoxExt>(page, "comboUpdateInterval").SetInternalVal(PropRecDefine.SystemDdnsIntervalDefine.Hour24);
                Assert.True(page.SaveProperties());
                int viewNet = 0, update = 0;
                MainApp.PropRec.GetValue(PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, ref viewNet);
                MainApp.PropRec.GetValue(PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, ref update);
                Assert.Equal(2, viewNet);
                Assert.Equal(4, update);
            }
        }

        /// <summary>A file of another model is not opened as ND400, and a cut-off file is refused.</summary>
        [Fact]
        public void WrongModelOrCutFileIsRefused()
        {
            string dir = TestPaths.NewFolder("propeditor4");
            RecPropertiesNd4V51x nd = new RecPropertiesNd4V51x();
            nd.InitFuncs(true);
            DataFileNd4V51x io = new DataFileNd4V51x();
            Assert.False(io.Load(1, Path.Combine(DataDir, "P_HD600_v22x.BIN"), nd));
            Assert.Equal((int)RetValErr.eErrDetails.INVALID_MODEL, io.LastResult);
            nd.SetValue(PropCodeRec.EmeRecordingTime, 30);
            string file = Path.Combine(dir, "cut.bin");
            Assert.True(io.Save(1, file, nd));
            byte[] bytes = File.ReadAllBytes(file);
            Array.Resize(ref bytes, bytes.Length - 2);
            File.WriteAllBytes(file, bytes);
            Assert.False(io.Load(1, file, nd));
            Assert.Equal((int)RetValErr.eErrDetails.INVALID_FILESIZE, io.LastResult);
        }

        /// <summary>
        /// The model/version choice: a version the model does not offer is refused; HD600 v2.7x uses the v2.2x
        /// settings; the template is the first of P_, G_, J_, CH_ found, or none.
        /// </summary>
        [Fact]
        public void ModelVersionChoiceFollowsTheModelsTables()
        {
            Start(MngDeviceInfo.ModelCode.ND400, MngDeviceInfo.VersionCode.Ver51x);
            MngDeviceInfo info = MainApp.DevInfo;
            Assert.False(info.SetThisProperties((int)MngDeviceInfo.ModelCode.ND400, (int)MngDeviceInfo.VersionCode.Ver27x));
            Assert.True(info.SetThisProperties((int)MngDeviceInfo.ModelCode.HD600, (int)MngDeviceInfo.VersionCode.Ver27x));
            Assert.Equal(Path.Combine(DataDir, "P_HD600_v22x.BIN"), info.DefaultFile);

            string dir = TestPaths.NewFolder("propeditor6");
            SharedInstance.DataPath = dir;
            try
            {
                Assert.True(info.SetThisProperties((int)MngDeviceInfo.ModelCode.ND400, (int)MngDeviceInfo.VersionCode.Ver51x));
                Assert.Equal(string.Empty, info.DefaultFile);
                File.WriteAllText(Path.Combine(dir, "CH_ND400_v51x.BIN"), "");
                File.WriteAllText(Path.Combine(dir, "G_ND400_v51x.BIN"), "");
                Assert.True(info.SetThisProperties((int)MngDeviceInfo.ModelCode.ND400, (int)MngDeviceInfo.VersionCode.Ver51x));
                Assert.Equal(Path.Combine(dir, "G_ND400_v51x.BIN"), info.DefaultFile);
            }
            finally
            {
                SharedInstance.DataPath = DataDir;
            }
        }

        /// <summary>Started with no caller id (debug mode) beside a running main console, it shows the model/version selection form.</summary>
        [Fact]
        public void DebugModeShowsModelVersionSelection()
        {
            string dir = TestPaths.NewFolder("propeditor5");
            // The main console is found by process name; a native program under that name stands for it.
            string console = Path.Combine(dir, CmnApp.MainConsoleProcessName);
            File.Copy("/bin/sleep", console);
            TestPaths.Run("chmod", "+x " + console, dir, 10000);
            using (Process main = TestPaths.Start(console, "60", dir))
            using (Process editor = TestPaths.Start("mono", "PropEditor.exe", TestPaths.OutputFolder))
            {
                try
                {
                    Assert.True(WaitForWindow("Model and version selection", 40000), "selection form not shown");
                }
                finally
                {
                    editor.Kill();
                    main.Kill();
                }
            }
        }

        private static bool WaitForWindow(string title, int timeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                ProcessStartInfo info = new ProcessStartInfo("xdotool", "search --name \"" + title + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process search = Process.Start(info))
                {
                    string found = search.StandardOutput.ReadToEnd();
                    search.WaitForExit();
                    if (0 < found.Trim().Length)
                    {
                        return true;
                    }
                }
                Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>The version argument the operator client's detailed setup hands to PropEditor is a version name
        /// PropEditor parses (ND400, NV, NX and the NU101 family, whose constants are spelt ND101).</summary>
        [Fact]
        public void RecorderConstantVersionsArePropEditorVersionNames()
        {
            foreach (string version in new[] { RecorderConstant.ND4V57x, RecorderConstant.NV2V190, RecorderConstant.NV3V230, RecorderConstant.NX1V100, RecorderConstant.ND101V100, RecorderConstant.NX310V100 })
            {
                Assert.True(Enum.IsDefined(typeof(MngDeviceInfo.ModelVerCode), version), version);
            }
        }
    }
}
