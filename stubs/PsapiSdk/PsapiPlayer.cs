// Stand-in for the outside playback/convert SDK (PSAPI) that n3rConverter.ipropsapi.UserPsapi wraps.
// It does not decode recorder video: ConvertFile reads each listed input file (and its .n3a audio
// when audio is on) and writes them into one output file behind a text line with the chosen
// settings, reporting progress and the save as the real SDK does. Playback reads the file and
// reports start and end; it draws no picture, so the image queries answer "no image".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace PsapiSdk
{
    public class PsapiPlayer
    {
        /// <summary>Accepted.</summary>
        public const int OK = 0;
        /// <summary>A conversion or playback is already running.</summary>
        public const int ERR_BUSY = -20002350;
        /// <summary>Bad argument (no file list, unknown command or format).</summary>
        public const int ERR_PARAM = -20002201;
        /// <summary>An input file could not be read; the run goes on with the next one.</summary>
        public const int ERR_FILE = -20002603;
        /// <summary>The output file could not be written.</summary>
        public const int ERR_WRITE = -20002752;
        /// <summary>No decoded picture to answer about.</summary>
        public const int ERR_NO_IMAGE = -20002239;

        /// <summary>Save status: last save of the run, part of a split run, run stopped.</summary>
        public const int SAVE_NORMAL = 0;
        public const int SAVE_SEPARATE = 1;
        public const int SAVE_FORCE = 2;

        /// <summary>Play status: playback ended, playback started.</summary>
        public const int PLAY_END = 1;
        public const int PLAY_START = 2;

        private const int FORMAT_MP4 = 1;
        private const int FORMAT_WMV = 6;
        private const int BLOCK_SIZE = 64 * 1024;

        private readonly object lockObj = new object();
        private bool running;
        private volatile bool stopRequest;
        private readonly Dictionary<int, string> overlays = new Dictionary<int, string>();
        private readonly Dictionary<int, int[]> extractionAngles = new Dictionary<int, int[]>();

        public int DeviceType { get; set; }
        public int RcvAudioDec { get; set; }
        public int AudioRcvEnable { get; set; }
        public int AudioRcvMute { get; set; }
        public int AudioRcvVolume { get; set; }
        public int AudioExtractGainCoef { get; set; }
        public int OutputGainCoef { get; set; }
        public int NoiseReductionMode { get; set; }
        public int VoiceClearMode { get; set; }
        public int VoiceClearFrequency { get; set; }
        public int PictureFitMode { get; set; }
        /// <summary>Progress is reported each time it has grown by this many percent (and at 100).</summary>
        public int ProgressInterval { get; set; }
        public int RefreshInterval { get; set; }
        public int VideoQuality { get; set; }

        /// <summary>(file number from 1, progress in percent)</summary>
        public event Action<int, int> ConvertProgress;
        /// <summary>(output file, save status)</summary>
        public event Action<string, int> FileSaved;
        /// <summary>(error code, description)</summary>
        public event Action<int, string> Error;
        /// <summary>(play status)</summary>
        public event Action<int> PlayStatus;

        /// <summary>
        /// command 1 starts converting the files of fileList (one path a line) into one file in
        /// outputFolder; command 0 stops the run.
        /// format 1 writes .mp4, 6 writes .wmv.
        /// </summary>
        public int ConvertFile(int command, string outputFolder, string fileList, int format, int width, int height, int audio)
        {
            if (command == 0)
            {
                stopRequest = true;
                return OK;
            }
            if (command != 1 || string.IsNullOrEmpty(fileList) || (format != FORMAT_MP4 && format != FORMAT_WMV))
            {
                return ERR_PARAM;
            }
            string[] files = fileList.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The folder text comes with a trailing separator ("\\" from Windows callers); the file
            // is reported back under this system's own path form.
            string outputFile = Path.Combine(outputFolder.TrimEnd('\\', '/'), "PSAPI_"
                + DateTime.Now.ToString("yyyyMMdd_HHmmssfff", CultureInfo.InvariantCulture) + (format == FORMAT_MP4 ? ".mp4" : ".wmv"));
            string settings = "format=" + format + " width=" + width + " height=" + height + " audio=" + audio
                + " videoQuality=" + VideoQuality + " refreshInterval=" + RefreshInterval;
            return start(delegate { convert(files, outputFile, settings, audio == 1); });
        }

        private int start(ThreadStart work)
        {
            lock (lockObj)
            {
                if (running)
                {
                    return ERR_BUSY;
                }
                running = true;
                stopRequest = false;
            }
            Thread worker = new Thread(work);
            worker.IsBackground = true;
            worker.Start();
            return OK;
        }

        /// <summary>
        /// The run counts as over before its last report, so the caller may start the next run
        /// from that report.
        /// </summary>
        private void end()
        {
            lock (lockObj)
            {
                running = false;
            }
        }

        private void convert(string[] files, string outputFile, string settings, bool withAudio)
        {
            FileStream output;
            try
            {
                output = new FileStream(outputFile, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                end();
                raiseError(ERR_WRITE, ex.Message);
                raiseSaved(outputFile, SAVE_FORCE);
                return;
            }
            using (output)
            {
                byte[] head = System.Text.Encoding.ASCII.GetBytes("PSAPI stand-in output " + settings + "\n");
                output.Write(head, 0, head.Length);
                for (int i = 0; i < files.Length && !stopRequest; i++)
                {
                    try
                    {
                        long total = new FileInfo(files[i]).Length;
                        string audioFile = Path.ChangeExtension(files[i], ".n3a");
                        bool audioExists = withAudio && File.Exists(audioFile);
                        if (audioExists)
                        {
                            total += new FileInfo(audioFile).Length;
                        }
                        long done = copy(files[i], output, 0, total, i + 1);
                        if (audioExists)
                        {
                            copy(audioFile, output, done, total, i + 1);
                        }
                        if (!stopRequest)
                        {
                            raiseProgress(i + 1, 100);
                        }
                    }
                    catch (IOException ex)
                    {
                        raiseError(ERR_FILE, ex.Message);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        raiseError(ERR_FILE, ex.Message);
                    }
                }
            }
            int status = stopRequest ? SAVE_FORCE : SAVE_NORMAL;
            end();
            raiseSaved(outputFile, status);
        }

        /// <summary>
        /// Appends one input file; done is what was written of this list entry before it.
        /// Progress below 100 is reported at every ProgressInterval step passed.
        /// </summary>
        private long copy(string file, Stream output, long done, long total, int fileNo)
        {
            int step = ProgressInterval > 0 ? ProgressInterval : 1;
            int reported = (int)(total > 0 ? done * 100 / total : 0) / step * step;
            byte[] buf = new byte[BLOCK_SIZE];
            using (FileStream input = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                int n;
                while (!stopRequest && (n = input.Read(buf, 0, buf.Length)) > 0)
                {
                    output.Write(buf, 0, n);
                    done += n;
                    int progress = (int)(done * 100 / total);
                    if (progress < 100 && progress >= reported + step)
                    {
                        reported = progress / step * step;
                        raiseProgress(fileNo, reported);
                    }
                }
            }
            return done;
        }

        /// <summary>
        /// Plays a file: reports the start, reads it through, and reports the end unless stopped.
        /// </summary>
        public int PlayFile(string fileName, int mode)
        {
            if (!File.Exists(fileName))
            {
                return ERR_PARAM;
            }
            return start(delegate
            {
                raisePlay(PLAY_START);
                byte[] buf = new byte[BLOCK_SIZE];
                using (FileStream input = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    while (!stopRequest && input.Read(buf, 0, buf.Length) > 0)
                    {
                        Thread.Sleep(10);
                    }
                }
                bool stopped = stopRequest;
                end();
                if (!stopped)
                {
                    raisePlay(PLAY_END);
                }
            });
        }

        /// <summary>command 2 stops playback.</summary>
        public int PlayControl(int command, int param1, int param2)
        {
            if (command != 2)
            {
                return ERR_PARAM;
            }
            stopRequest = true;
            return OK;
        }

        public int GetImageResolution(out int width, out int height)
        {
            width = 0;
            height = 0;
            return ERR_NO_IMAGE;
        }

        /// <summary>Image style of the picture being played; -1 while there is none.</summary>
        public int GetFishEyeImageStyle()
        {
            return -1;
        }

        public int GetAngleFromPos(int x, int y, int mode, out int horizontal, out int vertical)
        {
            horizontal = 0;
            vertical = 0;
            return ERR_NO_IMAGE;
        }

        /// <summary>operation 1 puts the bitmap file as overlay id at (x, y); 0 removes it.</summary>
        public int BitmapOperationEx(int id, int operation, string bitmapFile, int x, int y, int transparentColor, int alpha)
        {
            if (operation == 0)
            {
                overlays.Remove(id);
                return OK;
            }
            if (!File.Exists(bitmapFile))
            {
                return ERR_PARAM;
            }
            overlays[id] = bitmapFile;
            return OK;
        }

        /// <summary>id 0 clears every angle.</summary>
        public int SetAudioExtractionAngle(int id, int horizontal, int vertical)
        {
            if (id == 0)
            {
                extractionAngles.Clear();
            }
            else
            {
                extractionAngles[id] = new int[] { horizontal, vertical };
            }
            return OK;
        }

        private void raiseProgress(int fileNo, int progress)
        {
            Action<int, int> handler = ConvertProgress;
            if (handler != null)
            {
                handler(fileNo, progress);
            }
        }

        private void raiseSaved(string fileName, int status)
        {
            Action<string, int> handler = FileSaved;
            if (handler != null)
            {
                handler(fileName, status);
            }
        }

        private void raiseError(int code, string description)
        {
            Action<int, string> handler = Error;
            if (handler != null)
            {
                handler(code, description);
            }
        }

        private void raisePlay(int status)
        {
            Action<int> handler = PlayStatus;
            if (handler != null)
            {
                handler(status);
            }
        }
    }
}
