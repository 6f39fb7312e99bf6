/*
 * Drives the converter form through reflection, with every test body run by RunForm on one shared
 * STA thread and that thread's working folder and registry values set for the body. Inside a body
 * the tests build the form and feed it file drops through its private drag-drop handler. They set
 * private controls with Field, fire private click handlers with Call, and use Pump to wait until
 * the Start label is enabled again, which marks the end of a run. Output files are checked after
 * RunForm returns, once the registry values and working folder have been put back.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ConverterForm = n3rConverter.n3rconverter;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The form reads conf/ from the working folder and the registry, so these tests run alone.</summary>
    [CollectionDefinition("n3rConverter", DisableParallelization = true)]
    public class N3rConverterCollection
    {
    }

    [Collection("n3rConverter")]
    public class N3rConverterTests
    {
        /// <summary>
        /// RunForm and SetRegistry write ProductCode and LanguageSetting under this key in
        /// LocalMachine; the first test shows that the form's label text follows LanguageSetting.
        /// </summary>
        private const string ASM_KEY = @"SOFTWARE\Lorvolin\ASM300";

        /// <summary>Without ProductCode the installation check refuses; with it the form opens in the registry's language.</summary>
        [Fact]
        public void StartNeedsProductCodeAndOpensInConfiguredLanguage()
        {
            // A null product code makes RunForm delete the ProductCode value and skip its own
            // installation assert, so the check can be seen to fail first.
            RunForm(null, "ja", delegate
            {
                Assert.False(InstallationCheck());

                // An int goes through RegistryKey.SetValue, so it is stored as a DWORD value.
                SetRegistry("ProductCode", 1);
                Assert.True(InstallationCheck());
                // Constructing the form without Show is enough for the localized label text
                // asserted below.
                using (ConverterForm form = new ConverterForm())
                {
                    Assert.Equal("追加", Field<Label>(form, "lblAdd").Text);
                    Assert.Equal("出力先", Field<Label>(form, "lblOutput").Text);
                }
            });
        }

        /// <summary>Two dropped .n3r files are listed by name, one moves up, one is deleted; a .txt is refused with a message.</summary>
        [Fact]
        public void FileListAddsMovesAndDeletes()
        {
            string dir = TestPaths.NewFolder("n3rlist");
            // The files are given out of name order; the expected a, b below shows that dropped
            // files end up sorted by name, and notes.txt checks that other extensions are refused.
            string[] files = new[] { "b.n3r", "a.n3r", "notes.txt" }.Select(f => Path.Combine(dir, f)).ToArray();
            foreach (string f in files)
            {
                File.WriteAllText(f, "x");
            }
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, files);
                    Assert.Equal(new[] { "a.n3r", "b.n3r" }, Names(form));
                    // The refusal is the first entry of msgList, so no other message came before
                    // it.
                    Assert.Contains("notes.txt is not an n3r file", (string)Field<ListBox>(form, "msgList").Items[0]);

                    // Row 1 is b.n3r here; moving it up gives b, a, and the delete that follows
                    // removes b, which shows that the selection follows the moved row.
                    Select(form, 1);
                    Call(form, "lblUp_MouseClick");
                    Assert.Equal(new[] { "b.n3r", "a.n3r" }, Names(form));

                    Call(form, "lblDelete_MouseClick");
                    Assert.Equal(new[] { "a.n3r" }, Names(form));
                }
            });
        }

        /// <summary>A listed file is converted into the output folder under its own name with the chosen size, format and audio.</summary>
        [Fact]
        public void ConvertWritesOutputFileWithChosenSettings()
        {
            string dir = TestPaths.NewFolder("n3rconv");
            string output = TestPaths.NewFolder("n3rout");
            // These are 300000 bytes whose values repeat 0 to 255, because each index is truncated
            // to a byte.
            byte[] video = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "cam1.n3r"), video);
            File.WriteAllText(Path.Combine(dir, "cam1.n3a"), "sound");
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, new[] { Path.Combine(dir, "cam1.n3r") });
                    Field<TextBox>(form, "txtOutput").Text = output;
                    // Per the asserts below, size index 0 gives 320x240 and format index 1 gives a
                    // .wmv file whose header holds format=6.
                    Field<ComboBox>(form, "CmbImageSize").SelectedIndex = 0;
                    Field<ComboBox>(form, "CmbFormat").SelectedIndex = 1;
                    Field<RadioButton>(form, "AudioOn").Checked = true;

                    Call(form, "lblStart_MouseClick");
                    // The conversion does not end inside the click handler, so Pump waits for
                    // Start to come back.
                    Pump(form);
                    Assert.Equal(100, Field<ProgressBar>(form, "pgbFile").Value);
                    Assert.Equal("1/1", Field<Label>(form, "lblFileComp").Text);
                }
            });
            // The output folder is read only after RunForm returns, when the form has already been
            // disposed.
            Assert.Equal(new[] { "cam1.wmv" }, Directory.GetFiles(output).Select(Path.GetFileName).ToArray());
            byte[] written = File.ReadAllBytes(Path.Combine(output, "cam1.wmv"));
            // The header is the ASCII text before the first newline; it comes ahead of the video
            // bytes, so any newline inside the data is not reached.
            string head = System.Text.Encoding.ASCII.GetString(written, 0, Array.IndexOf(written, (byte)'\n'));
            Assert.Contains("format=6 width=320 height=240 audio=1", head);
            // The length is the header, its newline, the copied video and the five bytes of sound;
            // for a 40-character header that is 40 + 1 + 300000 + 5 = 300046.
            Assert.Equal(head.Length + 1 + video.Length + 5, written.Length);
            Assert.Equal("sound", System.Text.Encoding.ASCII.GetString(written, written.Length - 5, 5));
        }

        /// <summary>With File Chain off each listed file is converted on its own, the next started from the save of the one before.</summary>
        [Fact]
        public void ConvertWithoutChainWritesOneFilePerRow()
        {
            string dir = TestPaths.NewFolder("n3rchain");
            string output = TestPaths.NewFolder("n3rout");
            File.WriteAllText(Path.Combine(dir, "a.n3r"), "first");
            File.WriteAllText(Path.Combine(dir, "b.n3r"), "second");
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, Directory.GetFiles(dir));
                    Field<TextBox>(form, "txtOutput").Text = output;
                    // Per the test summary, CouplingOff is File Chain off; no format is chosen, so
                    // the asserts expect .mp4 files.
                    Field<RadioButton>(form, "CouplingOff").Checked = true;
                    Call(form, "lblStart_MouseClick");
                    Pump(form);
                    Assert.Equal("2/2", Field<Label>(form, "lblFileComp").Text);
                }
            });
            // Sorted because Directory.GetFiles does not promise an order.
            Assert.Equal(new[] { "a.mp4", "b.mp4" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(f => f).ToArray());
            Assert.EndsWith("\nfirst", File.ReadAllText(Path.Combine(output, "a.mp4")));
            Assert.EndsWith("\nsecond", File.ReadAllText(Path.Combine(output, "b.mp4")));
        }

        /// <summary>A listed file that is gone when the run reaches it is named in the message list; the others are still converted.</summary>
        [Fact]
        public void MissingListedFileIsReportedAndRunGoesOn()
        {
            string dir = TestPaths.NewFolder("n3rgone");
            string output = TestPaths.NewFolder("n3rout");
            File.WriteAllText(Path.Combine(dir, "a.n3r"), "first");
            File.WriteAllText(Path.Combine(dir, "b.n3r"), "second");
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, Directory.GetFiles(dir));
                    // The file is deleted after it is listed but before the run starts, so the
                    // form meets a row whose file no longer exists.
                    File.Delete(Path.Combine(dir, "a.n3r"));
                    Field<TextBox>(form, "txtOutput").Text = output;
                    Call(form, "lblStart_MouseClick");
                    Pump(form);
                    Assert.Contains(Field<ListBox>(form, "msgList").Items.Cast<string>(), m => m.Contains("a.n3r"));
                }
            });
            string[] written = Directory.GetFiles(output);
            // Only b.n3r produced output; the missing a.n3r wrote nothing.
            Assert.Single(written);
            Assert.EndsWith("\nsecond", File.ReadAllText(written[0]));
        }

        /// <summary>A dropped folder adds the .n3r files of all its subfolders in name order, up to 256 files.</summary>
        [Fact]
        public void DroppedFolderAddsItsN3rFilesUpTo256()
        {
            string dir = TestPaths.NewFolder("n3rfolder");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            // Files f000 to f256 make 257 in all: even indexes go into sub and odd ones into the
            // root, one more than the 256 limit.
            for (int i = 0; i < 257; i++)
            {
                File.WriteAllText(Path.Combine(dir, i % 2 == 0 ? "sub" : "", "f" + i.ToString("000") + ".n3r"), "x");
            }
            File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "x");
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, new[] { dir });
                    string[] names = Names(form);
                    Assert.Equal(256, names.Length);
                    // Checks only ordinal name order and the count, not which file was left out.
                    Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal).ToArray(), names);
                    Assert.DoesNotContain("a.txt", names);
                }
            });
        }

        /// <summary>Noise reduction and voice clear set to High and Low in the config reach the player with the configured level and frequency.</summary>
        [Fact]
        public void ConfiguredNoiseReductionAndVoiceClearReachThePlayer()
        {
            // The edit is made on the conf file in the output folder, which RunForm makes the
            // working folder; if the Off params are not present, Replace leaves the text
            // unchanged.
            string conf = Path.Combine(TestPaths.OutputFolder, "conf", "ndimageconverter.conf");
            string text = File.ReadAllText(conf);
            File.WriteAllText(conf, text.Replace("<param name=\"noiseReduction\">Off</param>", "<param name=\"noiseReduction\">High</param>")
                .Replace("<param name=\"voiceClear\">Off</param>", "<param name=\"voiceClear\">Low</param>"));
            try
            {
                RunForm(1, "en", delegate
                {
                    using (ConverterForm form = new ConverterForm())
                    {
                        n3rConverter.ipropsapi.UserPsapi player = Field<n3rConverter.ipropsapi.UserPsapi>(form, "userPsapi1");
                        // These are the values the player shows for High and Low as configured;
                        // the finally block below restores the original conf text even when an
                        // assert fails.
                        Assert.Equal(12, player.NoiseReductionMode);
                        Assert.Equal(400, player.VoiceClearFrequency);
                    }
                });
            }
            finally
            {
                File.WriteAllText(conf, text);
            }
        }

        /// <summary>An output path longer than 255 characters (with the first file's name) starts nothing.</summary>
        [Fact]
        public void TooLongOutputPathStartsNothing()
        {
            string dir = TestPaths.NewFolder("n3rlong");
            File.WriteAllText(Path.Combine(dir, "cam1.n3r"), "x");
            RunForm(1, "en", delegate
            {
                using (ConverterForm form = Show())
                {
                    Drop(form, new[] { Path.Combine(dir, "cam1.n3r") });
                    // Five characters plus 250 make 255, so adding the separator and cam1's name
                    // goes past the limit.
                    Field<TextBox>(form, "txtOutput").Text = "/tmp/" + new string('o', 250);
                    // An unchanged progress label and a still-enabled Start show that nothing
                    // began.
                    string before = Field<Label>(form, "lblFileComp").Text;
                    Call(form, "lblStart_MouseClick");
                    Assert.Equal(before, Field<Label>(form, "lblFileComp").Text);
                    Assert.True(Field<Label>(form, "lblStart").Enabled);
                }
            });
        }

        /// <summary>Pumps the form's events until its Start label is enabled again, that is until the run has ended.</summary>
        private static void Pump(ConverterForm form)
        {
            Label start = Field<Label>(form, "lblStart");
            // Waits at most 300 times 50 ms, about 15 seconds, which is well inside RunForm's
            // 60-second wait.
            for (int i = 0; i < 300 && !start.Enabled; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(start.Enabled, "conversion did not end");
        }

        /// <summary>
        /// One UI thread for all these tests: under Mono a Windows Forms timer started on a second
        /// UI thread of the process never fires.
        /// </summary>
        private static readonly BlockingCollection<Action> uiWork = StartUiThread();

        /// <summary>
        /// The thread is made background so it cannot keep the process alive, and STA because
        /// Windows Forms and OLE drag data need a single-threaded apartment; its loop blocks
        /// waiting for the next queued action.
        /// </summary>
        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(delegate ()
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>Runs body on the UI thread with conf/ as working folder and the ASM300 values set, then puts both back.</summary>
        private static void RunForm(int? productCode, string language, Action body)
        {
            // The exception is carried from the UI thread back to the caller, and done is set in
            // finally so the wait ends even when the body throws.
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            uiWork.Add(delegate
            {
                string oldDirectory = Environment.CurrentDirectory;
                // Opened only to read the old values; SetRegistry opens its own key for each
                // write.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(ASM_KEY);
                object oldCode = key.GetValue("ProductCode");
                object oldLanguage = key.GetValue("LanguageSetting");
                try
                {
                    Environment.CurrentDirectory = TestPaths.OutputFolder;
                    SetRegistry("ProductCode", productCode);
                    SetRegistry("LanguageSetting", language);
                    // A non-null product code must pass the check before the body runs.
                    Assert.True(productCode == null || InstallationCheck(), "installation check refused");
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // An old value that was absent comes back as null, so SetRegistry deletes the
                    // value again and restores its absence.
                    SetRegistry("ProductCode", oldCode);
                    SetRegistry("LanguageSetting", oldLanguage);
                    key.Close();
                    Environment.CurrentDirectory = oldDirectory;
                    done.Set();
                }
            });
            // If this times out, the assert fails but the action may still be running on the UI
            // thread.
            Assert.True(done.WaitOne(60000), "UI thread did not end");
            if (error != null)
            {
                // The original failure, assert message included, is kept as the inner exception.
                throw new Exception("n3rConverter test failed", error);
            }
        }

        /// <summary>The check Program.Main makes before it opens the form.</summary>
        private static bool InstallationCheck()
        {
            // The type is looked up by name in the form's assembly; nonPublic true allows a
            // non-public constructor, and its check method is called with no arguments.
            object check = Activator.CreateInstance(typeof(ConverterForm).Assembly.GetType("n3rConverter.ASM200Check"), true);
            return (bool)check.GetType().GetMethod("check").Invoke(check, null);
        }

        private static void SetRegistry(string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ASM_KEY))
            {
                if (value == null)
                {
                    // With throwOnMissingValue false, deleting a value that is not there does
                    // nothing.
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value);
                }
            }
        }

        /// <summary>
        /// Show raises the form's Load, and DoEvents lets the queued messages run before the test
        /// acts on the form.
        /// </summary>
        private static ConverterForm Show()
        {
            ConverterForm form = new ConverterForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Field<T>(object form, string name)
        {
            // Reads a private instance field by name; a wrong name gives a null FieldInfo and a
            // NullReferenceException.
            return (T)typeof(ConverterForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(ConverterForm form, string handler)
        {
            // Handlers get a null sender and null event args, so only handlers that ignore both
            // can be called this way.
            typeof(ConverterForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
            Application.DoEvents();
        }

        private static void Drop(ConverterForm form, string[] files)
        {
            // Builds the same FileDrop data a shell drop carries, with Copy as both the allowed
            // and the chosen effect.
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(ConverterForm).GetMethod("dataGridView1_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e });
            Application.DoEvents();
        }

        private static void Select(ConverterForm form, int row)
        {
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");
            // Clears the selection first, so only the given row is selected.
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        /// <summary>File names in the order the grid shows them.</summary>
        private static string[] Names(ConverterForm form)
        {
            // The grid is data-bound, so each row's DataBoundItem is a DataRowView read through
            // its FileName column.
            return Field<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => (string)((DataRowView)r.DataBoundItem)["FileName"]).ToArray();
        }
    }
}
