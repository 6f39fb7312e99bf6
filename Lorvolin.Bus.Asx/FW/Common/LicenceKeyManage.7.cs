/*
 * Backs up licence registry values to a tagged binary file and restores them from it.
 * WriteBackupLicenseInfo reads values through ReadNormalRegistry and ReadRegHideRegistry, gathers
 * them with GetMainLicenceInfo and GetOptionLicnceInfo, and nests them as tag, length and data
 * elements whose lengths are encoded by SetByteLength. TryRecoverLicense walks the same file with
 * GetBytesData and first checks the backup against the current machine's value under
 * MPRD_INFO_USE_PASS. If the check passes, it decodes the entries with the setup key stored in the
 * backup and writes them back, either locally or through the remote wrapper. Both methods depend
 * on the same element order, so a change to the layout on one side needs the same change on the
 * other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public partial class LicenceKeyManage
    {
        #region レジストリ復元
        #region 列挙体
        /// <summary>
        /// 仕向け地本体情報レジストリ識別子
        /// </summary>
        public enum Destinations : int
        {
            /// <summary>None(0xFFFFFFFF)</summary>
            None = -1,
            /// <summary>Japan (0x00000000)</summary>
            Japan = 0x00000000,
            /// <summary>America (0x00000001)</summary>
            America = 0x00000001,
            /// <summary>Europe (0x00000002)</summary>
            Europe = 0x00000002,
            /// <summary>China (0x00000003)</summary>
            China = 0x00000003,
            /// <summary>AmericaWeb (0x00000004)</summary>
            AmericaWeb = 0x00000004,
            /// <summary>Dummy (0x00000005)</summary>
            Dummy = 0x00000005,
            /// <summary>Global (0x00000006)</summary>
            Global = 0x00000006
        }

        /// <summary>
        /// 国内リテール モデルコード
        /// </summary>
        public enum RetailModelCodeJapan : int
        {
            /// <summary>
            /// WV-ASM200
            /// </summary>
            DG_ASM200 = 0x0201,
            /// <summary>
            /// WV-ASM20
            /// </summary>
            DG_ASM20 = 0x0211,
            /// <summary>
            /// WV-ASE202
            /// </summary>
            DG_ASE202 = 0x0311,
            /// <summary>
            /// WV-ASE203
            /// </summary>
            DG_ASE203 = 0x0321,
            /// <summary>
            /// WV-ASE204
            /// </summary>
            DG_ASE204 = 0x0331,
            /// <summary>
            /// WV-ASE250
            /// </summary>
            DG_ASE250 = 0x0412,
        }

        /// <summary>
        /// 海外リテール モデルコード
        /// </summary>
        public enum RetailModelCodeGlobal : int
        {
            /// <summary>
            /// WV-ASM200
            /// </summary>
            WV_ASM200 = 0x206,
            /// <summary>
            /// WV-ASM300
            /// </summary>
            WV_ASM300 = 0x231,
            /// <summary>
            /// WV-ASM300UG
            /// </summary>
            WV_ASM300UG = 0x241,
            /// <summary>
            /// WV-ASM300UGW
            /// </summary>
            WV_ASM300UGW = 0x242,
            /// <summary>
            /// WV-ASM300UX(※海外のみ)
            /// </summary>
            WV_ASM300UX = 0x251,
            /// <summary>
            /// WV-ASM300WUX(※海外のみ)
            /// </summary>
            WV_ASM300WUX = 0x252,
            /// <summary>
            /// WV-ASM30UX(※海外のみ)
            /// </summary>
            WV_ASM30UX = 0x253,
            /// <summary>
            /// WV-ASM30WUX(※海外のみ)
            /// </summary>
            WV_ASM30WUX = 0x254,
            /// <summary>
            /// WV-ASM300LITE(※海外のみ)
            /// </summary>
            WV_ASM300LITE = 0x408,
            /// <summary>
            /// WV-ASM300CAL(※海外のみ)
            /// </summary>
            WV_ASM300CAL = 0x1552,
            /// <summary>
            /// WV-ASM20
            /// </summary>
            WV_ASM20 = 0x212,
            /// <summary>
            /// WV-ASM30
            /// </summary>
            WV_ASM30 = 0x235,
            /// <summary>
            /// "WV-ASM201
            /// </summary>
            WV_ASM201 = 0x291,
            /// <summary>
            /// "WV-ASM300REFERENCE
            /// </summary>
            WV_ASM300REFERENCE = 0x9002,
            /// <summary>
            /// "WV-ASM30REFERENCE
            /// </summary>
            WV_ASM30REFERENCE = 0x9003,
            //--------
            /// <summary>
            /// WV-ASE202
            /// </summary>
            WV_ASE202 = 0x316,
            /// <summary>
            /// WV-ASE202WUX(海外のみ)
            /// </summary>
            WV_ASE202WUX = 0x317,
            /// <summary>
            /// WV-ASE203WUX(海外のみ)
            /// </summary>
            WV_ASE203WUX = 0x318,
            /// <summary>
            /// WV-ASE203
            /// </summary>
            WV_ASE203 = 0x326,
            /// <summary>
            /// WV-ASE203JW
            /// </summary>
            WV_ASE203JW = 0x327,
            /// <summary>
            /// WV-ASE204
            /// </summary>
            WV_ASE204 = 0x336,
            /// <summary>
            /// WV-ASE205
            /// </summary>
            WV_ASE205 = 0x341,
            /// <summary>
            /// WV-ASE205W
            /// </summary>
            WV_ASE205W = 0x343,
            /// <summary>
            /// WV-ASE205JW
            /// </summary>
            WV_ASE205JW = 0x344,
            /// <summary>
            /// WV-ASE205WUX(海外のみ)
            /// </summary>
            WV_ASE205WUX = 0x345,
            /// <summary>
            /// WV-ASE017
            /// </summary>
            WV_ASE306 = 0x351,
            /// <summary>
            /// WV-ASE017W
            /// </summary>
            WV_ASE306W = 0x352,
            /// <summary>
            /// WV-ASE018
            /// </summary>
            WV_ASE307 = 0x353,
            /// <summary>
            /// WV-ASE018WUX(海外のみ)
            /// </summary>
            WV_ASE307WUX = 0x354,
            /// <summary>
            /// WV-ASM320V00/AJ(海外のみ)
            /// </summary>
            WV_ASE333W = 0x355,
            /// <summary>
            /// WV-ASM320V00/UX(海外のみ)
            /// </summary>
            WV_ASE333WUX = 0x357,
            /// <summary>
            /// WV-ASE200
            /// </summary>
            WV_HEATMAP = 0x405,
            /// <summary>
            /// "WV-GXD300
            /// </summary>
            WV_GXD300 = 0x409,
            /// <summary>
            /// "WV-ASE251W
            /// </summary>
            WV_ASE251W = 0x413,
            /// <summary>
            /// "WV-ASE231
            /// </summary>
            WV_ASE231 = 0x421,
            /// <summary>
            /// "WV-ASE231W
            /// </summary>
            WV_ASE231W = 0x422,
            /// <summary>
            /// "WV-ASE232W
            /// </summary>
            WV_ASE232W = 0x423,
        }
        /// <summary>
        /// 北米リテール モデルコード
        /// </summary>
        public enum RetailModelCodeAmerica : int
        {
            /// <summary>
            /// WV-ASM200P
            /// </summary>
            WV_ASM200P = 0x202,
            /// <summary>
            /// WV-ASM300R
            /// </summary>
            WV_ASM300R = 0x233,
            /// <summary>
            /// WV-ASE202P
            /// </summary>
            WV_ASE202P = 0x312,
            /// <summary>
            /// WV-ASE203P
            /// </summary>
            WV_ASE203P = 0x322,
            /// <summary>
            /// WV-ASE204P
            /// </summary>
            WV_ASE204P = 0x332
        }

        /// <summary>
        /// 北米(Web向け)リテール モデルコード
        /// </summary>
        public enum RetailModelCodeAmericaWeb : int
        {
            /// <summary>
            /// WV-ASM200PW
            /// </summary>
            WV_ASM200PW = 0x205,
            /// <summary>
            /// WV-ASM300W
            /// </summary>
            WV_ASM300W = 0x234,
            /// <summary>
            /// WV-ASE202PW
            /// </summary>
            WV_ASE202PW = 0x315,
            /// <summary>
            /// WV-ASE203PW
            /// </summary>
            WV_ASE203PW = 0x325,
            /// <summary>
            /// WV-ASE204PW
            /// </summary>
            WV_ASE204PW = 0x335,
            /// <summary>
            /// WV-ASM30W
            /// </summary>
            WV_ASM30W = 0x236,
        }

        /// <summary>
        /// 欧州リテール モデルコード
        /// </summary>
        public enum RetailModelCodeEurope : int
        {
            /// <summary>
            /// WV-ASM200E
            /// </summary>
            WV_ASM200E = 0x203,
            /// <summary>
            /// WV-ASE202E
            /// </summary>
            WV_ASE202E = 0x313,
            /// <summary>
            /// WV-ASE203E
            /// </summary>
            WV_ASE203E = 0x323,
            /// <summary>
            /// WV-ASE204E
            /// </summary>
            WV_ASE204E = 0x333,
        }

        /// <summary>
        /// 中国リテール モデルコード
        /// </summary>
        public enum RetailModelCodeChina : int
        {
            /// <summary>
            /// WV-ASM200CH
            /// </summary>
            WV_ASM200CH = 0x204,
            /// <summary>
            /// WV-ASM300CH
            /// </summary>
            WV_ASM300CH = 0x232,
            /// <summary>
            /// WV-ASM201CH
            /// </summary>
            WV_ASM201CH = 0x292,
            /// <summary>
            /// WV-ASE202CH
            /// </summary>
            WV_ASE202CH = 0x314,
            /// <summary>
            /// WV-ASE203CH
            /// </summary>
            WV_ASE203CH = 0x324,
            /// <summary>
            /// WV-ASE204CH
            /// </summary>
            WV_ASE204CH = 0x334,
            /// <summary>
            /// WV-ASE205CH
            /// </summary>
            WV_ASE205CH = 0x342,
            /// <summary>
            /// WV-ASE200CH
            /// </summary>
            WV_HEATMAPCH = 0x406
        }

        /// <summary>
        /// デモモデルコード(国別共通)
        /// </summary>
        public enum DemoModelCodeCommon : int
        {
            // WV-ASM200
            ASM200 = 0x1001,
            // WV-ASM20
            ASM20 = 0x2001,
            // WV-ASM300
            ASM300 = 0x1002,
            // WV-ASM30
            ASM30 = 0x2002,
            // WV-ASE202
            ASE202 = 0x3002,
            // WV-ASE203
            ASE203 = 0x3003,
            // WV-ASE204
            ASE204 = 0x3004,
            // WV-ASE205
            ASE205 = 0x3005,
            // WV-ASE200
            HEATMAP = 0x4001,
            // WV-ASE202
            ASE232 = 0x4002,
            // WV-ASE250
            ASE250 = 0x4050,
            // WV-ASE251(WV-ASE250とドライバは同じ)
            ASE251 = 0x4051,
            // WV-ASE009(WV-ASE250とドライバは同じ)
            ZENTELIX = 0x9001,
            // WV-ASE333W
            ASE333W = 0x461,
            // WV-ASE231
            ASE231 = 0x9009,
        }

        /// <summary>
        /// オプション機能
        /// </summary>
        public enum OptionFunction
        {
            /// <summary>
            /// オプションなし
            /// </summary>
            None,

            /// <summary>
            /// MAPマルチモニタ
            /// </summary>
            MapMultiMonitor,

            /// <summary>
            /// マルチ画面
            /// </summary>
            MultiPicture,

            /// <summary>
            /// チャンネルUP
            /// </summary>
            ChannelUp,

            /// <summary>
            /// GXD400コントロール機能
            /// </summary>
            GXD400Control,

            /// <summary>
            /// GXD400コントロール機能
            /// </summary>
            Reporting,

            /// <summary>
            /// Mikami連携
            /// </summary>
            Zentelix,

            /// <summary>
            /// 歪集補正
            /// </summary>
            FishEye,

            /// <summary>
            /// 顔検索
            /// </summary>
            FaceSearch,

            /// <summary>
            /// 視認性向上(撮像状態改善)
            /// </summary>
            VisibilityEnhancement,

            /// <summary>
            /// サーマルマップ
            /// </summary>
            Heatmap,

            /// <summary>
            /// Pos連携
            /// </summary>
            Pos,

            /// <summary>
            /// PCモニター補正機能
            /// </summary>
            PcMor,

            /// <summary>
            /// 疑似シネマ画面
            /// </summary>
            ViServer,

            /// <summary>
            /// マルチ画面
            /// </summary>
            Reporting2,

            /// <summary>
            /// GXD300コントロール機能
            /// </summary>
            GXD300Control,

            /// <summary>
            /// 外部連携
            /// </summary>
            ExternalConnection,

            /// <summary>
            /// Plugin
            /// </summary>
            Plugin,

            // 呼び出し側が使うオプション
            ACCESS_ME, AccessController, AD, AdminOptionEnable, AdvOption, AE201, Aggregate8Screen,
            /// <summary>
            /// These members have no explicit values, so each one takes the previous member's
            /// number plus one, counting on from Plugin. Inserting, removing or reordering any of
            /// them shifts the numbers of every member that follows, which matters wherever the
            /// numbers are stored or compared instead of the names. Near-duplicate spellings here
            /// are separate members with separate numbers.
            /// </summary>
            AiPrivacyGuard, AL, ALARM, ALARM_NEO, ALARM_VIRATION_OFF, ALARMOUT_AND_VIRATION_OFF,
            ALLOW_USE_OPE_MAX_MONITOR_SETTING, AN, APIfunction, ArchiverBackup, ASA20Boot, ASF900_non_reg,
            ASMSimultaneousMonitors, ASR500_VIEWER, ASRX_140CHANNEL, AsxFaceCroppingIP, AsxFaceMatchingIP,
            ASXReport, BaseLicence_EnhancementStabilizeDefogging, BilliionPixel, BODYWORNCAMERA,
            BusinessEnterprise, ButtonLargeMonitor, BWC_BC, CAMERA_CONTROL, CameraManagement,
            CAN_USE_LIVE_MONITOR, Controller5, ControllerMode, CORP_OPTION9, Cu950, CustomMonitor,
            DecodingLimitCheck, DIGITAL_ZOOM, DigitalZoom, DirectElement, DoubleAuthentication, EN, ENHANCE,
            Enhancement, ENHANCEMENT_SECURITY, EnhancementEffect, EXPORT_ADVANCED, Extend, ExtentedMic,
            ExternalCooperation, FACE, FACE_DETECT, FACE_MATCHING, FaceCertificate, FaceDetection,
            FaceMactching, FaceMatching, FaceMonitor, FaceRecognition, FaceRecognitionInterface,
            FISHEYE_EMULATE, FishEyeMode, FMLIVE, FRT, Function_ASF900, GenetecLinkage, GXD300, GXD400, High,
            HighQuality, HighSpeedPlayback, HQOptionEnable, HybridQuickReview, IDCardOCR, IkgAuthentication,
            IMAGE_ENHANCEMENT, ImageSave, IMEXPORT, IPService, LEXS, LEXS_G, LicenseOption_HDSDD,
            LIVE_IN_I_RECORDER, LiveMonitorMultiChFunction, LIVETAB, LongName, MailOption, MatrixSwitcher, Max,
            MaxHigh, MAXMONITOR, MaxOpeScreen, Memo, MIC, MLU, MonitorEnhancement, MORESCREEN, MorphoFunction,
            MR, MultiDisplay, MultiplePanelDisplay, MultiUser, NEXT, NxSeriesCamera, ObserveNumberExpansion, OP,
            OP107, OP_Visibility_Enhancement, OperationLog, OPT_REGIST_VI, OPTION_AutoGroupScreenPattern,
            OptionFunction_28, OriginalArea, OVER16GROUP, OverSixteen, PC_MOR, PCMOR, PCMORFunction, PCShoki,
            PersonCounting, PlayRecImage, PlusC, PO, POS, PRIVACY_MASKING_OR_RESTORE, QuickReview, Radar_IPD,
            REPORTING, SecurityFilter, SETTING_EXTENSION, SixteenSequence, SupportFMServer, SupportVideoInsight,
            SupportVideoInsightServer, SwivelControl, ThirtyTwoSplitScreen, Tohoku, UpToOperationMonitorMax,
            UserBaseMonitorFunction, USERLOGGAIN, UvSimpleOption, VAM, VI, VI1, VIDEO_ENHANCEMENT, VideoInsight,
            VideoInsight_Server, VideoInsightJustInCase, VIModule, VISIBILITY_ENHANCEMENT,
            Visibility_EnhancementRemoteMonitoring, ZENTELIX,
            OP設定用, OP設定用2
        }
        /// <summary>
        /// 登録状態
        /// </summary>
        public enum RegistrationExistence
        {
            /// <summary>
            /// 不明
            /// </summary>
            None,

            /// <summary>
            /// 登録済
            /// </summary>
            Registed
        }

        /// <summary>
        /// 処理メソッド
        /// </summary>
        public enum ReloadMethod
        {
            //Add   アプリを起動していない状態でライセンスを追加したとき
            //Reload アプリを起動している状態でライセンスを追加したとき(リロードする必要あり)
            /// <summary>
            /// 追加
            /// </summary>
            Add,

            /// <summary>
            /// リロード
            /// </summary>
            Reload
        }
        /// <summary>
        /// レジストリ項目列挙型
        /// </summary>
        public enum RegistSetting
        {
            /// <summary>
            /// 本体 リテール
            /// </summary>
            MainRetail,

            /// <summary>
            /// 本体 デモ
            /// </summary>
            MainDemo,

            /// <summary>
            /// オプション リテール
            /// </summary>
            OptionRetail,

            /// <summary>
            /// オプション デモ
            /// </summary>
            OptionDemo,

            /// <summary>
            /// オプション使用数
            /// </summary>
            OptionNum,

            /// <summary>
            /// 起動日時
            /// </summary>
            StartDate,

            /// <summary>
            /// 内部セットアップキー
            /// </summary>
            SetupKey
        }

        /// <summary>
        /// ソフト種別
        /// </summary>
        public enum SoftCategory
        {
            /// <summary>
            /// 共通
            /// </summary>
            None,
            /// <summary>
            /// NetworkCameraViewerForWvAsm200
            /// </summary>
            Asm200,
            /// <summary>
            /// NetworkCameraViewerForWvAsm20
            /// </summary>
            Asm20,
            /// <summary>
            /// VideoiStationForWvAsm300
            /// </summary>
            Asm300,
            /// <summary>
            /// VideoiStationForWvAsm30
            /// </summary>
            Asm30,
            /// <summary>
            /// VideoiStationForWvAsm300CH
            /// </summary>
            Asm300CH,
            // 呼び出し側が使う別名
            ASM300 = Asm300, ASM30 = Asm30, ASM300CH = Asm300CH
        }
        /// <summary>
        /// 本体種別列挙型
        /// </summary>
        public enum Category
        {
            /// <summary>
            /// 未指定
            /// </summary>
            None = 0,

            /// <summary>
            /// リテール版
            /// </summary>
            Retail = 1,

            /// <summary>
            /// デモ版
            /// </summary>
            Demo = 2,

            /// <summary>
            /// WV-ASR500専用
            /// </summary>
            OnlyForASR500 = 3,

            /// <summary>
            /// ライト版
            /// </summary>
            LITE = 4,

            /// <summary>
            /// キャリブレーションツール搭載
            /// </summary>
            CAL = 5,

            /// <summary>
            /// リファレンスツール搭載
            /// </summary>
            Reference = 6
        }

        /// <summary>
        /// 状態タイプ
        /// </summary>
        public enum LicenseStatus
        {
            /// <summary>バックアップ可能</summary>
            BackupAllowed = 0,

            /// <summary>リカバリ可能</summary>
            RecoveryAllowed,

            /// <summary>その他</summary>
            None = 2,

            /// <summary>
            /// 正常
            /// </summary>
            Normal,

            /// <summary>
            /// 改ざん
            /// </summary>
            Tamper
        }

        /// <summary>
        /// インストール状態
        /// </summary>
        public enum CombinationType
        {
            /// <summary>
            /// 制限なし
            /// </summary>
            OK,

            /// <summary>
            /// 期限付き300(リテール)
            /// </summary>
            PERIOD300,

            /// <summary>
            /// 期限付き200(リテール)
            /// </summary>
            PERIOD200,

            /// <summary>
            /// 期限付き200(デモ)
            /// </summary>
            PERIOD200_DEMO,

            /// <summary>
            /// 対応していない構成なのでエラー
            /// </summary>
            ERR,

            /// <summary>
            /// 期限付き300(デモ→ライト)
            /// </summary>
            PERIOD300_DEMO_TO_LITE,

            /// <summary>
            /// 期限付き300(ライト)
            /// </summary>
            PERIOD300_LITE,

            /// <summary>
            /// 期限付き300(デモ→キャリブレーション)
            /// </summary>
            PERIOD300_DEMO_TO_CAL,

            /// <summary>
            /// 期限付き300(キャリブレーション)
            /// </summary>
            PERIOD300_CAL
        }
        #endregion 列挙体
        /// <summary>
        /// Restores licence registry entries from SystemInfo.bin under BACKUP_FILE_PATH and returns
        /// true if the backup was accepted, false otherwise. A missing file makes the FileStream
        /// constructor throw, and a malformed length makes GetBytesData throw InvalidDataException;
        /// neither is caught here. Entries are collected per registry path and written only after
        /// both the B and C blocks have been decoded.
        /// </summary>
        public bool TryRecoverLicense()
        {
            var MethodInfo = MethodBase.GetCurrentMethod();
            // Logs entry under the class and method name taken by reflection; each exit below logs
            // with the same prefix.
            APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"Start");

            // Maps each registry path to the value names and decoded strings to restore there.
            // Only the PRODUCT_TYPE_PASS_NO and PRODUCT_TYPE_PASS_DAY paths are added, filled from
            // the B and C blocks respectively.
            Dictionary<string, Dictionary<string, string>> registrydata = new Dictionary<string, Dictionary<string, string>>();

            registrydata.Add(_SoftwarePass + PRODUCT_TYPE_PASS_NO, new Dictionary<string, string>());
            registrydata.Add(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, new Dictionary<string, string>());

            // offset tracks the last byte consumed inside the outer element's content.
            // GetBytesData returns the index of the last byte it read, so each following element
            // is read from offset + 1.
            int offset = 0;
            int optionNum = 0;

            //バックアップファイ情報読み込み
            var fs = new FileStream($"{BACKUP_FILE_PATH}\\SystemInfo.bin", FileMode.Open, FileAccess.Read);
            // The whole file is loaded into one array sized to the stream length before any
            // parsing starts.
            byte[] backupFile = new byte[fs.Length];
            fs.Read(backupFile, 0, backupFile.Length);
            fs.Close();

            // TAG receives each element's tag byte and is overwritten by every GetBytesData call;
            // it is checked only where an optional element may be absent.
            int TAG;
            // byteData receives the content of the outermost element, the one written with tag
            // 0x20, so the A, B and C elements are read at offsets within this content rather than
            // within the file.
            List<byte> byteData;
            //ByteData取得
            GetBytesData(backupFile, out TAG, out byteData);

            //ライセンスキー取得
            List<byte> licesenseData;
            // Reads the first inner element, tag A, which holds the value read from
            // MPRD_INFO_USE_NAME when the backup was made. It starts at offset 0 because nothing
            // precedes it.
            offset = GetBytesData(byteData.ToArray(), out TAG, out licesenseData, offset);
            // The A data was stored as the UTF-16 bytes of a registry string, so decoding it as
            // Unicode gives back that string for comparison.
            string MainLicenseKey = System.Text.Encoding.Unicode.GetString(licesenseData.ToArray());

            //MPRD情報読み込み
            //MPRD(作成者情報)
            byte[] rregValue = ReadNormalRegistry(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME);
            // Turns the current machine's value under the same path and name back into a string,
            // so it can be compared with the value in the backup.
            string rregValue_str = Encoding.Unicode.GetString(rregValue);

            List<byte> licenseInfoData;
            // Reads the B element, with offset + 1 skipping past the last byte of A.
            // licenseInfoData then holds the Q, 0x60, R and option elements built from the
            // PRODUCT_TYPE_PASS_NO path.
            offset = GetBytesData(byteData.ToArray(), out TAG, out licenseInfoData, offset + 1);
            // offset2 is the cursor inside licenseInfoData. It is kept separate from offset, which
            // must stay on the end of B for the later read of C.
            int offset2 = 0;
            List<byte> setupKeyData;
            // The first element of B is the Q element, the stored LICENCE_KEY value. It is
            // restored unchanged, and its text also serves as the key for decoding the rest of the
            // backup.
            offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out setupKeyData);
            //MPRD以下は暗号化されているので、固定値のキーで暗号解除する
            registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(LICENCE_KEY, System.Text.Encoding.Unicode.GetString(setupKeyData.ToArray()));

            // emergency decides whether anything is restored. It becomes true only when the
            // backup's A value matches the current registry value, either directly or after both
            // are decoded.
            bool emergency = false;
            //MPRD情報の暗号化解除テスト
            if (MainLicenseKey == rregValue_str)
            {
                //ハードキーと同じ
                emergency = true;
            }
            else
            {
                emergency = false;
                // Any exception thrown by either decode is swallowed and leaves emergency false,
                // so the method returns false without writing anything.
                try
                {
                    //ハードキーとは違うので固定値のセットアップキーで暗号化前の文字列を生成
                    string dekey = TdesConverter.Decode(_setupKey, rregValue_str);

                    //ハードキーがある前提、ライセンスキーを読み出して、文字列を生成
                    string cvKey = TdesConverter.Decode(System.Text.Encoding.Unicode.GetString(setupKeyData.ToArray()), MainLicenseKey);

                    // The two decoded texts match only when the current value, decoded with the
                    // class's current _setupKey, equals the backup's A value decoded with the
                    // setup key stored in the backup. This lets a backup be accepted even when its
                    // A value does not match the current value byte for byte.
                    if (dekey == cvKey)
                    {
                        emergency = true;
                    }
                }
                catch (Exception)
                {
                    //読み出しできなかった場合はリストアしない
                }
            }

            //となると読み出し確認だけできればよい
            if (emergency)
            {
                // When _setupKey is still SETUP_DEFAULT_KEY, GetSetupKeyDirect is asked for a key
                // and its value is assigned if the call returns true.
                if (_setupKey == SETUP_DEFAULT_KEY)
                {
                    //デフォルトキーの場合
                    string tmp = null;
                    if (GetSetupKeyDirect(ref tmp))
                    {
                        //システムにあるなら使う
                        _setupKey = tmp;
                    }
                }

                //アプリの情報を設定
                _setupKey = System.Text.Encoding.Unicode.GetString(setupKeyData.ToArray());

                //Local以下のデータ7個の読出
                List<byte> book;
                // From here on, _setupKey holds the text of the Q element, so every decode below
                // uses the key stored in the backup. The element after Q is MAIN_TYPE_NAME under
                // tag 0x60. A zero-length element, which the backup writes when the registry value
                // was absent, adds nothing to the dictionary.
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out book, offset2 + 1);
                if (book.Count > 0)
                {
                    registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(MAIN_TYPE_NAME, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(book.ToArray())));
                }

                List<byte> label;
                // Remembers the cursor before the optional MAIN_TYPE_NAME2 element, so the read
                // can be undone if that element is not there.
                int tmp_id = offset2;
                TAG = 0;
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out label, offset2 + 1);
                // Only tag 0x60 marks MAIN_TYPE_NAME2; any other tag means the element just read
                // belongs to the next step, so the cursor is moved back. For example, if B holds
                // Q, 0x60, R, this read returns tag 0x52, offset2 is reset, and the read into rla
                // picks up the R element.
                if (TAG > 0 && TAG == 0x60)
                {
                    if (label.Count > 0)
                    {
                        registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(MAIN_TYPE_NAME2, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(label.ToArray())));
                    }
                }
                else
                {
                    //分をタグ付きで読込直す。
                    offset2 = tmp_id;
                }

                List<byte> rla;
                // The R element holds the encoded option count taken from the
                // PRODUCT_TYPE_PASS_DAY path. Its decoded text is stored as OPTION_NUM_NAME and
                // also parsed as the number of option elements that follow.
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out rla, offset2 + 1);
                if (rla.Count > 0)
                {
                    registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(OPTION_NUM_NAME, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(rla.ToArray())));

                    // If the decoded count is not an integer, no option elements are read or
                    // restored. A count of 0 or below makes the loop run zero times.
                    if (int.TryParse(TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(rla.ToArray())), out optionNum))
                    {
                        List<List<byte>> opt_rilble = new List<List<byte>>();
                        // Option elements follow with tags 0x60, 0x61 and so on, but the tags are
                        // not checked here. Position alone maps the i-th element to
                        // OPTION_TYPE_NAME with i + 1 appended, so the first becomes the
                        // constant's text followed by 1.
                        for (int i = 0; i < optionNum; i++)
                        {
                            List<byte> tmp;
                            offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out tmp, offset2 + 1);
                            opt_rilble.Add(tmp);

                            if (tmp.Count > 0)
                            {
                                registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(OPTION_TYPE_NAME + (i + 1), TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(tmp.ToArray())));
                            }
                            else
                            {
                                // A zero-length element, written when the option value was
                                // missing, is restored as an empty string instead of being
                                // skipped. The same happens if B runs out, because GetBytesData
                                // then returns empty data, so every index up to the count gets a
                                // value.
                                registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_NO].Add(OPTION_TYPE_NAME + (i + 1), "");
                            }
                        }
                    }
                }

                //SubPartのデータ7個の読出
                offset = GetBytesData(byteData.ToArray(), out TAG, out licenseInfoData, offset + 1);
                // The read above moves to the C element after B and replaces licenseInfoData with
                // its content, so offset2 restarts at the beginning of that content.
                offset2 = 0;

                List<byte> book_del;
                // C has no Q element, so its first element is MAIN_TYPE_NAME under tag 0x80 and is
                // read from index 0 rather than from offset2 + 1.
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out book_del, 0);
                if (book_del.Count > 0)
                {
                    registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_DAY].Add(MAIN_TYPE_NAME, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(book_del.ToArray())));
                }

                List<byte> label_del;
                // Same rollback as in B, except that the optional MAIN_TYPE_NAME2 element in C
                // carries tag 0x80.
                int tmp_id_del = offset2;
                TAG = 0;
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out label_del, offset2 + 1);
                if (TAG > 0 && TAG == 0x80)
                {
                    if (label_del.Count > 0)
                    {
                        registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_DAY].Add(MAIN_TYPE_NAME2, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(label_del.ToArray())));
                    }
                }
                else
                {
                    //分をタグ付きで読込直す。
                    offset2 = tmp_id_del;
                }

                List<byte> rla_del;
                // The R element is repeated inside C, so both paths receive the same
                // OPTION_NUM_NAME text and the same option count.
                offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out rla_del, offset2 + 1);
                if (rla_del.Count > 0)
                {
                    registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_DAY].Add(OPTION_NUM_NAME, TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(rla_del.ToArray())));

                    // Option elements of C carry tags 0x80, 0x81 and so on, and are mapped by
                    // position exactly as in B.
                    if (int.TryParse(TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(rla_del.ToArray())), out optionNum))
                    {
                        for (int i = 0; i < optionNum; i++)
                        {
                            List<byte> tmp;
                            offset2 = GetBytesData(licenseInfoData.ToArray(), out TAG, out tmp, offset2 + 1);

                            if (tmp.Count > 0)
                            {
                                registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_DAY].Add(OPTION_TYPE_NAME + (i + 1), TdesConverter.Decode(_setupKey, System.Text.Encoding.Unicode.GetString(tmp.ToArray())));
                            }
                            else
                            {
                                registrydata[_SoftwarePass + PRODUCT_TYPE_PASS_DAY].Add(OPTION_TYPE_NAME + (i + 1), "");
                            }
                        }
                    }
                }

                //バックアップに保存していた情報を現在のレジストリに復元
                foreach (var data in registrydata)
                {
                    // Each collected name and value of a path is written to that path.
                    foreach (var val in data.Value)
                    {
                        // Paths containing MPRD_INFO_USE_PASS are skipped, so this loop never
                        // writes the A value back.
                        if (!data.Key.Contains(MPRD_INFO_USE_PASS))
                        {
                            try
                            {
                                string keyname = _setupKey;
                                // Values whose name contains LICENCE_KEY are passed with an empty
                                // key name; all others are passed with the setup key taken from
                                // the backup.
                                if (val.Key.Contains(LICENCE_KEY))
                                {
                                    keyname = "";
                                }
                                // _local chooses between writing in this process through
                                // WriteRegistryKey and forwarding the same arguments, together
                                // with msg, through LicenceRemoteObjectWrapper.Call.
                                if (!_local)
                                {
                                    LicenceRemoteObjectWrapper.Call(msg, data.Key, val.Key, val.Value, keyname, true);
                                }
                                else
                                {
                                    WriteRegistryKey(data.Key, val.Key, val.Value, keyname, true);
                                }
                                // _registryAccessReady is set by every attempted write, so after
                                // the loops it reflects the most recent attempt.
                                _registryAccessReady = true;
                            }
                            catch (Exception e)
                            {
                                _registryAccessReady = false;
                                Console.WriteLine(e.Message);
                                // A failed write prints its message to the console and leaves the
                                // remaining values of that path unwritten. The outer loop moves on
                                // to the next path, and the method still returns true.
                                break;
                            }
                        }
                    }
                }

                APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"True End");
                return true;
            }

            // Reached when neither comparison matched or a decode threw; nothing has been written
            // to the registry.
            APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Error, $"False End");
            return false;
        }


        /// <summary>
        /// Builds the backup file that TryRecoverLicense reads and overwrites SystemInfo.bin under
        /// BACKUP_FILE_PATH. The file is one element with tag 0x20 wrapping element A (the value
        /// under MPRD_INFO_USE_NAME), element B (entries from PRODUCT_TYPE_PASS_NO) and element C
        /// (entries from PRODUCT_TYPE_PASS_DAY). Each element is written as a tag, a length and
        /// data.
        /// </summary>
        public void WriteBackupLicenseInfo()
        {
            var MethodInfo = MethodBase.GetCurrentMethod();
            APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"Start");

            //-----------------------------------------------------------------
            //TAG(A lk rl) + Length + 作成者情報ByteData
            //TAG(R rl) + Length + 利用状態情報ByteData --なし可能性
            //TAG(B) + Length + MPRD情報ByteData
            //  TAG(R) + Length + Layer データ(72) --なし可能性
            //TAG(C) + Length + Local情報ByteData
            //  TAG(R) + Length + Layer データ(96) --なし可能性

            List<byte> backupData = new List<byte>();

            //作成者情報取得
            backupData.Add(0x41);//TAG : A

            // Read through the standard registry API as raw UTF-16 bytes, the same way
            // TryRecoverLicense reads the current value when it compares the two.
            byte[] bregValue = ReadNormalRegistry(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME);

            // Writes the length of the A data right after its tag byte, in the format GetBytesData
            // expects.
            SetByteLength(bregValue, ref backupData);//作成者情報Length

            foreach (byte bdata in bregValue)
            {
                backupData.Add(bdata);//作成者情報データ
            }

            //利用状況情報取得
            List<byte> usingRegistryData = new List<byte>();

            // The option count always comes from the PRODUCT_TYPE_PASS_DAY path. If present, it is
            // wrapped as an R element (tag 0x52), and that same element is placed in both B and C;
            // if absent, no R element is written.
            byte[] optionNum = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME);
            if (optionNum != null)
            {
                //SubPartから利用情報取得
                usingRegistryData.Add(0x52);//TAG : R
                SetByteLength(optionNum, ref usingRegistryData);//利用状態情報Length
                foreach (byte obdata in optionNum)
                {
                    usingRegistryData.Add(obdata);//利用状態情報データ
                }
            }

            //レジストリ取得
            //rlレジストリ取得
            List<byte> oldRegLicenseInfoList = new List<byte>();
            List<byte> newRegLicenseInfoList = new List<byte>();

            //MPRD取得
            var oldInfo = GetMainLicenceInfo(true);
            // B is built as the Q element and the two 0x60 main entries, then the R element, then
            // the 0x60-series option entries. This order must match the sequence of reads in
            // TryRecoverLicense.
            var oldOption = GetOptionLicnceInfo(true);
            foreach (byte old in oldInfo)
            {
                oldRegLicenseInfoList.Add(old);
            }
            foreach (byte option in usingRegistryData)
            {
                oldRegLicenseInfoList.Add(option);
            }
            foreach (byte oldopt in oldOption)
            {
                oldRegLicenseInfoList.Add(oldopt);
            }


            //SubPart取得
            var newInfo = GetMainLicenceInfo(false);
            // C uses the same layout, built from the PRODUCT_TYPE_PASS_DAY path with tag 0x80 and
            // without a Q element.
            var newOption = GetOptionLicnceInfo(false);
            foreach (byte mainData in newInfo)
            {
                newRegLicenseInfoList.Add(mainData);
            }
            foreach (byte option in usingRegistryData)
            {
                newRegLicenseInfoList.Add(option);
            }
            foreach (byte newopt in newOption)
            {
                newRegLicenseInfoList.Add(newopt);
            }

            //レジストリ取得
            List<byte> licenceBackupData = new List<byte>();

            //作成者情報
            foreach (var dt in backupData)
            {
                licenceBackupData.Add(dt);
            }

            //MPRD
            licenceBackupData.Add(0x42);//TAG : B
            // The length written for B is the total size of its nested elements, so the reader can
            // take B as one element and then parse its content separately.
            SetByteLength(oldRegLicenseInfoList.ToArray(), ref licenceBackupData);//MPRD情報Length

            //MPRDデータ
            foreach (var olddata in oldRegLicenseInfoList)
            {
                licenceBackupData.Add(olddata);
            }

            //SubPart
            licenceBackupData.Add(0x43);//TAG : C
            // Like B, C is written as a single element whose length covers all of its nested
            // elements.
            SetByteLength(newRegLicenseInfoList.ToArray(), ref licenceBackupData);//Local情報Length

            foreach (var newdata in newRegLicenseInfoList)
            {
                licenceBackupData.Add(newdata);
            }
            //バックアップファイル書き込み
            List<byte> backupdat = new List<byte>();
            // The outer element wraps A, B and C, and TryRecoverLicense unwraps it before parsing
            // the rest.
            backupdat.Add((byte)0x20);
            SetByteLength(licenceBackupData.ToArray(), ref backupdat);
            foreach (var license in licenceBackupData)
            {
                backupdat.Add(license);
            }

            // The directory is created when missing; FileMode.Create then replaces any existing
            // backup file.
            if (!Directory.Exists(BACKUP_FILE_PATH))
            {
                Directory.CreateDirectory(BACKUP_FILE_PATH);
            }

            byte[] license_data = backupdat.ToArray();
            var fs = new FileStream($"{BACKUP_FILE_PATH}\\SystemInfo.bin", FileMode.Create, FileAccess.Write);
            fs.Write(license_data, 0, license_data.Length);
            fs.Close();

            APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"End");
        }

        //本体Ⅰのライセンス情報取得
        private List<byte> GetMainLicenceInfo(bool isDradelin)
        {
            // Collects the main licence entries of one path as tagged elements. With isDradelin
            // true, the PRODUCT_TYPE_PASS_NO path is used and the LICENCE_KEY value is put first
            // as a Q element (tag 0x51) when present; with false, only PRODUCT_TYPE_PASS_DAY
            // entries are added. Both branches then append MAIN_TYPE_NAME and MAIN_TYPE_NAME2
            // through the overload below.
            List<byte> bytesList = new List<byte>();

            //レジストリ取得
            if (isDradelin)
            {
                // When LICENCE_KEY has no value, no Q element is written at all.
                byte[] mprd_LicenceInfo = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_NO, LICENCE_KEY);
                if (mprd_LicenceInfo != null)
                {
                    bytesList.Add(0x51);//TAG : Q
                    SetByteLength(mprd_LicenceInfo, ref bytesList);//利用状態情報Length
                    foreach (byte mainRIDData in mprd_LicenceInfo)
                    {
                        bytesList.Add(mainRIDData);//利用状態情報データ
                    }
                }
            }

            // Appending both names in this order gives the reader its fixed sequence:
            // MAIN_TYPE_NAME first, then MAIN_TYPE_NAME2.
            GetMainLicenceInfo(isDradelin, MAIN_TYPE_NAME, ref bytesList);
            GetMainLicenceInfo(isDradelin, MAIN_TYPE_NAME2, ref bytesList);

            //MPRD情報取得
            return bytesList;
        }

        //本体Ⅰのライセンス情報取得メソッド
        private void GetMainLicenceInfo(bool isDradelin, string typeName, ref List<byte> bytesList)
        {
            //レジストリ取得
            if (isDradelin)
            {
                // Appends one element for typeName: tag 0x60 with the value from
                // PRODUCT_TYPE_PASS_NO when isDradelin is true, otherwise tag 0x80 with the value
                // from PRODUCT_TYPE_PASS_DAY.
                byte[] mprd_LicenceInfo = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_NO, typeName);
                if (mprd_LicenceInfo != null)
                {
                    bytesList.Add(0x60);//TAG : 0
                    SetByteLength(mprd_LicenceInfo, ref bytesList);//利用状態情報Length
                    foreach (byte mainRIDData in mprd_LicenceInfo)
                    {
                        bytesList.Add(mainRIDData);//利用状態情報データ
                    }
                }
                else
                {
                    // A missing value still produces an element, the tag followed by a zero length
                    // byte, so the reader keeps its position and restores nothing for this name.
                    bytesList.Add(0x60);//TAG : 0
                    bytesList.Add(0x00);//null
                }
            }
            else
            {
                //SubPartから利用情報取得
                byte[] subpartLicenceInfo = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, typeName);
                if (subpartLicenceInfo != null)
                {
                    bytesList.Add(0x80);//TAG : 0
                    SetByteLength(subpartLicenceInfo, ref bytesList);//利用状態情報Length
                    foreach (byte subpartData in subpartLicenceInfo)
                    {
                        bytesList.Add(subpartData);//利用状態情報データ
                    }
                }
                else
                {
                    // Same placeholder for the PRODUCT_TYPE_PASS_DAY path, which keeps the 0x80
                    // sequence in C aligned.
                    bytesList.Add(0x80);//TAG : 0
                    bytesList.Add(0x00);//null
                }
            }
        }

        //契約ライセンスの利用状況取得
        private List<byte> GetOptionLicnceInfo(bool isDradelin)
        {
            // Builds the option elements for one path. The count always comes from OPTION_NUM_NAME
            // on the PRODUCT_TYPE_PASS_DAY path, decoded with the current _setupKey; if that value
            // is absent or does not parse as an integer, the result is empty.
            List<byte> bytesList = new List<byte>();

            byte[] optionNum = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME);
            if (optionNum != null)
            {
                int OPTION_NUM_NAME_Result = 0;

                //使用数に応じて従オプションのライセンスキーを取得
                if (int.TryParse(TdesConverter.Decode(_setupKey, Encoding.Unicode.GetString(optionNum)), out OPTION_NUM_NAME_Result))
                {
                    // Tags are numbered per option: with isDradelin true they run 0x60, 0x61 and
                    // onward, otherwise 0x80, 0x81 and onward. For three options, B gets tags
                    // 0x60, 0x61 and 0x62.
                    byte num = 0x60;
                    byte num1 = 0x80;

                    // Value names are numbered from 1, matching the names built from i + 1 on
                    // restore.
                    for (int cnt = 1; cnt <= OPTION_NUM_NAME_Result; cnt++)
                    {
                        if (isDradelin)
                        {
                            //レジストリ取得
                            byte[] mprd_signatureInfo = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + cnt.ToString());
                            // The tag is written before the value is checked, so each index up to
                            // the count produces exactly one element.
                            bytesList.Add(num);
                            num++;
                            if (mprd_signatureInfo != null)
                            {
                                //エレメント取得
                                SetByteLength(mprd_signatureInfo, ref bytesList);

                                foreach (byte mprd_data in mprd_signatureInfo)
                                {
                                    bytesList.Add(mprd_data);
                                }
                            }
                            else
                            {
                                // A missing option value is written as a zero length byte, which
                                // TryRecoverLicense restores as an empty string.
                                bytesList.Add(0x00);
                            }
                        }
                        else
                        {
                            //レジストリ取得
                            byte[] subpartDemo = ReadRegHideRegistry(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + cnt.ToString());
                            bytesList.Add(num1);
                            num1++;
                            if (subpartDemo != null)
                            {
                                //エレメント取得
                                SetByteLength(subpartDemo, ref bytesList);

                                foreach (byte subpart_data in subpartDemo)
                                {
                                    bytesList.Add(subpart_data);
                                }
                            }
                            else
                            {
                                // Same zero length placeholder for options read from the
                                // PRODUCT_TYPE_PASS_DAY path.
                                bytesList.Add(0x00);
                            }
                        }
                    }
                }
            }

            return bytesList;
        }

        /// <summary>
        /// 指定したレジストリ情報から情報を取得(Base64の場合はデコードしたものを返す)
        /// </summary>
        /// <param name="pass">パス</param>
        /// <param name="name">名前</param>
        /// <returns>取得したデータ(見つからない場合はnull)</returns>
        private byte[] ReadNormalRegistry(string pass, string name)
        {
            // Opens the path under HKEY_LOCAL_MACHINE with the standard registry API and returns
            // the value's text as UTF-16 bytes. It returns null when the key does not exist, when
            // the value text is empty, or when an exception occurs, and each of these cases is
            // logged. A missing value name is one such exception: GetValue returns null and
            // ToString then throws.
            var MethodInfo = MethodBase.GetCurrentMethod();
            byte[] returndata = null;
            //レジストリ読み込み
            try
            {
                APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"Start");
                APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"Microsoft.Win32.Registry.LocalMachine.OpenSubKey({pass})");

                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(pass);
                if (regkey != null)
                {
                    string registString = regkey.GetValue(name).ToString();
                    if (!string.IsNullOrEmpty(registString))
                    {
                        APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"文字列を復号化せずにセットする");
                        // The bytes are the string's raw UTF-16 encoding, which callers turn back
                        // into text with Encoding.Unicode.
                        returndata = System.Text.Encoding.Unicode.GetBytes(registString);
                    }
                    else
                    {
                        APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"値なし(通常)");
                    }
                }
                else
                {
                    APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Error, $"regkey=null");
                }
            }
            catch (Exception ex)
            {
                APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Error, string.Format("ex={0}", ex));
            }
            //返却
            return returndata;
        }

        /// <summary>
        /// 指定したレジストリ情報から情報を取得
        /// </summary>
        /// <param name="pass">パス</param>
        /// <param name="name">項目属性名</param>
        /// <returns>取得したデータ(見つからない場合はnull)</returns>
        private byte[] ReadRegHideRegistry(string pass, string name)
        {
            // Reads a value through RegHideOpen and RegHideQuery instead of the standard registry
            // API and returns its text as UTF-16 bytes. It returns null when the key cannot be
            // opened or the value comes back empty.
            var MethodInfo = MethodBase.GetCurrentMethod();
            APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"Start");

            byte[] returndata = null;

            // Callers pass the path in the same form as for the standard registry API, so the
            // SOFTWARE and Wow6432Node segments are removed before RegHideOpen; for example,
            // SOFTWARE\Wow6432Node\X\Y becomes X\Y.
            pass = pass.Replace(@"SOFTWARE\", "");
            pass = pass.Replace(@"Wow6432Node\", "");

            IntPtr key = IntPtr.Zero;

            key = RegHideOpen(pass);

            // An IntPtr.Zero handle means the open failed, and null is returned without a query.
            if (key != IntPtr.Zero)
            {
                APLog.Print($"{MethodInfo.ReflectedType.Name}.{MethodInfo.Name}", APLog.LogLevel.Debug, $"RegHideOpen:OK");

                //レジストリ読み込み
                StringBuilder sb = new StringBuilder(128);
                // The value is read into a StringBuilder with an initial capacity of 128
                // characters, and the call's return value is not used.
                RegHideQuery(key, name, sb);
                string registString = sb.ToString();

                if (!string.IsNullOrEmpty(registString))
                {
                    returndata = Encoding.Unicode.GetBytes(registString);
                }
            }

            //返却
            return returndata;
        }

        /// <summary>
        /// バックアップファイルのライセンス復元情報を取得する
        /// </summary>
        /// <param name="readData">byte型のライセンスデータ</param>
        /// <param name="tag">取得するタグ種別</param>
        /// <param name="data">取得したライセンスデータ</param>
        /// <param name="index">読み込んだ位置から読込開始</param>
        /// <returns>ライセンスデータを読み込んだ終端位置</returns>
        private int GetBytesData(byte[] readData, out int tag, out List<byte> data, int index = 0)
        {
            // Reads one element starting at index: a tag byte, a length, then that many data
            // bytes. It returns the index of the last byte consumed, not the next free one, which
            // is why callers pass the returned value plus one for the next element. Example: for
            // bytes 51 02 AA BB at index 0, the tag is 0x51, the data is AA BB, and 3 is returned.
            if (index < readData.Length)
            {
                tag = readData[index];
                index++;
                if (index >= readData.Length)
                {
                    // A tag in the very last byte leaves no room for a length.
                    throw new InvalidDataException("バックアップファイルのデータ長が不正です");
                }
                int tmp;
                tmp = (int)readData[index];
                // A length byte above 128 means that, after subtracting 128, it gives the count of
                // length bytes that follow, least significant first; a byte of 128 or less is the
                // length itself. Example: 82 2C 01 gives two length bytes, 0x012C, which is a
                // length of 300.
                if (tmp > 128)
                {
                    byte[] tby = new byte[] { 0x00, 0x00, 0x00, 0x00 };
                    int lengthSize = tmp - 128;
                    // At most four length bytes fit an int, and all of them must lie inside the
                    // array.
                    if (lengthSize > tby.Length || lengthSize > readData.Length - 1 - index)
                    {
                        throw new InvalidDataException("バックアップファイルのデータ長が不正です");
                    }
                    for (byte i = (byte)((int)tmp - 128), j = 0; j < i; j++)
                    {
                        index++;
                        tby[j] = readData[index];
                    }
                    // Unused high bytes stay zero, so one or two length bytes still yield the
                    // right Int32 in the machine byte order that SetByteLength also uses.
                    tmp = BitConverter.ToInt32(tby, 0);
                }

                // The data must fit in the bytes after the length. A negative value, which four
                // length bytes with the top bit set would produce, is rejected as well.
                if (tmp < 0 || tmp > readData.Length - 1 - index)
                {
                    throw new InvalidDataException("バックアップファイルのデータ長が不正です");
                }

                data = new List<byte>();
                // index ends on the last data byte; with a length of 0 it stays on the length
                // byte.
                for (int i = 0; i < tmp; i++)
                {
                    index++;
                    data.Add(readData[index]);
                }
            }
            else
            {
                // Reading at or past the end is not an error: it yields tag 0 and empty data and
                // returns index unchanged, which the restore code treats like an absent element.
                tag = 0;
                data = new List<byte>();
            }
            return index;
        }

        /// <summary>
        /// 取得データのサイズをライセンスデータにセットする
        /// </summary>
        /// <param name="bytes">ライセンスデータ</param>
        /// <param name="byteList">ライセンスリストのデータに対してセットしたい場合に指定</param>
        private void SetByteLength(byte[] bytes, ref List<byte> byteList)
        {
            //1byteずつからセットする
            //1byteならそのまま、2byte以上は128を加算してセットする
            byte[] intToBytes = BitConverter.GetBytes(bytes.Length);
            // Appends the length of bytes in the format GetBytesData reads. The length is
            // converted with BitConverter and trailing zero bytes are trimmed, keeping at least
            // one. A prefix of 128 plus the byte count is added only when the length exceeds 127.
            List<byte> intToBytesList = new List<byte>();
            int usedCount = intToBytes.Length;
            // For a length of 300 the bytes 2C 01 00 00 trim to 2C 01. A length of 5 trims to the
            // single byte 05, and for 0 the loop stops at one byte and writes 00.
            while (usedCount > 1 && intToBytes[usedCount - 1] == 0)
            {
                usedCount--;
            }
            for (int i = 0; i < usedCount; i++)
            {
                intToBytesList.Add(intToBytes[i]);
            }
            // Lengths from 128 to 255 also get a prefix, 0x81, because the reader would otherwise
            // take a single byte above 128 as a prefix; for 200 the output is 81 C8.
            if (bytes.Length > 127)
            {
                byte addNum = (byte)(128 + intToBytesList.Count);
                byteList.Add(addNum);
            }

            foreach (byte intByteVal in intToBytesList)
            {
                byteList.Add(intByteVal);
            }
        }

        /// <summary>
        /// レジストリの文字列を取得する。
        /// </summary>
        /// <param name="keyName">キー名を指定する。</param>
        /// <param name="valueName">値名を指定する。</param>
        /// <returns>取得した値。</returns>
        private string GetStringRegistry(string keyName, string valueName)
        {
            // Returns the string value valueName of keyName through RegistryFolder. Any exception
            // is rethrown unchanged, so callers must handle it.
            string result = string.Empty;

            try
            {
                result = RegistryFolder.Instance.GetKey(keyName).GetStringValue(valueName);
            }
            catch (Exception)
            {
                //例外は上位(この層)で握りつぶさず、上位の層でキャッチすること。
                throw;
            }
            return result;
        }
        #endregion
    }
}
