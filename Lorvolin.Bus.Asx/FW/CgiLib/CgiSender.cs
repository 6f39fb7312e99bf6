/*
 * Sends named HTTP CGI requests to recorders and cameras over a caller-supplied HttpConnection and
 * passes each response to an analyzer class. A static table maps each CGI name to a URL format,
 * the full name of an analyzer type, a retry count and a timeout. CallCgi and CallDlCgi look up
 * the name, fill the URL placeholders with the arguments, copy the singleton's SSL settings onto
 * the connection and send. They then return the raw response, or build the analyzer by reflection
 * and return its result. The SSL mode and expiry-notice days are set through the static
 * SetSecureSettingInfo and apply to every later send. MaskCgiString builds an escaped request
 * string to be passed as an argument of another CGI.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    /// <summary>
    /// CGI送信クラス
    /// </summary>
    /// <remarks>
    /// CGI名(キー)からURLパスと解析クラスを引き、HttpConnectionで送信して応答を解析クラスに渡す。
    /// URLは {0},{1}... に引数を順に埋め込む書式。
    /// </remarks>
    public class CgiSender
    {
        #region 定数

        /// <summary>
        /// 既定のタイムアウト(ms)
        /// </summary>
        private const int DEFAULT_TIMEOUT = 10000;

        /// <summary>
        /// 既定のリトライ回数
        /// </summary>
        private const int DEFAULT_RETRY = 1;

        /// <summary>
        /// リトライ時の待機時間(ms)
        /// </summary>
        private const int RETRY_WAIT = 500;

        /// <summary>
        /// リトライ版CGI(名前に"_Retry"が付く)のリトライ回数
        /// </summary>
        private const int RETRY_CGI_RETRY = 3;

        /// <summary>
        /// Namespace prefixes that are joined to a class name to form each analyzer's full type
        /// name. CreateAnalyzer resolves that name only in this assembly, so a renamed or moved
        /// analyzer class fails at the first call of its CGI, not at startup.
        /// </summary>
        private const string RECORDER = "Lorvolin.Bus.Asx.Logic.Equipments.briveBex.";
        private const string FISHEYE = "Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera.";
        private const string MULTISENSOR = "Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera.";
        private const string RADAR = "Lorvolin.Bus.Asx.Logic.Equipments.Radar.";
        private const string NX400 = "Lorvolin.Bus.Asx.Logic.Equipments.Nx400.";
        private const string SETTING = "Lorvolin.Bus.Asx.Logic.Setting.";

        #endregion

        /// <summary>
        /// 証明書エラー種別(HttpConnectionがWebException.Data["errcode"]に設定する値)
        /// </summary>
        public enum CustomSslPolicyErrors
        {
            /// <summary>
            /// エラーなし
            /// </summary>
            None = 0,
            /// <summary>
            /// 証明書エラー
            /// </summary>
            CertificateErrors = 1,
            /// <summary>
            /// 有効期限切れ
            /// </summary>
            ExpiredDate = 2,
            /// <summary>
            /// 名称不一致
            /// </summary>
            NameMismatch = 4,
            /// <summary>
            /// HTTPS接続拒否
            /// </summary>
            ConnectionRefused = 16
        }

        /// <summary>
        /// CGI定義
        /// </summary>
        private sealed class CgiDefinition
        {
            /// <summary>
            /// Retry and timeout default to DEFAULT_RETRY and DEFAULT_TIMEOUT, and CallCgi uses
            /// them as they are; CallDlCgi ignores both and takes its own arguments instead. For
            /// example, briveBex_Status_Cgi passes 0 and 5000, so it is sent with a retry count of
            /// 0 and a 5000 ms timeout. Table entries are added through Dictionary.Add, so a
            /// repeated CGI name throws when the class is first initialized.
            /// </summary>
            public CgiDefinition(string url, string analyzer, int retry = DEFAULT_RETRY, int timeout = DEFAULT_TIMEOUT)
            {
                Url = url;
                Analyzer = analyzer;
                Retry = retry;
                Timeout = timeout;
            }

            public string Url { get; }

            public string Analyzer { get; }

            public int Retry { get; }

            public int Timeout { get; }

            /// <summary>
            /// 引数の数が異なる呼び出し形式のURL(Urlと引数の数が合わない呼び出しで使う)
            /// </summary>
            public string OtherUrl { get; set; }
        }

        /// <summary>
        /// CGI名 → URLパス、解析クラス
        /// </summary>
        private static readonly Dictionary<string, CgiDefinition> _cgiTable = new Dictionary<string, CgiDefinition>
        {
            // レコーダー ログオン/ログオフ
            { "briveBex_Login_Cgi", new CgiDefinition("/cgi-bin/login.cgi?TEMP={0}", RECORDER + "RecorderLogOnCgiRetAnalyzer") },
            { "briveBex_Screen_Cgi", new CgiDefinition("/cgi-bin/screen.cgi?UID={0}&TEMP={1}", null) },
            { "briveBex_Logout_Cgi", new CgiDefinition("/cgi-bin/logout.cgi?UID={0}&TEMP={1}", null) },
            // レコーダー ステータス
            { "briveBex_Status_Cgi", new CgiDefinition("/cgi-bin/status.cgi?UID={0}&TEMP={1}", RECORDER + "StatusCgiRetAnalyzer", 0, 5000) },
            { "briveBex_Status_Cgi_NoUseUID", new CgiDefinition("/cgi-bin/status.cgi?TEMP={0}", RECORDER + "StatusNoUseUIDCgiRetAnalyzer", 0, 5000) },
            // レコーダー 機器情報
            { "briveBexHdrInfo_Cgi", new CgiDefinition("/cgi-bin/hdrinfo.cgi?UID={0}&TEMP={1}", RECORDER + "HdrInfoCgiRetAnalyzer") },
            { "briveBexAsGetInfo_Cgi", new CgiDefinition("/cgi-bin/getinfo.cgi?TEMP={0}", RECORDER + "SummerInfoCgiRetAnalyzer") },
            { "briveBexTerminalInfo_Cgi", new CgiDefinition("/cgi-bin/terminalinfo.cgi?UID={0}&TEMP={1}", RECORDER + "TerminalInfoCgiRetAnalyzer") },
            { "briveBex_FailOverCheck_Cgi", new CgiDefinition("/cgi-bin/failover.cgi?TEMP={0}", RECORDER + "FailOverInfoRetAnalyzer") },
            // レコーダー HDD情報
            { "briveBex_HDDSmartInfo_Cgi", new CgiDefinition("/cgi-bin/hddsmart.cgi?MODE=KEY&TEMP={0}", RECORDER + "HDDSmartInfoCSIDCgiRetAnalyzer") },
            // NUは暗号化したユーザー/パスワード/キーを付け、NXはHTTP認証のみ(引数は乱数だけ)
            { "briveBex_Get_SCID_Cgi", new CgiDefinition("/cgi-bin/hddsmart.cgi?MODE=CSID&USER={0}&PASS={1}&KEY={2}&TEMP={3}", RECORDER + "HDDSmartInfoCSIDCgiRetAnalyzer") { OtherUrl = "/cgi-bin/hddsmart.cgi?MODE=CSID&TEMP={0}" } },
            { "briveBex_Get_HDDSmartInfo_CSV_Cgi", new CgiDefinition("/cgi-bin/hddsmart.cgi?MODE=CSV&CSID={0}", RECORDER + "HDDSmartInfoCSVCgiRetAnalyzer") },
            { "briveBex_Get_HDDRecordingInfo_Cgi", new CgiDefinition("/cgi-bin/hddsmart.cgi?MODE=REC&CSID={0}", RECORDER + "HDDRecordingInfoCgiRetAnalyzer") },
            // レコーダー 検索(期間GMT、チャンネル、イベント種別をカンマ区切り、件数上限)
            { "briveBex_Search_Cgi", new CgiDefinition("/cgi-bin/search.cgi?UID={0}&TYPE={1}&START={2}&END={3}&CH={4}&EVENT={5}&MAX={6}&TEMP={7}", RECORDER + "SearchCgiRetAnalyzer") },
            // レコーダー 再生/SD/マスク
            { "briveBex_PlayCmd_Cgi", new CgiDefinition("/cgi-bin/play.cgi?UID={0}&CMD={1}&STREAM={2}&DATE={3}&TEMP={4}", RECORDER + "PlayCgiRetAnalyzer") },
            { "briveBex_PlayCmd_DirectStepCgi", new CgiDefinition("/cgi-bin/play.cgi?UID={0}&CMD={1}&STREAM={2}&STEP={3}&DATE={4}&SMOOTH={5}&TEMP={6}", RECORDER + "PlayCgiRetAnalyzer") },
            { "briveBex_PlayCmd_FastCgi", new CgiDefinition("/cgi-bin/play.cgi?UID={0}&CMD={1}&STREAM={2}&DATE={3}&SMOOTH={4}&TEMP={5}", RECORDER + "PlayCgiRetAnalyzer") },
            { "briveBex_GoToDateCmd_Cgi", new CgiDefinition("/cgi-bin/play.cgi?UID={0}&CMD=GOTO&STREAM={1}&DATE={2}&SD={3}&TEMP={4}", RECORDER + "PlayCgiRetAnalyzer") },
            { "briveBex_SDClear_Cgi", new CgiDefinition("/cgi-bin/sdclear.cgi?UID={0}&TEMP={1}", null) },
            { "briveBex_SendMask_Cgi", new CgiDefinition("/cgi-bin/play.cgi?UID={0}&MASK={1}&DATE={2}&TEMP={3}", RECORDER + "PlayCgiRetAnalyzer") },
            { "briveBex_SdBackup_QuerySdData_Cgi", new CgiDefinition("/cgi-bin/sdbackup.cgi?UID={0}&CMD=QUERY&TEMP={1}", null) },
            { "briveBex_SdBackup_BeginSdBackup_Cgi", new CgiDefinition("/cgi-bin/sdbackup.cgi?UID={0}&CMD=BEGIN&TEMP={1}", null) },
            // レコーダー経由のカメラ画像
            { "briveBexGetImage_Cgi", new CgiDefinition("/cgi-bin/camera?resolution={0}", RECORDER + "GetImageCgiRetAnalyzer") },
            { "briveBexAICameraGetImage_Cgi", new CgiDefinition("/cgi-bin/camera?aipg=1{0}", RECORDER + "GetImageCgiRetAnalyzer") },
            // レコーダー経由のカメラ制御(ControlCgiSender: UID、チャンネル、値、乱数の順)
            { "Preset_Set_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PRESET_SET&NO={2}&TEMP={3}", null) },
            { "Preset_Entry_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PRESET_ENTRY&NO={2}&TEMP={3}", null) },
            { "GlassHeater_On_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=HEATER_ON&MIN={2}&TEMP={3}", null) },
            { "GlassHeater_Off_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=HEATER_OFF&TEMP={2}", null) },
            { "Wiper_On_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=WIPER_ON&MODE={2}&TEMP={3}", null) },
            { "Wiper_Off_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=WIPER_OFF&MODE={2}&TEMP={3}", null) },
            { "WhiteLed_On_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=LED_ON&TEMP={2}", null) },
            { "WhiteLed_Off_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=LED_OFF&TEMP={2}", null) },
            { "WhiteLed_Sync_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=LED_SYNC&LEVEL={2}&TEMP={3}", null) },
            { "AutoPan_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=AUTOPAN&TEMP={2}", null) },
            { "AutoTrack_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=AUTOTRACK&TEMP={2}", null) },
            { "PresetSeq_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PRESETSEQ&TEMP={2}", null) },
            { "AutoSort_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=AUTOSORT&TEMP={2}", null) },
            { "Patrol_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PATROL&TEMP={2}", null) },
            { "AutoPan_End_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=AUTOPAN_END&TEMP={2}", null) },
            { "Active_Clear_Sight_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=CLEARSIGHT&TEMP={2}", null) },
            { "Pt_Pad_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_PAD&PAN={2}&TILT={3}&TEMP={4}", null) },
            { "Pt_Start_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_START&X={2}&Y={3}&TEMP={4}", null) },
            { "Pt_Start_Cgi_Centering", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_CENTERING&X={2}&Y={3}&TEMP={4}", null) },
            { "Pt_Up_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_UP&TEMP={2}", null) },
            { "Pt_Down_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_DOWN&TEMP={2}", null) },
            { "Pt_Left_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_LEFT&TEMP={2}", null) },
            { "Pt_Right_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_RIGHT&TEMP={2}", null) },
            { "Pt_Lu_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_LEFTUP&TEMP={2}", null) },
            { "Pt_Ld_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_LEFTDOWN&TEMP={2}", null) },
            { "Pt_Ru_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_RIGHTUP&TEMP={2}", null) },
            { "Pt_Rd_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=PT_RIGHTDOWN&TEMP={2}", null) },
            { "Zoom_Wide_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=ZOOM_WIDE&TEMP={2}", null) },
            { "Zoom_Tele_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=ZOOM_TELE&TEMP={2}", null) },
            { "Zoom_Reset_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=ZOOM_RESET&TEMP={2}", null) },
            { "Iris_Open_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=IRIS_OPEN&TEMP={2}", null) },
            { "Iris_Close_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=IRIS_CLOSE&TEMP={2}", null) },
            { "Iris_Reset_Cgi", new CgiDefinition("/cgi-bin/camctrl.cgi?UID={0}&CH={1}&CMD=IRIS_RESET&TEMP={2}", null) },
            // レコーダー経由でカメラへ流すCGI(UID、チャンネル、エスケープしたカメラCGI、乱数)
            { "briveBexGetCamData_Cgi", new CgiDefinition("/cgi-bin/camdata.cgi?UID={0}&CH={1}&CGI={2}&TEMP={3}", null) },
            { "briveBexGetCamDataImage_Cgi", new CgiDefinition("/cgi-bin/camdata.cgi?UID={0}&CH={1}&CGI={2}&TEMP={3}", RECORDER + "GetImageCgiRetAnalyzer") },
            { "briveBexGetCamDataString_Cgi", new CgiDefinition("/cgi-bin/camdata.cgi?UID={0}&CH={1}&CGI={2}&TEMP={3}", null) },
            // カメラ直接制御(マルチセンサーカメラ: 値、乱数の順)
            { "Iris_Open_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?iris={0}&TEMP={1}", null) },
            { "Iris_Close_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?iris={0}&TEMP={1}", null) },
            { "Iris_Reset_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?iris_reset={0}&TEMP={1}", null) },
            // カメラ ログオン(UID取得)
            { "FishEyeCameraMpegJpeg_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer") },
            { "FishEyeCameraMpegJpeg_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "FishEyeCameraMpegH264_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer") },
            { "FishEyeCameraMpegH264_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "MultiSensorCameraMpegJpeg_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer") },
            { "MultiSensorCameraMpegJpeg_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "MultiSensorCameraMpegH264_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer") },
            { "MultiSensorCameraMpegH264_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "MultiSensorCameraMpegH265_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer") },
            { "MultiSensorCameraMpegH265_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", MULTISENSOR + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            // レーダーカメラ ログオン(UID取得: 応答はカメラのログオン情報)、カメラ設定(自動起動、インターネットモード、ストリームモード)
            { "RadarMpegJpeg_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer") },
            { "RadarMpegJpeg_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "RadarMpegH264_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer") },
            { "RadarMpegH264_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "RadarMpegH265_Getuid_Cgi", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer") },
            { "RadarMpegH265_Getuid_Cgi_Retry", new CgiDefinition("/cgi-bin/getuid?FILE=2&vcodec={0}&TEMP={1}", FISHEYE + "LogOnCgiRetAnalyzer", RETRY_CGI_RETRY) },
            { "Camera_AutoStart_Cgi", new CgiDefinition("/cgi-bin/autostart?vcodec={0}&TEMP={1}", RADAR + "CameraSettingCgiRetAnalyzer") },
            { "Camera_InternetModeSet_Cgi", new CgiDefinition("/cgi-bin/internetmode?vcodec={0}&TEMP={1}", RADAR + "CameraSettingCgiRetAnalyzer") },
            { "Camera_ChangeStreamMode_Cgi", new CgiDefinition("/cgi-bin/streammode?vcodec={0}&priority={1}&size={2}&length={3}&quality={4}&fps={5}&TEMP={6}", RADAR + "CameraSettingCgiRetAnalyzer") },
            // カメラ直接制御(パン・チルト: パン、チルト、乱数 / プリセット: 番号、乱数 / ズーム: 方向、チャンネル、乱数)
            { "Pt_Pad_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Up_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Down_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Left_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Right_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Lu_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Ld_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Ru_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Pt_Rd_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?pan={0}&tilt={1}&TEMP={2}", null) },
            { "Preset_Entry_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?preset_entry={0}&TEMP={1}", RADAR + "PresetEntryCgiRetAnalyzer") },
            { "Preset_Set_Cgi_Multisensor", new CgiDefinition("/cgi-bin/camctrl?preset={0}&TEMP={1}", null) },
            { "Zoom_Wide_Cgi_CapabilityCamera", new CgiDefinition("/cgi-bin/camctrl?zoom={0}&ch={1}&TEMP={2}", null) },
            { "Zoom_Tele_Cgi_CapabilityCamera", new CgiDefinition("/cgi-bin/camctrl?zoom={0}&ch={1}&TEMP={2}", null) },
            { "Zoom_Reset_Cgi_CapabilityCamera", new CgiDefinition("/cgi-bin/camctrl?zoom_reset={0}&ch={1}&TEMP={2}", null) },
            // カメラ 音声状態
            { "MultiSensorCamera_Status_Cgi", new CgiDefinition("/cgi-bin/get_status?ch={0}&TEMP={1}", MULTISENSOR + "AudioStatusCgiRetAnalyzer") },
            // 同時アクセスライセンスサーバ（利用/解放要求、チェック）
            { "ConcurrentAccessLicense_Cgi", new CgiDefinition("/cgi-bin/cal.cgi?REQ={0}&TEMP={1}", SETTING + "ConcurrentAccessLicenseCgiRetAnalyzer") },
            { "ConcurrentAccessLicenseCheck_Cgi", new CgiDefinition("/cgi-bin/calcheck.cgi", SETTING + "ConcurrentAccessLicenseCheckCgiRetAnalyzer") },
            // 機器情報(MACアドレス、機種名、バージョン)、管理者ユーザー登録
            { "GetInfo_Cgi", new CgiDefinition("/cgi-bin/getinfo?CH={0}&TEMP={1}", "Lorvolin.Bus.Asx.Logic.Equipments.Common.GetInfoCgiRetAnalyzer") },
            { "UserAuthentication_Cgi", new CgiDefinition("/cgi-bin/user_regist?USER={0}&PASS={1}&REPASS={2}&LEVEL={3}&TEMP={4}", SETTING + "UserAuthenticationCgiRetAnalyzer") },
            { "Recorder_UserAuthentication_Cgi", new CgiDefinition("/cgi-bin/user_regist.cgi?USER={0}&PASS={1}&REPASS={2}&LEVEL={3}&TEMP={4}", SETTING + "UserAuthenticationCgiRetAnalyzer") },
            // 録画機 設定ファイル(set.bin)取得用のログオン/ログオフ、FTP有効化
            { "GetBinFile_dLogin_Cgi", new CgiDefinition("/cgi-bin/login.cgi?TEMP={0}", RECORDER + "RecorderLogOnCgiRetAnalyzer") },
            { "GetBinFile_Start_Cgi", new CgiDefinition("/cgi-bin/login.cgi?MODE=KEY&TEMP={0}", RECORDER + "RecorderLogOnCgiRetAnalyzer") },
            { "GetBinFile_Login_Cgi", new CgiDefinition("/cgi-bin/login.cgi?USER={0}&PASS={1}&KEY={2}&TEMP={3}", RECORDER + "RecorderLogOnCgiRetAnalyzer") },
            { "GetBinFile_Logout_Cgi", new CgiDefinition("/cgi-bin/logout.cgi?UID={0}&TEMP={1}", null) },
            // カメラ 名前付きパラメータ形式のデータ取得・設定({0}は ver= と名前=値 の並び)
            { "Get_Data_Cgi", new CgiDefinition("/cgi-bin/get_data?{0}", SETTING + "GetDataRetAnalyzer") { OtherUrl = "/cgi-bin/get_data" } },
            { "Get_Set_AudioFile_Cgi", new CgiDefinition("/cgi-bin/set_audiofile?{0}", null) },
            { "FTP_On_Cgi", new CgiDefinition("/cgi-bin/ftp.cgi?UID={0}&MODE=ON&TEMP={1}", null) },
            // 機器登録: シリアル番号(応答は番号のみ)、ライセンスのカメラ数、セキュア通信情報、配下カメラの接続状態、機能情報
            { "Recorder_Serial_Cgi", new CgiDefinition("/cgi-bin/serial.cgi?TEMP={0}", null) },
            { "Camera_Serial_Cgi", new CgiDefinition("/cgi-bin/serial?TEMP={0}", null) },
            { "Encoder_Serial_Cgi", new CgiDefinition("/cgi-bin/serial?TEMP={0}", null) },
            { "Recorder_License_Cgi", new CgiDefinition("/cgi-bin/license.cgi?TEMP={0}", "Lorvolin.Bus.Asx.Logic.Equipments.Common.RecorderLicenseCgiRetAnalyzer") },
            { "GetSecureInfo_Cgi", new CgiDefinition("/cgi-bin/secureinfo.cgi?UID={0}&TEMP={1}", null) },
            { "RecorderConnectionStatus_Cgi", new CgiDefinition("/cgi-bin/camconnect.cgi?TEMP={0}", null) },
            { "Capability_Cgi", new CgiDefinition("/cgi-bin/capability?TEMP={0}", null) },
            { "Capability_Transfer_Cgi", new CgiDefinition("/cgi-bin/capability.cgi?CH={0}&TEMP={1}", null) },
            { "RecCapability_Cgi", new CgiDefinition("/cgi-bin/reccapability?TEMP={0}", null) },
            { "RecCapability_Transfer_Cgi", new CgiDefinition("/cgi-bin/reccapability.cgi?CH={0}&TEMP={1}", null) },
            { "Top_Page", new CgiDefinition("/?TEMP={0}", null) },
        };

        #region Singleton

        /// <summary>
        /// Guards the one-time creation of the shared instance.
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// Created lazily on first use of Instance and never replaced, so every caller shares the
        /// same SSL settings.
        /// </summary>
        private static CgiSender _cgiSender;

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        public static CgiSender Instance
        {
            get
            {
                // Double-checked: the unlocked test skips locking once the instance exists, and
                // the second test inside the lock stops two threads that both saw null from each
                // creating an instance.
                if (_cgiSender == null)
                {
                    lock (_syncRoot)
                    {
                        if (_cgiSender == null)
                        {
                            _cgiSender = new CgiSender();
                        }
                    }
                }
                return _cgiSender;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object, and the SSL settings live in
        /// one shared place.
        /// </summary>
        private CgiSender()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Seeded from the tick count so values differ between runs. Interlocked.Increment gives
        /// each caller a distinct value, even across threads.
        /// </summary>
        private static int _random = Environment.TickCount;

        /// <summary>
        /// キャッシュ回避用の乱数値(呼出し毎に異なる)
        /// </summary>
        public static string GetRandomValue
        {
            get
            {
                // The cast to uint keeps the text non-negative after the counter wraps.
                // Incrementing int.MaxValue yields int.MinValue, which prints as 2147483648 rather
                // than -2147483648.
                return ((uint)Interlocked.Increment(ref _random)).ToString();
            }
        }

        /// <summary>
        /// SSLポリシーモード(bit0:証明書確認 bit1:有効期限確認 bit2:FQDN確認 bit3:IPアドレス除外)
        /// </summary>
        public int SslPlocyMode { get; set; }

        /// <summary>
        /// 証明書有効期限の事前通知日数
        /// </summary>
        public int? BeforeCertificateExpirationDate { get; set; }

        #endregion

        #region public メソッド

        /// <summary>
        /// セキュア設定(証明書確認)を設定する
        /// </summary>
        /// <param name="certificateConfirmation">証明書を確認する</param>
        /// <param name="expirationDateConfirmation">有効期限を確認する</param>
        /// <param name="fqdnConfirmation">FQDNを確認する</param>
        /// <param name="ipExclusionConfirmation">IPアドレス接続時はFQDN確認を除外する</param>
        public static void SetSecureSettingInfo(bool certificateConfirmation, bool expirationDateConfirmation, bool fqdnConfirmation, bool ipExclusionConfirmation)
        {
            // Packs the four flags into the bits documented on SslPlocyMode. For example, (true,
            // false, true, false) gives 1 | 4 = 5.
            int mode = 0;
            mode |= certificateConfirmation ? 1 : 0;
            mode |= expirationDateConfirmation ? 2 : 0;
            mode |= fqdnConfirmation ? 4 : 0;
            mode |= ipExclusionConfirmation ? 8 : 0;
            // Stored on the shared instance rather than per connection, so one call changes the
            // mode for all later sends.
            Instance.SslPlocyMode = mode;
            APLog.Print("CgiSender", APLog.LogLevel.Warning, "SetSecureSettingInfo() SslPlocyMode=" + mode);
        }

        /// <summary>
        /// セキュア設定(証明書確認、有効期限の事前通知日数)を設定する
        /// </summary>
        public static void SetSecureSettingInfo(bool certificateConfirmation, bool expirationDateConfirmation, bool fqdnConfirmation, bool ipExclusionConfirmation, int? beforeCertificateExpirationDate)
        {
            // Sets the mode first through the four-flag overload, then the notice days. A null
            // days value is stored as null and passed on to connections as it is.
            SetSecureSettingInfo(certificateConfirmation, expirationDateConfirmation, fqdnConfirmation, ipExclusionConfirmation);
            Instance.BeforeCertificateExpirationDate = beforeCertificateExpirationDate;
        }

        /// <summary>
        /// CGIを送信し、応答を解析する
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="cgiName">CGI名</param>
        /// <param name="args">CGI引数</param>
        /// <returns>解析クラスの結果(解析クラスのないCGIは応答文字列)</returns>
        public object CallCgi(HttpConnection connection, string cgiName, params string[] args)
        {
            // A null connection is rejected before the CGI name is looked up, so this error takes
            // precedence over an unknown-name error.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // A null or unknown name throws ArgumentException from GetDefinition.
            CgiDefinition cgi = GetDefinition(cgiName);
            // The formatted text starts with '/', so it holds only the path and query that Send is
            // given.
            string sentence = Format(cgi, args, false);

            HttpStatusCode statusCode;
            string cgiRetSentence;
            bool authenticationErr;
            SetSecure(connection);
            // Uses the table's timeout and retry count and passes RETRY_WAIT. The status code,
            // response text and authentication flag come back through out parameters.
            connection.Send(sentence, cgi.Timeout, cgi.Retry, RETRY_WAIT, out statusCode, out cgiRetSentence, out authenticationErr);

            // CGIs whose table entry has no analyzer return the response text itself, so callers
            // of those names receive a string rather than an analyzer result.
            if (cgi.Analyzer == null)
            {
                return cgiRetSentence;
            }
            // A new analyzer is built for every call. The cast throws InvalidCastException if the
            // named type does not implement ICgiRetAnalyzer.
            ICgiRetAnalyzer analyzer = (ICgiRetAnalyzer)CreateAnalyzer(cgi);
            return analyzer.Analyze(cgiRetSentence, statusCode, authenticationErr);
        }

        /// <summary>
        /// 名前付きパラメータ形式のCGI(カメラのデータ取得・設定)を送信し、応答を解析する
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="cgiName">CGI名</param>
        /// <param name="version">CGIのインタフェース版(ver= で送る)</param>
        /// <param name="parameters">名前付きパラメータ(名前=値 で送る)</param>
        /// <param name="args">CGI引数</param>
        /// <returns>解析クラスの結果(解析クラスのないCGIは応答文字列)</returns>
        public object CallCgi(HttpConnection connection, string cgiName, float version, Dictionary<string, string> parameters, params string[] args)
        {
            // Looks up the name first so an unknown name fails before the query is built; the
            // CallCgi called below looks it up again.
            CgiDefinition cgi = GetDefinition(cgiName);
            // The version is always written with one decimal place and a dot, whatever the current
            // culture. For example, 2f becomes ver=2.0 and 1.5f becomes ver=1.5, even where the
            // culture uses a decimal comma.
            var query = new System.Text.StringBuilder("ver=" + version.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> pair in parameters)
                {
                    // Keys and values are escaped with Uri.EscapeDataString so that an & or =
                    // inside them cannot split the query. A null value is sent as an empty string,
                    // so a pair ("mode", null) adds &mode=. Pairs follow the dictionary's
                    // enumeration order.
                    query.Append('&').Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(pair.Value ?? string.Empty));
                }
            }
            // The query becomes argument {0}, and the caller's args move to {1} onward. For
            // Get_Data_Cgi, whose Url has only {0}, string.Format ignores any extra args. Because
            // {0} is always filled, Format picks Url rather than OtherUrl on this path.
            string[] allArgs = new string[(args ?? new string[0]).Length + 1];
            allArgs[0] = query.ToString();
            Array.Copy(args ?? new string[0], 0, allArgs, 1, allArgs.Length - 1);
            // The null-connection check happens in the called overload, after both name lookups.
            return CallCgi(connection, cgiName, allArgs);
        }

        /// <summary>
        /// CGIを送信し、応答のバイト列を解析する(画像などのダウンロード)
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="cgiName">CGI名</param>
        /// <param name="retryFrequency">リトライ回数</param>
        /// <param name="timeout">タイムアウト(ms)</param>
        /// <param name="readWriteTimeout">読み書きタイムアウト(ms)、nullは既定値</param>
        /// <param name="args">CGI引数</param>
        /// <returns>解析クラスの結果(解析クラスのないCGIは応答のバイト列)</returns>
        public object CallDlCgi(HttpConnection connection, string cgiName, int retryFrequency, int timeout, int? readWriteTimeout, params string[] args)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            CgiDefinition cgi = GetDefinition(cgiName);
            // Formatted with the same placeholder and OtherUrl rules as CallCgi.
            string sentence = Format(cgi, args, false);

            HttpStatusCode statusCode;
            string cgiRetSentence;
            byte[] httpBody;
            bool authenticationErr;
            SetSecure(connection);
            // Unlike CallCgi, the timeout and retry count come from the caller and the table's
            // values are not used. When readWriteTimeout is null it equals timeout, so timeout
            // 3000 with null gives 3000 for both.
            connection.Send(sentence, timeout, retryFrequency, RETRY_WAIT, readWriteTimeout ?? timeout, out statusCode, out cgiRetSentence, out httpBody, out authenticationErr);

            // Without an analyzer the body is returned as the byte[] from Send, not as the text
            // form.
            if (cgi.Analyzer == null)
            {
                return httpBody;
            }
            // The analyzer receives both the text form and the byte body. It must implement
            // ICgiDlRetAnalyzer, or the cast throws.
            ICgiDlRetAnalyzer analyzer = (ICgiDlRetAnalyzer)CreateAnalyzer(cgi);
            return analyzer.Analyze(cgiRetSentence, httpBody, statusCode, authenticationErr);
        }

        /// <summary>
        /// CGI文を組み立て、別のCGIの引数として渡せるようにエスケープする
        /// </summary>
        /// <param name="cgiName">CGI名</param>
        /// <param name="args">CGI引数</param>
        /// <returns>エスケープしたCGI文</returns>
        public string MaskCgiString(string cgiName, string[] args)
        {
            // Builds the full path and query, then escapes all of it so it fits in one parameter,
            // such as the CGI={2} slot of briveBexGetCamData_Cgi. For example, "/cgi-bin/x?a=1"
            // becomes "%2Fcgi-bin%2Fx%3Fa%3D1".
            return Format(GetDefinition(cgiName), args, true);
        }

        #endregion

        #region private メソッド

        private static CgiDefinition GetDefinition(string cgiName)
        {
            CgiDefinition cgi;
            // The lookup is case-sensitive because the dictionary uses the default string
            // comparer. A null name is tested first because TryGetValue throws
            // ArgumentNullException on a null key.
            if (cgiName == null || !_cgiTable.TryGetValue(cgiName, out cgi))
            {
                throw new ArgumentException("未定義のCGI名です:" + cgiName, "cgiName");
            }
            return cgi;
        }

        private static string Format(CgiDefinition cgi, string[] args, bool mask)
        {
            // Through array covariance the string[] is used as the object[] that string.Format
            // fills placeholders from, one argument per index. Null args are treated as no
            // arguments.
            object[] values = (object[])(args ?? new string[0]);
            // OtherUrl is chosen only when it exists and Url has a placeholder numbered the same
            // as the argument count, which means the caller passed fewer arguments than Url needs.
            // For briveBex_Get_SCID_Cgi, one argument finds {1} in Url, so the TEMP-only OtherUrl
            // is used; four arguments find no {4}, so Url is used.
            string url = cgi.OtherUrl != null && cgi.Url.Contains("{" + values.Length + "}") ? cgi.OtherUrl : cgi.Url;
            // string.Format throws FormatException if the chosen URL refers to an index at or
            // beyond the argument count. Surplus arguments are ignored.
            string sentence = string.Format(url, values);
            return mask ? Uri.EscapeDataString(sentence) : sentence;
        }

        private static object CreateAnalyzer(CgiDefinition cgi)
        {
            // With throwOnError set to true, GetType raises an exception when the name is not
            // found in this assembly instead of returning null.
            Type type = typeof(CgiSender).Assembly.GetType(cgi.Analyzer, true);
            // nonPublic set to true lets analyzers with a non-public parameterless constructor be
            // created. A fresh instance is made for every call, so no analyzer state carries over
            // from one call to the next.
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Copies both settings onto the connection just before each send, so a change made through
        /// SetSecureSettingInfo takes effect from the next CallCgi or CallDlCgi.
        /// </summary>
        private void SetSecure(HttpConnection connection)
        {
            connection.SslPlocyMode = SslPlocyMode;
            connection.BeforeCertificateExpirationDate = BeforeCertificateExpirationDate;
        }

        #endregion
    }
}
