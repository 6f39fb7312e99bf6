/*
 * Keeps fisheye crop positions in memory for each camera and saves them in the current user's
 * registry hive, along with the fisheye tracking panel's display flag, position and size. Two
 * dictionaries keyed by camera ID hold the live and playback positions. SetCropPos writes a live
 * save into both dictionaries and a playback save only into the playback one, and a playback read
 * through GetCropPos falls back to the live entry when there is no playback entry. GetRegistry
 * loads the live dictionary from the main key, then the playback dictionary from the backup key,
 * then the panel settings; SetRegistry deletes the main key tree and writes all three back.
 * Entries are stored in the registry as underscore-joined strings written by JoinData and read by
 * SplitData, and the live and playback dictionaries are trimmed to 256 entries by dropping the
 * oldest save times.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Globalization;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// View transform for one camera in the 3D view. SetCropPosFor3d stores it, and GetCropPosFor3d
    /// returns that same instance, so changing its properties changes the stored entry.
    /// </summary>
    public class FishEyeCropPosDataFor3d
    {
        public double HorizontalTransform { get; set; }
        public double VerticalTransform { get; set; }
        public double HorizontalTransformWall { get; set; }
        public double VerticalTransformWall { get; set; }
        public double FieldOfView { get; set; }
        public int ViewMode { get; set; }
        public int CameraModel { get; set; }
        public int CameraMountingPosition { get; set; }
    }

    /// <summary>
    /// Singleton reached through Instance. The registry prefix chosen in the constructor is put in
    /// front of every key path it opens, creates or deletes.
    /// </summary>
    public class FishEyeCropPosManager
    {
        /// <summary>
        /// レジストリパス 32bit OS
        /// </summary>
        private const string SOFTWARE_PASS_32BIT = "SOFTWARE";

        /// <summary>
        /// レジストリパス 64bitOS
        /// </summary>
        private const string SOFTWARE_PASS_64BIT = "SOFTWARE\\Wow6432Node";

        /// <summary>
        /// 魚眼追尾右側表示
        /// </summary>
        private const string FISHEYE_CONTROL_DISPLAY = "FishEyeControlDisplay";

        /// <summary>
        /// 魚眼追尾表示座標 X
        /// </summary>
        private const string FISHEYE_CONTROL_X = "FishEyeControl_X";

        /// <summary>
        /// 魚眼追尾表示座標 Y
        /// </summary>
        private const string FISHEYE_CONTROL_Y = "FishEyeControl_Y";

        /// <summary>
        /// 魚眼追尾表示水平サイズ
        /// </summary>
        private const string FISHEYE_CONTROL_SIZE = "FishEyeControl_SIZE";

        /// <summary>
        /// 再生状態
        /// </summary>
        private const string PLAY_STATE = "PlayState";

        /// <summary>
        /// リスト件数最大値
        /// </summary>
        private const int MAX_NUMBER = 256;

        /// <summary>
        /// 日時文字列フォーマット
        /// </summary>
        private const string DATETIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// Singletonインスタンス
        /// </summary>
        private static FishEyeCropPosManager instance;

        /// <summary>
        /// 魚眼追尾左側表示
        /// </summary>
        private int _fishEyeControlDisplay = 0;

        /// <summary>
        /// 魚眼追尾左側表示プロパティ
        /// </summary>
        public int FishEyeControlDisplay
        {
            get { return _fishEyeControlDisplay; }
            set { _fishEyeControlDisplay = value; }
        }

        /// <summary>
        /// 魚眼追尾表示Xプロパティ
        /// </summary>
        private int _fishEyeControlX = 0;

        /// <summary>
        /// 魚眼追尾表示Xプロパティ
        /// </summary>
        public int FishEyeControlX
        {
            get { return _fishEyeControlX; }
            set { _fishEyeControlX = value; }
        }

        /// <summary>
        /// 表示Yプロパティ
        /// </summary>
        private int _fishEyeControlY = 0;

        /// <summary>
        /// 魚眼追尾表示Yプロパティ
        /// </summary>
        public int FishEyeControlY
        {
            get { return _fishEyeControlY; }
            set { _fishEyeControlY = value; }
        }

        /// <summary>
        /// 表示サイズプロパティ
        /// </summary>
        private int _fishEyeControlSize = 0;

        /// <summary>
        /// 魚眼追尾表示サイズプロパティ
        /// </summary>
        public int FishEyeControlSize
        {
            get { return _fishEyeControlSize; }
            set { _fishEyeControlSize = value; }
        }

        /// <summary>
        /// 魚眼位置制御情報保存先レジストリ
        /// </summary>
        private string MPRD_INFO_USE_PASS = RegistryMove.FileMoveInstallPass(@"\Lorvolin\ASM300\FishEyeCropPos", @"\garsaVik\ASM300\FishEyeCropPos");

        /// <summary>
        /// 魚眼位置制御情報バックアップ保存先レジストリ
        /// </summary>
        private string MPRD_INFO_USE_PASS_BACKUP = RegistryMove.FileMoveInstallPass(@"\Lorvolin\ASM300\FishEyeCropPos\Backup", @"\garsaVik\ASM300\FishEyeCropPos\Backup");


        /// <summary>
        /// 魚眼位置制御情報 ライブ状態
        /// </summary>
        private Dictionary<int, FishEyeCropPosData> _dicCropPosListLive = new Dictionary<int, FishEyeCropPosData>();

        /// <summary>
        /// 魚眼位置制御情報 再生状態
        /// </summary>
        private Dictionary<int, FishEyeCropPosData> _dicCropPosListPlay = new Dictionary<int, FishEyeCropPosData>();

        /// <summary>
        /// 魚眼位置制御情報 再生状態 3Dビュー
        /// </summary>
        private Dictionary<int, FishEyeCropPosDataFor3d> _dicCropPosListPlayFor3d = new Dictionary<int, FishEyeCropPosDataFor3d>();

        /// <summary>
        /// Holds "SOFTWARE" or "SOFTWARE\\Wow6432Node" and is set once by the constructor. Key
        /// paths are built by joining it directly to the path fields, with no separator added
        /// between them.
        /// </summary>
        private string _SoftwarePass = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FishEyeCropPosManager()
        {
            // On a 64-bit machine the values go under the Wow6432Node branch; otherwise they go
            // directly under SOFTWARE.
            if (Check64bitOs())
            {
                _SoftwarePass = SOFTWARE_PASS_64BIT;
            }
            else
            {
                _SoftwarePass = SOFTWARE_PASS_32BIT;
            }
        }

        /// <summary>
        /// シングルトンのインスタンス
        /// </summary>
        public static FishEyeCropPosManager Instance
        {
            get
            {
                // Created on first access; later calls return the same object, so every caller
                // shares its dictionaries and panel fields.
                if (instance == null)
                {
                    instance = new FishEyeCropPosManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// レジストリより情報取得
        /// </summary>
        public void GetRegistry()
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistry()");
            // Live entries come from the main key and playback entries from the backup key. Each
            // call clears its dictionary once OpenSubKey has returned, so any unsaved in-memory
            // changes are replaced.
            GetRegistryCommon(_dicCropPosListLive, MPRD_INFO_USE_PASS);
            GetRegistryCommon(_dicCropPosListPlay, MPRD_INFO_USE_PASS_BACKUP);
            // The panel settings share the main key with the live entries. GetRegistryCommon skips
            // them because their value names don't parse as integers.
            GetRegistryFishEyeControl(MPRD_INFO_USE_PASS);
        }

        /// <summary>
        /// レジストリへ情報設定
        /// </summary>
        public void SetRegistry()
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistry()");
            // Deleting the whole tree first removes values for cameras no longer in the live
            // dictionary, because SetRegistryCommon only adds or overwrites values. If the key is
            // missing, DeleteSubKeyTree throws, and that exception is ignored here.
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(_SoftwarePass + MPRD_INFO_USE_PASS);
            }
            catch
            {
            }

            // These writes recreate the key that the deletion above removed, and the panel
            // settings are written into it last.
            SetRegistryCommon(_dicCropPosListLive, MPRD_INFO_USE_PASS);
            SetRegistryCommon(_dicCropPosListPlay, MPRD_INFO_USE_PASS_BACKUP);
            SetRegistryFishEyeControl(MPRD_INFO_USE_PASS);
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void DeleteRegistry()
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "DeleteRegistry()");

            try
            {
                // Removes only the stored registry data. The in-memory dictionaries and panel
                // fields keep their values, so a later SetRegistry writes them back.
                Registry.CurrentUser.DeleteSubKeyTree(_SoftwarePass + MPRD_INFO_USE_PASS);
            }
            catch
            {
            }
        }

        /// <summary>
        /// リストに追加
        /// </summary>
        /// <param name="playState">再生状態（0:ライブ，1:再生）</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="data">魚眼座標・切り出し座標データクラス</param>
        public void SetCropPos(int playState, int cameraId, FishEyeCropPosData data)
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() state=" + playState.ToString() + ", id=" + cameraId.ToString());

            // These branches only log coordinates. Types 1, 2 and 4 read X1[0], the four X4 slots
            // and DP respectively; any other type is stored without a coordinate log. If data is
            // null, this line throws before anything is stored.
            if (data.Type == 0)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 魚眼");
            }
            else if (data.Type == 1)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 1画PTZ cropNo=1, xyz=(" + data.X1[0].ToString() + ", " + data.Y1[0].ToString() + ", " + data.Z1[0].ToString() + ")");
            }
            else if (data.Type == 2)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 4画PTZ cropNo=1, xyz=(" + data.X4[0].ToString() + ", " + data.Y4[0].ToString() + ", " + data.Z4[0].ToString() + ")");
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 4画PTZ cropNo=2, xyz=(" + data.X4[1].ToString() + ", " + data.Y4[1].ToString() + ", " + data.Z4[1].ToString() + ")");
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 4画PTZ cropNo=3, xyz=(" + data.X4[2].ToString() + ", " + data.Y4[2].ToString() + ", " + data.Z4[2].ToString() + ")");
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 4画PTZ cropNo=4, xyz=(" + data.X4[3].ToString() + ", " + data.Y4[3].ToString() + ", " + data.Z4[3].ToString() + ")");
            }
            else if (data.Type == 4)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() ダブルパノラマ dp=(" + data.DP.ToString() + ")");
            }

            // A live save (0) goes into both dictionaries, so playback starts from it. Any other
            // value, including 2 for the 4:3 multi screen, updates only the playback dictionary
            // and leaves the live entry untouched.
            if (playState == 0)
            {
                //ライブ状態の時はレジストリの保存先も変わる
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() ライブ状態");
                SetCommon(_dicCropPosListLive, cameraId, data);
                SetCommon(_dicCropPosListPlay, cameraId, data);
            }
            else
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetCropPos() 再生状態");
                SetCommon(_dicCropPosListPlay, cameraId, data);
            }
        }

        /// <summary>
        /// リストに追加(3Dビュー)
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="horizontalTransform">3Dビューの水平座標</param>
        /// <param name="verticalTransform">3Dビューの垂直座標</param>
        /// <param name="horizontalTransformWall">3Dビュー側面の水平座標</param>
        /// <param name="verticalTransformWall">3Dビュー側面の垂直座標</param>
        /// <param name="fieldOfView">3Dビュー視野角</param>
        /// <param name="viewMode">3Dビュー:0</param>
        /// <param name="cameraModel">カメラ機種</param>
        /// <param name="cameraMountingPosition">カメラ設置方法</param>
        public void SetCropPosFor3d(int cameraId, double horizontalTransform, double verticalTransform, double horizontalTransformWall, double verticalTransformWall, double fieldOfView, int viewMode, int cameraModel, int cameraMountingPosition)
        {
            // Unlike SetCropPos, 3D entries have no size limit and are not written to the registry
            // by SetRegistry.
            FishEyeCropPosDataFor3d dt = new FishEyeCropPosDataFor3d();
            dt.HorizontalTransform = horizontalTransform;
            dt.VerticalTransform = verticalTransform;
            dt.HorizontalTransformWall = horizontalTransformWall;
            dt.VerticalTransformWall = verticalTransformWall;
            dt.FieldOfView = fieldOfView;
            dt.ViewMode = viewMode;
            dt.CameraModel = cameraModel;
            dt.CameraMountingPosition = cameraMountingPosition;

            // Removing the old entry first lets Add replace it without throwing on a duplicate
            // key.
            if (_dicCropPosListPlayFor3d.ContainsKey(cameraId))
                _dicCropPosListPlayFor3d.Remove(cameraId);

            _dicCropPosListPlayFor3d.Add(cameraId, dt);
        }

        /// <summary>
        /// リストから指定IDを取得（存在しなければnullを返す。）
        /// </summary>
        /// <param name="playState">再生状態（0:ライブ，1:再生）</param>
        /// <param name="cameraId">カメラID</param>
        /// <returns>魚眼座標切り出し座標データクラス</returns>
        public FishEyeCropPosData GetCropPos(int playState, int cameraId)
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() state=" + playState.ToString() + ", id=" + cameraId.ToString());

            FishEyeCropPosData ret = null;
            // With playState 0 only the live dictionary is read. Any other value tries the
            // playback dictionary first and then the live one, and the returned copy's playState
            // records which dictionary answered (0 live, 1 playback).
            if (playState == 0)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() ライブ状態");
                // GetCommon returns a new copy, so setting playState on the result never changes
                // the stored entry.
                ret = GetCommon(_dicCropPosListLive, cameraId);
                if (ret != null)
                {
                    ret.playState = 0;
                }
            }
            else
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 再生状態");
                ret = GetCommon(_dicCropPosListPlay, cameraId);
                if (ret != null)
                {
                    ret.playState = 1;
                }

                // Example: a camera saved once while live is in both dictionaries, so a playback
                // read returns it with playState 1. After DleteCropPosListPlay clears the playback
                // dictionary, the same read falls back here and returns playState 0.
                if (ret == null)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() ライブリストから取得");
                    ret = GetCommon(_dicCropPosListLive, cameraId);
                    if (ret != null)
                    {
                        ret.playState = 0;
                    }
                }
            }

            if (ret != null)
            {
                if (ret.Type == 0)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 魚眼");
                }
                else if (ret.Type == 1)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 1画PTZ cropNo=1, xyz=(" + ret.X1[0].ToString() + ", " + ret.Y1[0].ToString() + ", " + ret.Z1[0].ToString() + ")");
                }
                else if (ret.Type == 2)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 4画PTZ cropNo=1, xyz=(" + ret.X4[0].ToString() + ", " + ret.Y4[0].ToString() + ", " + ret.Z4[0].ToString() + ")");
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 4画PTZ cropNo=2, xyz=(" + ret.X4[1].ToString() + ", " + ret.Y4[1].ToString() + ", " + ret.Z4[1].ToString() + ")");
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 4画PTZ cropNo=3, xyz=(" + ret.X4[2].ToString() + ", " + ret.Y4[2].ToString() + ", " + ret.Z4[2].ToString() + ")");
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() 4画PTZ cropNo=4, xyz=(" + ret.X4[3].ToString() + ", " + ret.Y4[3].ToString() + ", " + ret.Z4[3].ToString() + ")");
                }
                else if (ret.Type == 4)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCropPos() ダブルパノラマ dp=(" + ret.DP.ToString() + ")");
                }
            }

            return ret;
        }

        /// <summary>
        /// リストから指定IDを取得（存在しなければnullを返す。）(3Dビュー)
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>変形情報</returns>
        public FishEyeCropPosDataFor3d GetCropPosFor3d(int cameraId)
        {
            // Returns the stored object itself rather than a copy, or null for an unknown camera.
            if (_dicCropPosListPlayFor3d.ContainsKey(cameraId))
                return _dicCropPosListPlayFor3d[cameraId];
            else
                return null;
        }

        /// <summary>
        /// リストから再生情報のデータを削除
        /// </summary>
        public void DleteCropPosListPlay()
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "DleteCropPosListPlay()");
            // Only the playback and 3D dictionaries are cleared. Live entries remain, so playback
            // reads fall back to them until new playback positions are set; the registry is
            // unchanged until SetRegistry runs.
            _dicCropPosListPlay.Clear();
            _dicCropPosListPlayFor3d.Clear();
        }

        #region 内部関数
        /// <summary>
        /// OSが64bitかどうか取得する
        /// </summary>
        /// <returns>実行OS確認</returns>
        private bool Check64bitOs()
        {
            // Non-NT platforms count as 32-bit. On NT the machine-level PROCESSOR_ARCHITECTURE
            // decides: a missing variable or "x86" means 32-bit, and any other value, such as
            // "AMD64", means 64-bit.
            if(Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                string envisX86 = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                if (envisX86 == null || envisX86 == "x86")
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// アンダースコアで区切られた文字列を分解して魚眼座標・切り出し座標データクラスに格納する。
        /// </summary>
        /// <param name="data">文字列</param>
        /// <returns>魚眼座標・切り出し座標データクラス</returns>
        private FishEyeCropPosData SplitData(string data)
        {
            // The code writes X1[0] and X4[0] to X4[3], so FishEyeCropPosData must supply arrays
            // of at least 1 and 4 elements.
            FishEyeCropPosData ret = new FishEyeCropPosData();

            try
            {
                // The first field is the save time in yyyyMMddHHmmss form and the second is the
                // type. The field count then picks the layout: 14 = 2 + four X/Y/Z triples, and 18
                // = 2 + one single-crop triple + four triples + DP.
                string[] str = data.Split('_');
                ret.SaveTime = DateTime.ParseExact(str[0], DATETIME_FORMAT, CultureInfo.InvariantCulture);
                ret.Type = int.Parse(str[1]);
                // JoinData never produces this 14-field layout. It has no single-crop triple and
                // no DP, so X1, Y1 and Z1[0] copy the first four-crop triple and DP keeps its
                // default.
                if (str.Length == 14)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Triple i starts at field 2 + 3i; for example, i = 3 reads X, Y and Z
                        // from fields 11, 12 and 13, the last fields of a 14-field string.
                        ret.X4[i] = double.Parse(str[2 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                        ret.Y4[i] = double.Parse(str[3 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                        ret.Z4[i] = double.Parse(str[4 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                    }
                    //１画像→4画像切り出し中の場合、保存値は４画像切り出し座標
                    ret.X1[0] = ret.X4[0];
                    ret.Y1[0] = ret.Y4[0];
                    ret.Z1[0] = ret.Z4[0];
                }
                else if (str.Length == 18)
                {
                    ret.X1[0] = double.Parse(str[2], NumberStyles.Any, CultureInfo.InvariantCulture);
                    ret.Y1[0] = double.Parse(str[3], NumberStyles.Any, CultureInfo.InvariantCulture);
                    ret.Z1[0] = double.Parse(str[4], NumberStyles.Any, CultureInfo.InvariantCulture);
                    for (int i = 0; i < 4; i++)
                    {
                        // Triple i starts at field 5 + 3i, after the single-crop triple in fields
                        // 2 to 4. For example, i = 3 reads fields 14, 15 and 16, which leaves
                        // field 17 for DP.
                        ret.X4[i] = double.Parse(str[5 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                        ret.Y4[i] = double.Parse(str[6 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                        ret.Z4[i] = double.Parse(str[7 + (i * 3)], NumberStyles.Any, CultureInfo.InvariantCulture);
                    }
                    ret.DP = double.Parse(str[17], NumberStyles.Any, CultureInfo.InvariantCulture);
                }
                else
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SplitData() 切り出し座標数NG");
                    // Any other field count gives null, which GetRegistryCommon skips instead of
                    // storing.
                    ret = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a bad date, a bad number or a string with a single field
                // so str[1] is out of range, is logged with its text and gives null.
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SplitData() 切り出しデータNG ex=" + ex.ToString());
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// 魚眼座標・切り出し座標データクラスのデータを"_"でくっつける。
        /// </summary>
        /// <param name="info">魚眼座標・切り出し座標クラス</param>
        /// <returns>文字列</returns>
        private string JoinData(FishEyeCropPosData info)
        {
            // Writes 18 fields in the order SplitData reads them: save time, type, the single-crop
            // triple, four four-crop triples and DP. All numbers use the invariant culture, so the
            // decimal separator is always a period.
            string joinString = string.Format("{0}_{1}", info.SaveTime.ToString(DATETIME_FORMAT), info.Type);
            // X and Y keep 15 decimals but Z keeps only one, so a Z of 2.37 comes back from the
            // registry as 2.4.
            joinString += string.Format("_{0}_{1}_{2}", info.X1[0].ToString("F15", CultureInfo.InvariantCulture), info.Y1[0].ToString("F15", CultureInfo.InvariantCulture), info.Z1[0].ToString("F1", CultureInfo.InvariantCulture));
            for (int i = 0; i < 4; i++)
            {
                joinString += string.Format("_{0}_{1}_{2}", info.X4[i].ToString("F15", CultureInfo.InvariantCulture), info.Y4[i].ToString("F15", CultureInfo.InvariantCulture), info.Z4[i].ToString("F1", CultureInfo.InvariantCulture));
            }
            
            joinString += string.Format("_{0}", info.DP.ToString("F15", CultureInfo.InvariantCulture));

            return joinString;
        }

        /// <summary>
        /// リスト件数を制限する。
        /// </summary>
        /// <param name="list">データリスト</param>
        private void CheckNumber(Dictionary<int, FishEyeCropPosData> list)
        {
            // Example: with 258 entries, subNumber is 2 and the two entries with the oldest
            // SaveTime are removed. With 256 or fewer entries nothing happens.
            int subNumber = list.Count - MAX_NUMBER;
            if (subNumber > 0)
            {
                // The entries are copied into a list so they can be sorted, and so entries can be
                // removed from the dictionary while the list is walked.
                List<KeyValuePair<int, FishEyeCropPosData>> kvpl = new List<KeyValuePair<int, FishEyeCropPosData>>(list);
                // Sorts by SaveTime, oldest first. List.Sort is not stable, so when save times are
                // equal it isn't fixed which of those entries is removed.
                kvpl.Sort(hikaku);
                for (int i = 0; i < subNumber; i++)
                {
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "CheckNumber() × id=" + kvpl[i].Key.ToString() + ", time=" + kvpl[i].Value.SaveTime.ToString());
                    list.Remove(kvpl[i].Key);
                }
            }
        }

        /// <summary>
        /// 並び替え用
        /// </summary>
        /// <param name="kvp1">比較対象1</param>
        /// <param name="kvp2">比較対象2</param>
        /// <returns>保存日時の比較結果</returns>
        private int hikaku(KeyValuePair<int, FishEyeCropPosData> kvp1, KeyValuePair<int, FishEyeCropPosData> kvp2)
        {
            // Only SaveTime is compared; camera IDs play no part in the order.
            return kvp1.Value.SaveTime.CompareTo(kvp2.Value.SaveTime);
        }

        /// <summary>
        /// 魚眼位置制御情報を取得する
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="getType">ライブor再生</param>
        private void GetRegistryCommon(Dictionary<int, FishEyeCropPosData> list, string getType)
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryCommon() type=" + getType);
            RegistryKey rk = null;
            try
            {
                // Opened read-only. If the key is absent, OpenSubKey returns null, the list is
                // still cleared, and the exception thrown by GetValueNames is logged, which leaves
                // the dictionary empty.
                rk = Registry.CurrentUser.OpenSubKey(_SoftwarePass + getType, false);
                list.Clear();
                foreach (string name in rk.GetValueNames())
                {
                    int key;
                    // Non-numeric names such as the panel settings are skipped. For a duplicate
                    // camera, the first value read wins; for example, names "1" and "01" both
                    // parse to camera 1.
                    if (int.TryParse(name, out key) && !list.ContainsKey(key))
                    {
                        // The cast needs a string value. Any other kind throws, which ends the
                        // loop, keeps the entries read so far and skips the trimming step.
                        string val = (string)rk.GetValue(name);
                        APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryCommon() data=" + val);
                        FishEyeCropPosData setData = SplitData(val);
                        if (setData != null)
                        {
                            list.Add(key, setData);
                        }
                    }
                }
                // Trims the dictionary to 256 entries after loading, in case the key holds more
                // values than that.
                CheckNumber(list);
            }
            catch (Exception ex)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryCommon() ★ex=" + ex.ToString());
                return;
            }
            finally
            {
                // Closed in finally, so the key handle is released on success, on failure and on
                // the early return in the catch.
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// 魚眼追尾パネル表示設定を取得する
        /// </summary>
        /// <param name="getType">ライブor再生</param>
        private void GetRegistryFishEyeControl(string getType)
        {
            RegistryKey rk = null;
            try
            {
                // A name that is missing leaves its field at its current value. Each value is cast
                // to int, so it must be stored as a DWORD; a failed cast stops reading the
                // remaining names and is logged.
                rk = Registry.CurrentUser.OpenSubKey(_SoftwarePass + getType, false);

                foreach (string name in rk.GetValueNames())
                {
                    if (name == FISHEYE_CONTROL_DISPLAY)
                    {
                        _fishEyeControlDisplay = (int)rk.GetValue(name);
                        APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryFishEyeControl() _fishEyeControlDisplay=" + _fishEyeControlDisplay.ToString());
                    }
                    else if (name == FISHEYE_CONTROL_X)
                    {
                        _fishEyeControlX = (int)rk.GetValue(name);
                        APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryFishEyeControl() _fishEyeControlX=" + _fishEyeControlX.ToString());
                    }
                    else if (name == FISHEYE_CONTROL_Y)
                    {
                        _fishEyeControlY = (int)rk.GetValue(name);
                        APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryFishEyeControl() _fishEyeControlY=" + _fishEyeControlY.ToString());
                    }
                    else if (name == FISHEYE_CONTROL_SIZE)
                    {
                        _fishEyeControlSize = (int)rk.GetValue(name);
                        APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryFishEyeControl() _fishEyeControlSize=" + _fishEyeControlSize.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetRegistryFishEyeControl() ★ex=" + ex.ToString());
                return;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// 魚眼位置制御情報を設定する
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="setType">ライブor再生</param>
        private void SetRegistryCommon(Dictionary<int, FishEyeCropPosData> list, string setType)
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryCommon() type=" + setType);
            RegistryKey rk = null;
            try
            {
                // CreateSubKey opens the key or creates it, including any missing parents. Values
                // are named by camera ID and are only added or overwritten here, never removed.
                rk = Registry.CurrentUser.CreateSubKey(_SoftwarePass + setType);
                foreach (KeyValuePair<int, FishEyeCropPosData> kvp in list)
                {
                    string data = JoinData(kvp.Value);
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryCommon() data=" + data);
                    // These strings are what SplitData parses on the next GetRegistryCommon.
                    rk.SetValue(kvp.Key.ToString(), data, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryCommon() ex=" + ex.ToString());
                return;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// 魚眼追尾パネル表示設定を設定する
        /// </summary>
        /// <param name="setType">ライブor再生</param>
        private void SetRegistryFishEyeControl(string setType)
        {
            APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl()");
            RegistryKey rk = null;
            try
            {
                rk = Registry.CurrentUser.CreateSubKey(_SoftwarePass + setType);

                // The display flag is always written, but X, Y and size only when the flag is 1.
                // After SetRegistry has deleted the tree, a flag of 0 leaves those three values
                // absent, so the next load keeps whatever the fields already hold.
                rk.SetValue(FISHEYE_CONTROL_DISPLAY, _fishEyeControlDisplay, RegistryValueKind.DWord);
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl() _fishEyeControlDisplay=" + _fishEyeControlDisplay.ToString());

                if (_fishEyeControlDisplay == 1)
                {
                    rk.SetValue(FISHEYE_CONTROL_X, _fishEyeControlX, RegistryValueKind.DWord);
                    rk.SetValue(FISHEYE_CONTROL_Y, _fishEyeControlY, RegistryValueKind.DWord);
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl() _fishEyeControlX=" + _fishEyeControlX.ToString());
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl() _fishEyeControlY=" + _fishEyeControlY.ToString());

                    rk.SetValue(FISHEYE_CONTROL_SIZE, _fishEyeControlSize, RegistryValueKind.DWord);
                    APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl() _fishEyeControlSize=" + _fishEyeControlSize.ToString());
                }
            }
            catch (Exception ex)
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "SetRegistryFishEyeControl() ex=" + ex.ToString());
                return;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// 魚眼座標・切り出し座標リストに追加
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="data">魚眼座標・切り出し座標データクラス</param>
        private void SetCommon(Dictionary<int, FishEyeCropPosData> list, int cameraId, FishEyeCropPosData data)
        {
            // Stores a copy with cloned arrays, so later changes the caller makes to data or its
            // arrays don't reach the dictionary. playState is not copied.
            FishEyeCropPosData setData = new FishEyeCropPosData();
            setData.SaveTime = data.SaveTime;
            setData.Type = data.Type;
            setData.X1 = (double[])data.X1.Clone();
            setData.Y1 = (double[])data.Y1.Clone();
            setData.Z1 = (double[])data.Z1.Clone();
            setData.X4 = (double[])data.X4.Clone();
            setData.Y4 = (double[])data.Y4.Clone();
            setData.Z4 = (double[])data.Z4.Clone();
            setData.DP = data.DP;

            // Removing then adding replaces any existing entry, and the new SaveTime then takes
            // part in the trimming below.
            if (list.ContainsKey(cameraId))
            {
                list.Remove(cameraId);
            }
            list.Add(cameraId, setData);
            // With 257 entries the oldest is dropped, which can be the entry just added if its
            // SaveTime is the earliest.
            CheckNumber(list);
        }

        /// <summary>
        /// 魚眼座標・切り出し座標リストから取得
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="cameraId">カメラID</param>
        /// <returns>データなしはnull</returns>
        private FishEyeCropPosData GetCommon(Dictionary<int, FishEyeCropPosData> list, int cameraId)
        {
            FishEyeCropPosData ret = null;
            // Returns a copy built the same way as in SetCommon, so callers may change it freely.
            // A camera with no entry is logged and gives null.
            if (list.ContainsKey(cameraId))
            {
                ret = new FishEyeCropPosData();
                ret.SaveTime = list[cameraId].SaveTime;
                ret.Type = list[cameraId].Type;
                ret.X1 = (double[])list[cameraId].X1.Clone();
                ret.Y1 = (double[])list[cameraId].Y1.Clone();
                ret.Z1 = (double[])list[cameraId].Z1.Clone();
                ret.X4 = (double[])list[cameraId].X4.Clone();
                ret.Y4 = (double[])list[cameraId].Y4.Clone();
                ret.Z4 = (double[])list[cameraId].Z4.Clone();
                ret.DP = list[cameraId].DP;
            }
            else
            {
                APLog.Print(this.GetType().Name, APLog.LogLevel.Information, "GetCommon() データなし");
            }
            return ret;
        }
        #endregion
    

        /// <summary>
        /// 切り出し位置を保存したときの表示状態(FishEyeCropPosData.playState の値)
        /// </summary>
        public static class PlayStateType
        {
            /// <summary>ライブ</summary>
            public const int PlayStateLive = 0;
            /// <summary>再生</summary>
            public const int PlayStatePlay = 1;
            /// <summary>マルチ画面(4:3)</summary>
            public const int PlayStateMultiAspect4to3 = 2;
        }
    }
}
