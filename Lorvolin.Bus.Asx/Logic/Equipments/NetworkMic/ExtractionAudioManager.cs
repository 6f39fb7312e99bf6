/*
 * Keeps speech extraction settings per camera in one process-wide instance and pushes them to the
 * WebMedia video control. Each setter first records its value under a lock on that setting's
 * dictionary, keyed by the control's camera ID. It then writes the value to the control only when
 * the host is AxWebMedia. SetExtractionAudioPrevSettings replays the stored noise reduction and
 * voice clear levels onto a control after video restarts. Those two levels can also be saved to
 * and loaded from the registry, one value per camera, while the direction flags and the mic volume
 * live only in memory.
 */
using System.Collections.Generic;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic
{
    /// <summary>
    /// 発話抽出(ネットワークマイクの指向性音声)の設定を映像コントロールに渡す
    /// カメラごとの設定(抽出の有効、音声クリア、ノイズリダクション)を保持し、映像を開始し直したときに戻す
    /// </summary>
    public class ExtractionAudioManager
    {
        /// <summary> 抽出方向の数(左・右) </summary>
        private const int EXTRACTION_MAX = 2;

        /// <summary> 保存先のレジストリ(HKLM SOFTWARE\Lorvolin\ASM300\ExtractionAudio) </summary>
        private const string REGISTRY_KEY = @"SOFTWARE\Lorvolin\ASM300\ExtractionAudio";

        /// <summary>
        /// Created when the type loads, and the constructor is private, so every caller shares the
        /// same dictionaries and volume.
        /// </summary>
        private static readonly ExtractionAudioManager _instance = new ExtractionAudioManager();

        /// <summary> カメラごとの抽出の有効(番号ごと) </summary>
        private readonly Dictionary<int, bool[]> _enable = new Dictionary<int, bool[]>();

        /// <summary> カメラごとのノイズリダクションの段階 </summary>
        private readonly Dictionary<int, int> _noiseReduction = new Dictionary<int, int>();

        /// <summary> カメラごとの音声クリアの段階 </summary>
        private readonly Dictionary<int, int> _voiceClear = new Dictionary<int, int>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ExtractionAudioManager Instance
        {
            get { return _instance; }
        }

        private ExtractionAudioManager()
        {
        }

        /// <summary> ネットワークマイクの音量 </summary>
        public int MicVolume { get; set; }

        /// <summary> 表示中のグループ </summary>
        public int GroupSeqID { get; set; }

        /// <summary>
        /// 発話抽出のできる映像コントロールか(WebMediaの映像)
        /// </summary>
        public bool CheckEctractionAudioEnable(IVideoActiveX activeX)
        {
            // All three must hold: a control is given, its host is AxWebMedia (the only host that
            // takes the extraction properties here), and it reports the network mic as in use.
            return activeX != null && activeX.AxHost is AxWebMedia && activeX.UsedNetworkMic;
        }

        /// <summary>
        /// 発話抽出モードを切り替える
        /// </summary>
        public void SetExtractionAudioMode(bool mode, IVideoActiveX activeX)
        {
            if (activeX == null)
            {
                return;
            }
            // Switching the mode on only changes the icon mode, and stored flags are left as they
            // are. Switching it off also disables both directions.
            activeX.ExtractionAudioIconMode = mode;
            if (!mode)
            {
                ClearExtractionAudio(activeX);
            }
        }

        /// <summary>
        /// 抽出方向の有効・無効を設定する
        /// </summary>
        /// <param name="no">抽出の番号(0:左 1:右)</param>
        /// <param name="enable">true:有効</param>
        /// <param name="activeX">映像コントロール</param>
        public void SetExtractionAudioEnable(int no, bool enable, IVideoActiveX activeX)
        {
            // Numbers outside 0..1 are dropped silently; for example, no=2 returns without
            // changing anything or logging.
            if (activeX == null || no < 0 || no >= EXTRACTION_MAX)
            {
                return;
            }
            lock (_enable)
            {
                bool[] flags;
                // The lookup and the lazy creation share one lock, so two first calls for the same
                // camera end up writing into a single array.
                if (!_enable.TryGetValue(activeX.CameraId, out flags))
                {
                    flags = new bool[EXTRACTION_MAX];
                    _enable[activeX.CameraId] = flags;
                }
                flags[no] = enable;
            }
            AxWebMedia media = activeX.AxHost as AxWebMedia;
            // Only disabling reaches the control, by deleting that direction's angle. Enabling
            // just records the flag.
            if (media != null && !enable)
            {
                media.DeleteAudioExtractionAngle(no);
            }
            APLog.Print("ExtractionAudioManager", APLog.LogLevel.Info, "SetExtractionAudioEnable() cameraId=" + activeX.CameraId + " no=" + no + " enable=" + enable);
        }

        /// <summary>
        /// 発話抽出を解除する
        /// </summary>
        public void ClearExtractionAudio(IVideoActiveX activeX)
        {
            if (activeX == null)
            {
                return;
            }
            // Each direction goes through SetExtractionAudioEnable, so the flags are cleared, the
            // angle is deleted and one log line is written per direction.
            for (int no = 0; no < EXTRACTION_MAX; no++)
            {
                SetExtractionAudioEnable(no, false, activeX);
            }
        }

        /// <summary>
        /// 前回の発話抽出の設定を映像コントロールに戻す
        /// </summary>
        public void SetExtractionAudioPrevSettings(IVideoActiveX activeX)
        {
            if (activeX == null)
            {
                return;
            }
            // Noise reduction is restored first and on its own. If no voice clear level is stored,
            // the method returns after that and voice clear is left untouched.
            SetPrevNoiseReduction(activeX, activeX.CameraId);
            int level;
            // The level is read under the lock but applied outside it; SetVoiceClear stores the
            // same value again and then writes it to the control.
            lock (_voiceClear)
            {
                if (!_voiceClear.TryGetValue(activeX.CameraId, out level))
                {
                    return;
                }
            }
            SetVoiceClear(activeX, level);
        }

        /// <summary>
        /// 音声クリア(音声の強調)の段階を設定する
        /// </summary>
        public void SetVoiceClear(IVideoActiveX activeX, int level)
        {
            if (activeX == null)
            {
                return;
            }
            lock (_voiceClear)
            {
                // The level is stored even when the host is not AxWebMedia, so a later restore can
                // still apply it. No range check is made on the level.
                _voiceClear[activeX.CameraId] = level;
            }
            AxWebMedia media = activeX.AxHost as AxWebMedia;
            if (media != null)
            {
                media.BFDecodeVoiceChangeMode = level;
            }
        }

        /// <summary>
        /// ノイズリダクションの段階を設定する
        /// </summary>
        public void SetNoiseReduction(IVideoActiveX activeX, int level)
        {
            if (activeX == null)
            {
                return;
            }
            lock (_noiseReduction)
            {
                _noiseReduction[activeX.CameraId] = level;
            }
            AxWebMedia media = activeX.AxHost as AxWebMedia;
            if (media != null)
            {
                media.BFDecodePNRMode = level;
            }
        }

        /// <summary>
        /// カメラの前回のノイズリダクションを映像コントロールに戻す
        /// </summary>
        public void SetPrevNoiseReduction(IVideoActiveX activeX, int cameraId)
        {
            // The cameraId argument picks the stored level, and SetNoiseReduction then files it
            // under activeX.CameraId. That lets another camera's level be applied to this control.
            int level;
            lock (_noiseReduction)
            {
                if (!_noiseReduction.TryGetValue(cameraId, out level))
                {
                    return;
                }
            }
            SetNoiseReduction(activeX, level);
        }

        /// <summary>
        /// ネットワークマイクの音量を変える
        /// </summary>
        public void ChgMicVolume(IVideoActiveX activeX, int level)
        {
            // A single volume is kept for all cameras, and it is stored even when there is no
            // control or the host is not WebMedia.
            MicVolume = level;
            AxWebMedia media = activeX == null ? null : activeX.AxHost as AxWebMedia;
            if (media != null)
            {
                media.BFDecodeOutputGain = level;
            }
        }

        /// <summary>
        /// 保存した設定(ノイズリダクション・音声クリア)を読む
        /// </summary>
        public void ReadExtractionAudioInfo()
        {
            // The key is opened read-only; if the key is missing, nothing was saved, so the
            // in-memory levels stay as they are.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REGISTRY_KEY))
            {
                if (key == null)
                {
                    return;
                }
                lock (_noiseReduction)
                {
                    // Reading merges into memory: registry values overwrite the same camera IDs,
                    // and cameras missing from the registry keep their current levels.
                    Read(key, "NoiseReduction", _noiseReduction);
                }
                lock (_voiceClear)
                {
                    Read(key, "VoiceClear", _voiceClear);
                }
            }
        }

        /// <summary>
        /// 設定(ノイズリダクション・音声クリア)を保存する
        /// </summary>
        public void RegExtractionAudioInfo()
        {
            // CreateSubKey opens the key or creates it, and needs write access to HKLM. Values are
            // only added or overwritten, so a camera with no level in memory keeps its old
            // registry value.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(REGISTRY_KEY))
            {
                lock (_noiseReduction)
                {
                    foreach (KeyValuePair<int, int> pair in _noiseReduction)
                    {
                        // The name is the prefix, an underscore and the camera ID; camera 12 at
                        // level 3 is saved as NoiseReduction_12 = 3, an int value.
                        key.SetValue("NoiseReduction_" + pair.Key, pair.Value);
                    }
                }
                lock (_voiceClear)
                {
                    foreach (KeyValuePair<int, int> pair in _voiceClear)
                    {
                        key.SetValue("VoiceClear_" + pair.Key, pair.Value);
                    }
                }
            }
        }

        private static void Read(Microsoft.Win32.RegistryKey key, string prefix, Dictionary<int, int> values)
        {
            foreach (string name in key.GetValueNames())
            {
                int cameraId;
                // The prefix plus underscore must match and the rest must parse as an int.
                // VoiceClear_7 gives Substring(11) = "7", which is camera 7, while VoiceClear_x
                // and names with the other prefix are skipped.
                if (name.StartsWith(prefix + "_") && int.TryParse(name.Substring(prefix.Length + 1), out cameraId))
                {
                    // The value is unboxed as int, so it must have been stored as an int (DWORD),
                    // as RegExtractionAudioInfo writes it.
                    values[cameraId] = (int)key.GetValue(name);
                }
            }
        }
    }
}
