using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索の機能を提供するクラス
    /// </summary>
    /// <remarks>
    /// VMDTerminal検索を行う際は要代理人(VMD認証)認証が行われている必要があります。
    /// </remarks>
    public interface IVmdSearch : ICommand
    {
        /// <summary>
        /// 検索対象機器の追加
        /// </summary>
        /// <param name="targetEquipment">検索対象機器情報</param>
        /// <param name="condition">検索条件</param>
        void Execute(SearchTargetEquipmentInfo targetEquipment, SearchCondition condition);

        /// <summary>
        /// 検索処理のキャンセルを要求する
        /// </summary>
        /// <remarks>
        ///     要求した時点でキャンセル要求中の一時状態が発生し、
        ///     キャンセル漏れなどを防いでいます。<br />
        ///     したがって、キャンセルが完了するときにはSearchComplete()が
        ///     呼ばれます
        /// </remarks>
        void Cancel();

        /// <summary>
        /// 検索の進捗イベント通知
        /// </summary>
        event EventHandler<SearchProgressEventArgs> SearchProgress;

        /// <summary>
        /// 実行（取得、キャンセルを問わず）が終わったときのイベント通知
        /// </summary>
        event EventHandler<SearchCompleteEventArgs> SearchComplete;

        /// <summary>
        /// 実行中かどうか
        /// </summary>
        /// <remarks>
        ///     Execute()の呼び出し後、
        ///     SearchComplete()が呼ばれるまでがBusyです<br />
        /// </remarks>
        bool IsBusy { get; }

        /// <summary>
        /// VMDTERMINALからの検索件数上限値を取得または設定する
        /// <para>1～1000件</para>
        /// </summary>
        /// <remarks>デフォルト：1000</remarks>
        int MaxSearchNum { get; set; }

        /// <summary>
        /// 与えられたパラメータから、画像取得を試み、取得設定を復旧する
        /// </summary>
        /// <remarks>
        /// VMD認証が行われていない場合は、取得失敗として処理されます。
        /// </remarks>
        /// <param name="activeX">画像取得機能を持つActiveX</param>
        /// <param name="asDateTime">取得対象画像の撮影日時</param>
        /// <param name="noRetry">エラー発生時にリトライしないかどうか。
        /// <para>引数 retry : 失敗時にリトライしないように、と呼びもどしてくる</para>
        /// <para>GetImageData()を実行したメソッド側では、これを見て、
        /// リトライ可能かどうか判断する</para>
        /// <para>入力：true　　　リトライしない</para>
        /// <para>出力：true 　　 リトライしない</para>
        /// <para>　　　　false　　リトライする</para>
        /// </param>
        /// <param name="rate">表示レート</param>
        /// <param name="logout">実行後にActiveXをログオフするか
        /// <para>実行後もActiveXを利用する場合は、各呼び出し側でLogOffすること</para>
        /// </param>
        /// <param name="st2">画像取得ST2指定(true=ST2、false=ST1)</param>
        /// <returns>成否</returns>
        bool GetImageData(IVideoActiveX activeX, AsDateTime asDateTime, out bool noRetry, double rate = 1.0, bool logout = true, bool st2 = false);

        /// <summary>
        /// VMDエリア設定をクリアする
        /// </summary>
        /// <remarks>
        /// VMD認証が行われていない場合は、取得失敗として処理されます。
        /// </remarks>
        /// <param name="activeX">画像取得機能を持つActiveX</param>
        /// <param name="areaNo">クリア対象のエリア番号</param>
        void DereteVmdArea(IVideoActiveX activeX, int areaNo);

        /// <summary>
        /// 全エリアを設定する
        /// </summary>
        /// <remarks>
        /// VMD認証が行われていない場合は、取得失敗として処理されます。
        /// </remarks>
        /// <param name="activeX">画像取得機能を持つActiveX</param>
        /// <param name="rate">表示レート</param>
        void SetVmdAllArea(IVideoActiveX activeX, double rate = 1.0);

        /// <summary>
        /// 指定したエリアを設定する
        /// </summary>
        /// <remarks>
        /// VMD認証が行われていない場合は、取得失敗として処理されます。
        /// </remarks>
        /// <param name="activeX">画像取得機能を持つActiveX</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="coordinatesNo">設定するエリアの座標位置</param>
        /// <param name="rate">表示レート</param>
        void SetVmdArea(IVideoActiveX activeX, int areaNo, int[] coordinatesNo, double rate = 1.0);

        /// <summary>
        /// VMD範囲を取得する
        /// </summary>
        /// <remarks>
        /// VMD認証が行われていない場合は、取得失敗として処理されます。
        /// </remarks>
        /// <param name="activeX">画像取得機能を持つActiveX</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="maskInterval">エリアの間隔</param>
        /// <param name="rate">表示レート</param>
        /// <returns>取得したエリア情報</returns>
        int[] GetVmdArea(IVideoActiveX activeX, int areaNo, int maskInterval, double rate = 1.0);

        /// <summary>
        /// ログオフ処理
        /// </summary>
        void RecorderLogOff();
    }

    /// <summary>
    /// 画像クリック情報を渡すためのイベント
    /// </summary>
    public delegate void ImageClickEventHandler(object sender, ImageClickEventArgs e);

    /// <summary>
    /// ネットワークエラー状態列挙型
    /// </summary>
    public enum NetworkErrorStatus
    {
        /// <summary>
        /// 無操作
        /// </summary>
        NoOperation = 0,
        /// <summary>H.265カメラの版の呼び名(カメラのログオン失敗)</summary>
        CAMERA = CameraUIdNG,
        /// <summary>マルチキャスト停止</summary>
        STOP_MULTICAST = 300,
        /// <summary>次世代カメラのログオン結果通知</summary>
        NEXT_GENERATION_CAMERA = 301,
        /// <summary>次世代カメラ(50/60fps)のログオン結果通知</summary>
        NEXT_GENERATION_CAMERA_50FPS_60FPS = 302,
        /// <summary>
        /// ヘルスチェック成功
        /// </summary>
        HealthCheckOk = 1,
        /// <summary>
        /// ヘルスチェック失敗
        /// </summary>
        HealthCheckNG = 2,
        /// <summary>
        /// カメラヘルスチェック失敗
        /// </summary>
        CameraHealthCheckNG = 3,
        /// <summary>
        /// UID取得成功
        /// </summary>
        UIdOk = 4,
        /// <summary>
        /// UID取得失敗
        /// </summary>
        UIdNG = 5,
        /// <summary>
        /// カメラUID取得成功
        /// </summary>
        CameraUIdOk = 6,
        /// <summary>
        /// カメラUID取得失敗
        /// </summary>
        CameraUIdNG = 7,
        /// <summary>
        /// UID未解放
        /// </summary>
        NotReleaseUId = 8,
        /// <summary>
        /// コントローラーエラー
        /// </summary>
        ControllerNG = 9,
        /// <summary>CU950 コントローラーの接続失敗（ControllerNG の別名）</summary>
        CU_CONNECTION_FAIL = ControllerNG,
        /// <summary>
        /// 機器の動作停止中
        /// </summary>
        StopStatus = 10,
        /// <summary>
        /// ActiveXエラー
        /// </summary>
        ActivexError = 11,
        /// <summary>
        /// 魚眼受信エラー
        /// </summary>
        FishEyeReceiveError = 12,
        /// <summary>
        /// 解像度変更
        /// </summary>
        ResolutionChange = 13,
        /// <summary>
        /// 解像度変更(描画縮小)
        /// </summary>
        ResolutionChangeReduceDrawing = 14,
        /// <summary>
        /// 外部機器通信エラー
        /// </summary>
        ExDeviceComError = 15,
        /// <summary>
        /// 外部機器通信復旧
        /// </summary>
        ExDeviceComRecover = 16,
        /// <summary>
        /// 外部機器通信NAK
        /// </summary>
        ExDeviceComNak = 17,
        /// <summary>
        /// 音声フォーマット変更
        /// </summary>
        VoiceFormatChange = 18,
        /// <summary>
        /// マイクUID取得失敗
        /// </summary>
        MicUidNG = 19,
        /// <summary>
        /// タッチパネルエラー
        /// </summary>
        ErrTouchPanel = 20,
        /// <summary>
        /// タイムライン通信エラー
        /// </summary>
        TimeLineComError = 21,
        /// <summary>
        /// タイムライン通信復旧
        /// </summary>
        TimeLineComRecover = 22,
        /// <summary>
        /// タイムラインヘルスチェック成功
        /// </summary>
        TimeLineHealthCheckOk = 23,
        /// <summary>
        /// タイムラインヘルスチェック失敗
        /// </summary>
        TimeLineHealthCheckNg = 24,
        /// <summary>
        /// POSトランザクションDBサーバヘルスチェック成功
        /// </summary>
        POSTransactionDBServerHealthCheckOk = 25,
        /// <summary>
        /// POSトランザクションDBサーバヘルスチェック失敗
        /// </summary>
        POSTransactionDBServerHealthCheckNg = 26,
        /// <summary>
        /// POSトランザクションDBサーバエラー
        /// </summary>
        POSTransactionDBServerError = 27,
        /// <summary>
        /// PCモニタ学習完了
        /// </summary>
        PcMorFinishStudy = 28,
        /// <summary>
        /// PCモニタ学習初期化
        /// </summary>
        pcMorInitializeStudy = 29,
        /// <summary>
        /// タイムテーブル認証エラー
        /// </summary>
        TimeLineAuthError = 30,
        /// <summary>
        /// デコードエラー
        /// </summary>
        DecodeError = 31,
        /// <summary>
        /// 魚眼スムーズ移動開始
        /// </summary>
        FishEyeSmoothMoveStart = 32,
        /// <summary>
        /// 魚眼スムーズ移動終了
        /// </summary>
        FishEyeSmoothMoveEnd = 33,
        /// <summary>
        /// HDDスリープ開始
        /// </summary>
        HddSleepStart = 34,
        /// <summary>
        /// HDDスリープ終了
        /// </summary>
        HddSleepEnd = 35,
        /// <summary>
        /// ActiveX状態不一致エラー
        /// </summary>
        ActiveXStateMissmatchError = 36,
        /// <summary>
        /// 間引き開始
        /// </summary>
        ThinningStart = 37,
        /// <summary>
        /// 間引き終了
        /// </summary>
        ThinningEnd = 38,
        /// <summary>
        /// スムーズ早送り抑制
        /// </summary>
        SmoothFastPlaySuppression = 39,
        /// <summary>
        /// プライバシーガードオフ
        /// </summary>
        PrivacyGuardOFF = 40,
        /// <summary>
        /// サーバ証明書エラー
        /// </summary>
        CertificateErr = 41,
        /// <summary>
        /// サーバ証明書エラー 有効期限
        /// </summary>
        CertificateErrExpiredDate = 42,
        /// <summary>
        /// サーバ証明書エラー 名称不一致
        /// </summary>
        CertificateErrNameMismatch = 43,
        /// <summary>
        /// HTTPS接続拒否
        /// </summary>
        HttpsConnectionRefused = 44,
        /// <summary>
        /// SD録画可能
        /// </summary>
        SDRecPossible = 45,
        /// <summary>
        /// SD録画不可
        /// </summary>
        SDRecNotPossible = 46,
        /// <summary>
        /// タイムラインエラー
        /// </summary>
        TimeLineError = 47,
        /// <summary>
        /// タイムラインオン
        /// </summary>
        TimeLineOn = 48,
        /// <summary>
        /// タイムラインオフ
        /// </summary>
        TimeLineOff = 49,
        /// <summary>
        /// 障害発生(ログオン回復の通知)
        /// </summary>
        OCCURED,
        /// <summary>
        /// 障害(ログオン失敗、ステータス取得失敗)
        /// </summary>
        RECORVERED,
        /// <summary>他の版の呼び名</summary>
        Normal = NoOperation,
        NORMAL = NoOperation,
        NOT_ERROR = NoOperation,
        OK = NoOperation,
        DISCONNECTED = 201,
        EXCEPTION = 202,
        RECONNECTED = 203,
        CONTINUED = 204,
        RECONNECT_SUSPEND = 205,
        RECONNECTED_SUSPEND = 206,
        TIMEOUT_SUSPEND = 207,
        RECONNECT_TIMEOUT_SUSPEND = 208,
        NONE = NoOperation,
        START_FROM_NOGOOD = HealthCheckNG,
        NoResponse = HealthCheckNG,
        openOther = 100,
        DoNotUpdateLayout,
        ProtocolVersionsMismatch,
        TheConnectionWasShutDuringTheDrive,
        CardDriveNoEventDriveFooterFileAcquisitionFailed,
        CardDriveNoEventDriveVideoFileNotFound,
        Normality = NoOperation,
        A_0210 = 110,
        LAN,
        LAN_CAMERA,
        Nedia,
        NetworkStopError,
        NotRestart,
        OK_NO_TIMEOUT_OR_SEVER_DISCONN,
        SDStreamError,
        TargetNodeChange,
        WriteNoticeOff,
        LoginFailed = UIdNG,
        HealthCheckError = HealthCheckNG,
        Disconnect,
        UidLost,
        /// <summary>他の版の呼び名(カメラ未接続)</summary>
        UnConnect = Disconnect,
        /// <summary>二重起動監視で止めたライブ</summary>
        DoubleProc = 400,
        /// <summary>同じ状態の運用クライアントの呼び名</summary>
        HealthCheckNg = HealthCheckNG,
        UidOk = UIdOk,
        UidNg = UIdNG,
        CameraUIdNg = CameraUIdNG,
        MicUidNg = MicUidNG,
        ActiveXError = ActivexError,
        // 他の版の呼び名(レーダーカメラ)
        DropError = CameraHealthCheckNG,
        ImageFormatError = 50,
        RetryDecodeError = DecodeError,
        EndRetry = CameraUIdOk,
        LogonFailed = CameraUIdNG,
        PcMorLearnEnd = PcMorFinishStudy,
        PcMorLearning = pcMorInitializeStudy,
        /// <summary>運用クライアントの呼び名</summary>
        PRIVACY_GUARD_OFF = PrivacyGuardOFF,
        ResolutionChg = ResolutionChange,
        NW_LOG_NONE = NoOperation,
        NW_LOG_CAMERAUID = CameraUIdNG,
        /// <summary>運用クライアントの他の版の状態（値は製品の値ではない）</summary>
        Error = 500,
        ResolutionSetChg,
        AI_PRIVACY_GUARD_OFF,
        PRIVACY_GUARD_APPLY_WARNING,
        STATUS_TERMINAL_INFO,
        NW_LOG_FEP_CAMSTAT,
        NW_LOG_FEPERR,
        NW_LOG_RC_SETUP,
        NW_LOG_RC,
        NW_LOG_RC_ERR,
        NW_LOG_4K,
        NW_LOG_COM_ERR,
        NW_LOG_ERR_BODY_COL,
        NW_LOG_ERR_BODY_TIMEOUT,
        NW_LOG_FAP_CIPHER,
        NW_LOG_ERR,
        NW_LOG_RESPONCE_MOVE,
        NetworkError = HealthCheckNG,
        /// <summary>再生(briveBex PlayComponent)の呼び名</summary>
        ExtendedLogOnNG = UIdNG,
        HddSleep = HddSleepStart,
        HddActive = HddSleepEnd,
        Abort = 120,
        PermanentHealthCheckStatusError = 121,
        NotifyAsapHealthCheckStatusError = 122,
        InternalHealthCheckStatusError = 123,
        LogOnResultStopInfo = 124,
        LogOnResultStopFeeUnpaid = 125,
        DS20fpsAcceleratedPlay = 126,
    }

    /// <summary>
    ///  パン・チルトタイプ列挙型
    /// </summary>
    public enum PanTiltType : byte
    {
        /// <summary>
        /// 無し
        /// </summary>
        None = 0,
        /// <summary>
        /// 取得成功
        /// </summary>
        PanTiltOk = 1,
        /// <summary>
        /// 固定カメラ
        /// </summary>
        Fixed = 2,

        /// <summary>
        /// 固定カメラ
        /// </summary>
        Box2 = 4,

        /// <summary>
        /// 固定カメラ
        /// </summary>
        Box3 = 5,

        /// <summary>
        /// ドーム V6以降
        /// </summary>
        Dome5 = 6,

        /// <summary>
        /// 固定ドーム V6以降
        /// </summary>
        Dome6 = 8,

        /// <summary>
        /// ドーム V4までLEDライト付き
        /// </summary>
        Dome2 = 9,

        /// <summary>
        /// ドーム V6以降LEDライト付き
        /// </summary>
        Dome3 = 10,

        /// <summary>
        /// ドーム V4までトンネル付き
        /// </summary>
        Dome4 = 11,

        /// <summary>
        /// 固定ドーム V6以降トンネル付き
        /// </summary>
        Dome8 = 12,

        /// <summary>
        /// 固定ドーム V4までトンネル付き
        /// </summary>
        Dome7 = 13,

        /// <summary>
        /// ドーム V6以降 1M/3M
        /// </summary>
        Dome9 = 17,

        /// <summary>
        /// バージョン無し ドーム形(バージョンアップ有に対応)
        /// </summary>
        Dome10 = 18,

        /// <summary>
        /// 固定カメラ V5/V6
        /// </summary>
        Box4 = 19,

        /// <summary>
        /// 魚眼カメラ
        /// </summary>
        FishEye1 = 20,

        /// <summary>
        /// ネットワークマイクユニットSF‐NM110
        /// </summary>
        NetworkMic = 23,

        /// <summary>
        /// Dome 12,PTZ or FIX(コンプリートパック)
        /// </summary>
        Dome11 = 24,

        /// <summary>
        /// エアロドーム WV-S6536
        /// </summary>
        AeroPTZ = 25,

        /// <summary>
        /// モジュールカメラ WV-QMVP2
        /// </summary>
        Dome15 = 27,

        /// <summary>
        /// 画角調整モジュール WV-QZL10
        /// </summary>
        Dome16 = 28,

        /// <summary>
        /// ドーム12 固定
        /// </summary>
        Dome12_FIX = 30,

        /// <summary>
        /// ドーム12 PTZ
        /// </summary>
        Dome12_PTZ = 31,

        /// <summary>
        /// ドーム13
        /// </summary>
        Dome13 = 32,

        /// <summary>
        /// コンパクトカメラ
        /// </summary>
        Compact = 33,

        /// <summary>
        /// ドーム14
        /// </summary>
        Dome14 = 34,

        /// <summary>
        /// ドーム17
        /// </summary>
        Dome17 = 37,

        /// <summary>
        /// マルチセンサカメラ(監視用・屋外本体型)
        /// </summary>
        Dome18 = 40,

        /// <summary>
        /// マルチセンサカメラ(監視用・屋内コーナー取付型)
        /// </summary>
        Corner = 41,

        /// <summary>
        /// 屋外ネットワークスピーカー WV-TSS500
        /// </summary>
        Speaker = 43,

        /// <summary>
        /// ミリ波レーダ内蔵カメラ
        /// </summary>
        Radar = 45,

        /// <summary>
        ///  WVS4542L
        /// </summary>
        FishEye2 = 200,

        /// <summary>
        ///  WVS4542L
        /// </summary>
        FishEye3 = 201,
        // 連動カメラの種別（DeviceSettingAssistant.ReturnCameraIcon と同じ 201 → 20 の戻し）
        ZoomTargetCtlFixCameraType = FishEye3,
        FixCameraType = FishEye1
    }

    /// <summary>
    /// 解像度列挙型
    /// </summary>
    public enum ResolutionType : byte
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// Auto
        /// </summary>
        Auto = 1,
        /// <summary>
        /// QVGA
        /// </summary>
        Qvga = 2,
        /// <summary>
        /// VGA
        /// </summary>
        Vga = 3,
        /// <summary>
        /// 4VGA
        /// </summary>
        FourVga = 4,
        /// <summary>
        /// QXGA
        /// </summary>
        Qxga = 5,
        /// <summary>
        /// SVGA
        /// </summary>
        Svga = 6,
        /// <summary>
        /// QVGAW
        /// </summary>
        Qvgaw = 7,
        /// <summary>
        /// QVGA・QVGAW
        /// </summary>
        Qvga_Qvgaw = 8,
        /// <summary>
        /// VGAW
        /// </summary>
        Vgaw = 9,
        /// <summary>
        /// VGA・VGAW
        /// </summary>
        Vga_Vgaw = 10,
        /// <summary>
        /// VGA,SVGA
        /// </summary>
        Vga_Svga = 11,
        /// <summary>
        /// VGAW,SVGA
        /// </summary>
        Vgaw_Svga = 12,
        /// <summary>
        /// VGA,VGAW,SVGA
        /// </summary>
        Vga_Vgaw_Svga = 13,
        /// <summary>
        /// 4VGAW
        /// </summary>
        FourVgaw = 14,
        /// <summary>
        /// 4VGA,4VGAW
        /// </summary>
        FourVga_FourVgaw = 15,
        /// <summary>
        /// HD ver4xの1.3M
        /// </summary>
        Fhd = 16,
        /// <summary>
        /// H.265 160万画素
        /// </summary>
        P160 = 17,
        /// <summary>
        /// H.265 160万画素 ワイド
        /// </summary>
        P160W = 18,
        /// <summary>
        /// H.265160万画素・16:9
        /// </summary>
        P160_P160W = 19,
        /// <summary>
        ///  H.265 400万画素 5M(車載)
        /// </summary>
        P400 = 20,
        /// <summary>
        /// UXGA
        /// </summary>
        Uxga = 21,
        /// <summary>
        /// 4K QVGA
        /// </summary>
        Cam4KQvga = 22,
        /// <summary>
        /// 4K VGA
        /// </summary>
        Cam4KVga = 23,
        /// <summary>
        /// 4K 4VGA
        /// </summary>
        Cam4K4Vga = 24,
        /// <summary>
        /// 4K QVGA QVGA
        /// </summary>
        Cam4KQvga_Qvga = 25,
        /// <summary>
        /// 4K QVGA QVGAW
        /// </summary>
        Cam4KQvga_Qvgaw = 26,
        /// <summary>
        /// 4K QVGA QVGA・QVGAW
        /// </summary>
        Cam4KQvga_QvgaQvgaw = 27,
        /// <summary>
        /// 4K VGA VGA
        /// </summary>
        Cam4KVga_Vga = 28,
        /// <summary>
        /// 4K VGA VGAW
        /// </summary>
        Cam4KVga_Vgaw = 29,
        /// <summary>
        /// 4K VGA SVGA
        /// </summary>
        Cam4KVga_Svga = 30,
        /// <summary>
        /// 4K VGA VGA・VGAW
        /// </summary>
        Cam4KVga_VgaVgaw = 31,
        /// <summary>
        /// 4K VGA VGA・SVGA
        /// </summary>
        Cam4KVga_VgaSvga = 32,
        /// <summary>
        /// 4K VGA VGAW・SVGA
        /// </summary>
        Cam4KVga_VgawSvga = 33,
        /// <summary>
        /// 4K VGA VGA・VGAW・SVGA
        /// </summary>
        Cam4KVga_VgaVgawSvga = 34,
        /// <summary>
        /// 4K 4VGA 4VGA
        /// </summary>
        Cam4K4Vga_4Vga = 35,
        /// <summary>
        /// 4K 4VGA 4VGAW
        /// </summary>
        Cam4K4Vga_4Vgaw = 36,
        /// <summary>
        /// 4K 4VGA 4VGA・4VGAW
        /// </summary>
        Cam4K4Vga_4Vga4Vgaw = 37,
        /// <summary>
        /// 2048 (H.264/H.265 Excellent)
        /// </summary>
        Cam4K_2048 = 38,
        /// <summary>
        /// 2048・QXGA (H.264/H.265 Excellent)
        /// </summary>
        Cam4K_2048_Qxga = 39,
        /// <summary>
        /// WQHD
        /// </summary>
        Wqhd = 40,
        /// <summary>
        /// WQHDW
        /// </summary>
        Wqhdw = 41,
        /// <summary>
        /// WQHD・WQHDW
        /// </summary>
        WqhdWqhdw = 42,
        /// <summary>
        /// 2816(H.264/H.265 good)
        /// </summary>
        Cam4K_2816 = 43,
        /// <summary>
        /// 2992(H.264/H.265 Excellent)
        /// </summary>
        Cam4K_2992 = 44,
        /// <summary>
        /// 3840(H.264/H.265 Excellent)
        /// </summary>
        Cam4K_3840 = 45,
        /// <summary>
        /// 4000(H.264/H.265 Excellent)
        /// </summary>
        Cam4K_4000 = 46,
        /// <summary>
        /// 2192(H.264/H.265 Excellent) : 5MP
        /// </summary>
        Cam5M_2192 = 47,
        /// <summary>
        /// 3072(H.264/H.265 Excellent) : WV-S2571 Like 5MP
        /// </summary>
        Cam5MFix_3072_5M = 48,
        /// <summary>
        /// 3072(H.264/H.265 Excellent) : WV-S2571 Like 7MP
        /// </summary>
        Cam5MFix_3072_7M = 49,
        /// <summary>
        /// 3072・2992(H.264/H.265 Excellent) : WV-S2571 7MP 5MP
        /// </summary>
        Cam5MFix_3072_7M5M = 50,
        /// <summary>
        /// 5MP WVS4541s
        /// </summary>
        Cam2688x1520 = 51,
        /// <summary>
        /// 7MP WVS4541s
        /// </summary>
        Cam3328x1872 = 52,
        /// <summary>
        /// 5M WVS4541i
        /// </summary>
        Cam2592x1944 = 55,
        /// <summary>
        /// 12MP WVS4541i
        /// </summary>
        Cam3520x3520 = 56,
        /// <summary>
        /// 3584x2688
        /// </summary>
        Cam3584x2688 = 57,
        /// <summary>
        /// フルHD(Fhdと同じ)
        /// </summary>
        FullHD = Fhd,
        /// <summary>
        /// 他の版の呼び名(同じ解像度)
        /// </summary>
        VGA = Vga,
        QVGA = Qvga,
        SVGA = Svga,
        FHD = Fhd,
        /// <summary>
        /// 他の版の解像度(マルチセンサーカメラのJPEG解像度の選択が使う)。その版の値はリポジトリに無いため、
        /// この版の値(0～57)と重ならない値を置く: 保存された値やケーパビリティ情報がこれらを選ぶことはない
        /// </summary>
        ImageCapture = 200,
        XGA = 201,
        SXGA = 202,
        SXVGA = 203,
        W_VGA = 204,
        UNIVGA = 205,
        VGA_4CIF = 206,
        EXVGA = 207,
        TVGA = 208,
        ASR_QVGA = 209,
        JPEG5M = 210,
        JPEG_1_4M_R4_3 = 211,
        JPEG_1_2M_R4_3 = 212,
        JPEG500K_R4_3 = 213,
        JPEG_1_1M_R16_9 = 214,
        JPEG2M = 215,
        JPEG_8M_R16_9 = 216,
        JPEG3M_R16_9 = 217,
        JPEG_4M_R16_9 = 218,
        JPEG_6M_R16_9 = 219,
    }

    /// <summary>
    /// アスペクト比列挙型
    /// </summary>
    public enum RatioType : byte
    {
        /// <summary>
        /// 4:3
        /// </summary>
        Type4_3 = 0,
        /// <summary>
        /// 16:9
        /// </summary>
        Type16_9 = 1,
        /// <summary>
        /// 1:1
        /// </summary>
        Type1_1 = 2,
        /// <summary>
        /// 9:16
        /// </summary>
        Type9_16 = 3,
        // 他の版の呼び名
        Ratio4_3 = Type4_3, Ratio16_9 = Type16_9, Ratio1_1 = Type1_1, Ratio9_16 = Type9_16,
        RATIO_HOR_4VER_3 = Type4_3, RATIO_HOR_16VER_9 = Type16_9, RATIO_SQUARE = Type1_1, RATIO_VER_9HOR_16 = Type9_16,
    }

    /// <summary>
    /// ストリーム列挙型
    /// </summary>
    public enum StreamType
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 自動
        /// </summary>
        Auto = 1,
        /// <summary>
        /// MPEG-4 H.264 ストリーム1
        /// </summary>
        Mpeg4_H264_1 = 2,
        /// <summary>
        /// MPEG-4 H.264 ストリーム2
        /// </summary>
        Mpeg4_H264_2 = 3,
        /// <summary>
        /// MPEG-4 H.264 ストリーム3
        /// </summary>
        Mpeg4_H264_3 = 4,
        /// <summary>
        /// MPEG-4 H.264 ストリーム4
        /// </summary>
        Mpeg4_H264_4 = 5,
        // 他の版の呼び名(ストリーム2～5)
        Stream2 = Mpeg4_H264_1,
        Stream3 = Mpeg4_H264_2,
        Stream4 = Mpeg4_H264_3,
        Stream5 = Mpeg4_H264_4,
        /// <summary>
        /// ストリーム1(1st)
        /// </summary>
        First = 6,
        /// <summary>
        /// ストリーム2(2nd)
        /// </summary>
        Second = 7,
        /// <summary>
        /// ストリーム3(3rd)
        /// </summary>
        Third = 8,
        /// <summary>
        /// ストリーム4(魚眼)
        /// </summary>
        FourthFisheye = 9,
        /// <summary>
        /// ストリーム4(半球ドーム)
        /// </summary>
        FourthHalfDome = 10,
        /// <summary>他の版の呼び名</summary>
        AutoStream = Auto,
        STREAM1 = Mpeg4_H264_1,
        MAIN_STREAM = Mpeg4_H264_1,
        STREAM2 = Mpeg4_H264_2,
        STREAM3 = Mpeg4_H264_3,
        STREAM4 = Mpeg4_H264_4,
        /// <summary>4ストリーム（クロッピングモードのカメラ設定が保存する値）</summary>
        Four = Mpeg4_H264_1,
        BundleStream = 11,
        BundleStream2 = 12,
        BundleBlackStream = 13,
        BundleBlackStream2 = 14,
        /// <summary>
        /// 他の版の呼び名(ストリーム1～4)
        /// </summary>
        MediaStream1 = Mpeg4_H264_1,
        MediaStream2 = Mpeg4_H264_2,
        MediaStream3 = Mpeg4_H264_3,
        MediaStream4 = Mpeg4_H264_4,
        // 配信方式（設定画面の StreamTypeItem の値 1～5。EQP_CTL_STREAM_MODE_1～5）
        H264_baseLine = Auto,
        JPEG = Mpeg4_H264_1,
        H265 = Mpeg4_H264_2,
        MPEG4 = Mpeg4_H264_3,
        H265SVC_T = Mpeg4_H264_4,
    }

    /// <summary>
    /// サマータイム表示設定列挙型
    /// </summary>
    public enum SummertimeType : byte
    {
        /// <summary>
        /// Out
        /// </summary>
        Out = 0,
        /// <summary>
        /// In
        /// </summary>
        In = 1,
        /// <summary>
        /// Auto
        /// </summary>
        Auto = 2,
    }

    /// <summary>
    /// タイムゾーン列挙型
    /// </summary>
    public enum TimeZoneType
    {
        /// <summary>
        /// なし
        /// </summary>
        Default = 0,
        /// <summary>
        /// ベネズエラ
        /// </summary>
        Venezuela = 1,
        /// <summary>
        /// サマータイム(装置の開始/終了日時に従う)
        /// </summary>
        SummerDaylightSavingTime = 2,
    }

    /// <summary>
    /// ネットワークのコピー結果
    /// </summary>
    public enum ViewerCopyResult
    {
        /// <summary>
        /// コピー未実行
        /// </summary>
        NoCopy = 0,
        /// <summary>
        /// コピー成功
        /// </summary>
        CopyOk = 1,
        /// <summary>
        /// コピー失敗
        /// </summary>
        CopyNG = 2,
        /// <summary>
        /// コピー成功(CopyOkと同じ)
        /// </summary>
        OK = CopyOk,
        /// <summary>
        /// コピー失敗(CopyNGと同じ)
        /// </summary>
        NG = CopyNG,
        /// <summary>
        /// コピーしない(ビューアーコピー対象外)
        /// </summary>
        SKIP = 3,
        /// <summary>
        /// ビューアなしでデータだけコピー
        /// </summary>
        BINARY_COPY_ONLY = 4,
        NO_ERROR = CopyOk,
        ERROR = CopyNG,
    }

    /// <summary>
    /// Result情報
    /// </summary>
    public enum StatusResultInfo
    {
        /// <summary>
        /// 無操作
        /// </summary>
        NoOperation = 0,
        /// <summary>
        /// 操作成功
        /// </summary>
        Ok = 1,
        /// <summary>
        /// 操作失敗
        /// </summary>
        NG = 2,
        /// <summary>
        /// 操作タイムアウト
        /// </summary>
        Timeout = 3,

        /// <summary>
        /// サーバ証明書エラー
        /// </summary>
        CertificateErr = 4,
        /// <summary>
        /// サーバ証明書エラー 有効期限
        /// </summary>
        CertificateErrExpiredDate = 5,

        /// <summary>
        /// サーバ証明書エラー 名称不一致
        /// </summary>
        CertificateErrNameMismatch = 6,

        /// <summary>
        /// HTTPS接続拒否
        /// </summary>
        HttpsConnectionRefused = 7,

        /// <summary>
        /// ステータス取得成功(Okと同じ)
        /// </summary>
        OK = Ok,
        /// <summary>
        /// ステータス解析成功(Okと同じ)
        /// </summary>
        STATUS_OK = Ok,
        /// <summary>
        /// ステータス解析失敗(NGと同じ)
        /// </summary>
        STATUS_NG = NG,
        /// <summary>
        /// 取得済み
        /// </summary>
        HAD_GOT = 8,
        /// <summary>
        /// 装置ビジー
        /// </summary>
        CATALOGUS_BUSY = 9,
        /// <summary>
        /// 装置バージョン不一致
        /// </summary>
        CATALOGUS_VERSION = 10,
        /// <summary>
        /// 接続クライアント数超過
        /// </summary>
        TOO_MANY_CLIENT = 11,
        /// <summary>
        /// エラー
        /// </summary>
        ERROR = 12,
        /// <summary>
        /// HTTPエラー
        /// </summary>
        HTTP_ERROR_NG = 13,
        /// <summary>
        /// HTTPエラー 接続タイムアウト
        /// </summary>
        HTTP_ERROR_TIMEOUT_CONNECTION = 14,
        /// <summary>
        /// HTTPエラー 接続拒否
        /// </summary>
        HTTP_ERROR_REJECT_CONNECTION = 15,
        /// <summary>
        /// HTTPエラー 接続切断
        /// </summary>
        HTTP_ERROR_CONNECTION_CLOSED = 16,
        /// <summary>
        /// HTTPエラー その他の接続切断
        /// </summary>
        HTTP_ERROR_OTHER_CONNECTION_CLOSED = 17
    }

    /// <summary>
    /// SSL列挙型
    /// </summary>
    public enum SslType
    {
        /// <summary>
        /// 無効
        /// </summary>
        Off = 0,
        /// <summary>
        /// 有効
        /// </summary>
        On = 1,
    }

    /// <summary>
    /// PCモニタ列挙型
    /// </summary>
    public enum PcMorEnableType
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 有効
        /// </summary>
        On = 1,
        /// <summary>
        /// 無効
        /// </summary>
        Off = 2,
    }

    /// <summary>
    /// インターネットモード列挙型
    /// </summary>
    public enum InternetModeType
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 有効
        /// </summary>
        On = 1,
        /// <summary>
        /// 無効
        /// </summary>
        Off = 2,
    }

    /// <summary>
    /// 微小物検知列挙型
    /// </summary>
    public enum ZentelixType
    {
        // 他の版の呼び名(有効)
        Enable = 1,
        Target = 1,
        ZentelixType_Radar = 1,
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 有効
        /// </summary>
        On = 1,
        /// <summary>
        /// 無効
        /// </summary>
        Off = 2,
        /// <summary>
        /// 通常(なしと同じ、他の版の呼び名)
        /// </summary>
        Normal = None,
    }

    /// <summary>
    /// 出力状態
    /// </summary>
    public enum OutStatus
    {
        /// <summary>
        /// オフ
        /// </summary>
        Off = 0,
        /// <summary>H.265カメラの版の呼び名(通信予定なし)</summary>
        None = Off,
        /// <summary>
        /// オン
        /// </summary>
        On = 1,
        /// <summary>
        /// その他
        /// </summary>
        Other = 2,
        /// <summary>
        /// ミュート(他の版の呼び名: オフ)
        /// </summary>
        Mute = Off,
        SenderOff = Off,
        SenderOn = On,
        NONE = Off,
        BUSY = On,
        LOCK = Other,
        // 他の版の呼び名(出力中)
        Receipt = On,
    }

    /// <summary>
    /// SDダウンロード情報構造体
    /// </summary>
    public struct SDDownloadInfo
    {
        /// <summary>
        /// スロット番
        /// </summary>
        public int sdslot;
        /// <summary>
        /// 指定方法
        /// </summary>
        public string type;
        /// <summary>
        /// 範囲指定開始日時
        /// </summary>
        public string sDate;
    }

    /// <summary>
    /// SD検索ステータス列挙型
    /// </summary>
    public enum SdSearchStatus
    {
        /// <summary>
        /// オフ
        /// </summary>
        Off,
        /// <summary>
        /// オン
        /// </summary>
        On,
        /// <summary>他の版の呼び名</summary>
        None = Off,
        NONE = Off,
        Normal = Off,
        SDSEARCH_STATUS_START = On,
        OverPlayTimePlaySelectArea,
        Disuse,
        Execution,
        MOVEMENT,
        RETURN,
        Sd,
        Search,
        SdMode,
        VmdMode,
        AdaptiveSearching,
        New,
        APPLOCK,
        /// <summary>SDメモリカードの録画のダウンロード</summary>
        DOWNLOAD,
        Disable = Off,
        Enable = On,
        /// <summary>007 の呼び名（ライブ・通常再生は Off、SD の検索再生は On）</summary>
        LIVE = Off,
        LiveIP = Off,
        LivePlay = Off,
        NON_SD_SEARCH = Off,
        none = Off,
        STOP = Off,
        Stop = Off,
        SEARCH_END = Off,
        Recording = Off,
        GetMonitorImage = Off,
        SD_SEARCH = On,
        SearchPlay = On,
        SdActive = On,
        SD_CARD_TIMELINE = On,
        /// <summary>POS検索画面の呼び名(選択なし)</summary>
        Nosel = Off,
    }

    /// <summary>
    /// Smart coding setting with three states. Unlike the other On/Off enums here, Off is 0 and On
    /// is 1, so the zero default of an unassigned field or a new array element reads as Off, not as
    /// unset. A value that has never been set only shows as None when it is assigned None
    /// explicitly.
    /// </summary>
    public enum SmartCodingType
    {
        /// <summary>
        /// Not set. It is -1 so that it stays outside the 0/1 pair used for Off and On; casting a 0
        /// or 1 status value to this type never produces None. Casting any other integer, such as
        /// 2, gives a value that matches no member, so check it with Enum.IsDefined before treating
        /// it as one of the three states.
        /// </summary>
        None = -1,
        /// <summary>
        /// スマートコーディングオフ
        /// </summary>
        Off = 0,
        /// <summary>
        /// スマートコーディングオン
        /// </summary>
        On = 1,
        OFF = Off,
        ON = On
    }

    /// <summary>
    /// プログレッシブ状態列挙型
    /// </summary>
    public enum SearchProcessProgressive
    {
        /// <summary>
        /// 未設定
        /// </summary>
        None,
        /// <summary>
        /// プログレッシブ対応取得
        /// </summary>
        True,
        /// <summary>
        /// プログレッシブ非対応取得
        /// </summary>
        False,
    }

    /// <summary>
    /// 検索処理ステータス列挙型
    /// </summary>
    [Flags()]
    public enum SearchProcessStatus
    {
        /// <summary>
        /// 101：接続待ち
        /// </summary>
        Waiting = 5,
        /// <summary>
        /// 102：検索中
        /// </summary>
        Searching = 9,
        /// <summary>
        /// 103：ログリスト作成中
        /// </summary>
        Listing = 17,
        /// <summary>
        /// 01：キャンセル中
        /// </summary>
        Canceling = 33,
        /// <summary>
        /// 00：検索成功
        /// </summary>
        Complete = 6,
        /// <summary>
        /// 02：検索中断
        /// </summary>
        Abort = 10,
        /// <summary>
        /// 03：検索キャンセル
        /// </summary>
        Canceled = 18,
        /// <summary>
        /// 100：検索件数超過
        /// </summary>
        Truncation = 34,
        /// <summary>
        /// 104：機能非対応
        /// </summary>
        NotProvideFunction = 66,
        /// <summary>
        /// 検索対象カメラなし(終了)
        /// </summary>
        NotFindCamera = 130,
        /// <summary>
        /// レコーダー未接続(終了)
        /// </summary>
        NotConnectRecorder = 258,
        /// <summary>
        /// 完了(Complete)
        /// </summary>
        Completed = Complete,
        /// <summary>
        /// 無効(Canceled)
        /// </summary>
        Invalid = Canceled,
        /// <summary>
        /// 上限(Truncation)
        /// </summary>
        OverLimit = Truncation,
        /// <summary>
        /// 応答なし(NotConnectRecorder)
        /// </summary>
        NoResponse = NotConnectRecorder,
        /// <summary>
        /// 失敗(Abort)
        /// </summary>
        Failed = Abort,
    }

    /// <summary>
    /// 前の状態・現在の状態・次の状態・飛ばす状態を引数に渡すための列挙型.
    /// </summary>
    public enum StateChangeType
    {
        /// <summary>
        /// 前の状態
        /// </summary>
        Previous,
        /// <summary>
        /// 現在の状態
        /// </summary>
        Current,
        /// <summary>
        /// 次の状態
        /// </summary>
        Next,
        /// <summary>
        /// 飛ばす状態
        /// </summary>
        Jump
    }

    /// <summary>
    /// システムエラー状態列挙型
    /// </summary>
    public enum SystemErrorStatus
    {
        /// <summary>
        /// 無操作
        /// </summary>
        NoOperation = 0,
        /// <summary>
        /// リモートフェールオーバーオフ
        /// </summary>
        FailOvedrOff = 1,
        /// <summary>
        /// リモートフェールオーバースタンバイ
        /// </summary>
        FailOverStandby = 2,
        /// <summary>
        /// リモートフェールオーバーアクティブ
        /// </summary>
        FailOverActive = 3,
        /// <summary>
        /// 障害(フェールオーバー停止、異常)
        /// </summary>
        Failure = 4,
        Normal = FailOvedrOff,
        Warning = FailOverStandby,
        Information = FailOverActive,
    }

    /// <summary>
    /// 文字列重畳実行Enum
    /// </summary>
    public enum TextRet
    {
        /// <summary>
        /// 文字列設定OK
        /// </summary>
        Ok = 0,
        /// <summary>
        /// 動作モードNG
        /// </summary>
        PlayModeNG = 1,
        /// <summary>
        /// その他エラー
        /// </summary>
        OtherError = 2,
        ExErrText = -100,
    }

    /// <summary>
    /// ログ取得結果の検証コード
    /// </summary>
    public enum LogListRetValidate
    {
        /// <summary>
        /// 送信したレコーダの返値は有効
        /// </summary>
        RecorderRetOk = 0,
        /// <summary>
        /// 取得ログ件数が0件
        /// </summary>
        RecorderWithNoData = 1,
        /// <summary>
        /// レコーダに送信したリクエスト情報にUIDが設定されていない
        /// </summary>
        RecorderUIdError = -1,
        /// <summary>
        /// レコーダより返された返値が無効
        /// </summary>
        InvalidData = -2,
        /// <summary>
        /// cgiでのログ情報取得時に失敗した
        /// </summary>
        CgiFailed = -1001
    }

    /// <summary>
    /// 顔情報待ち状態
    /// </summary>
    public enum SearchEventExistence
    {
        /// <summary>
        /// 顔情報有り
        /// </summary>
        On = 0,
        /// <summary>
        /// 顔情報無し
        /// </summary>
        Off,
        /// <summary>
        /// 顔情報待ち解除or発生なし
        /// </summary>
        Nop,
        /// <summary>
        /// 検索対象(有りのものを検索)
        /// </summary>
        Target,
        /// <summary>
        /// 無しのものを検索
        /// </summary>
        No,
        /// <summary>
        /// 検索条件にしない
        /// </summary>
        Exclusion,
        /// <summary>メインストリーム(ストリーム1：Noと同じ)</summary>
        MainStream = No,
        /// <summary>サブストリーム(ストリーム2：Targetと同じ)</summary>
        SubStream = Target,
    }
}
