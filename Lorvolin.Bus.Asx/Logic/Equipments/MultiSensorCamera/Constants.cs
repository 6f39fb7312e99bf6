namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum QuadStitchType
    {
        Normal = 0,                                     // 通常
        QuadStitch = 1,                                 // クワッド合成
        Off = 2,                                        // 合成なし(4ストリーム)
    }

    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum AudioCodecType
    {
        None = 0, // NONE
        G726 = 1,
        G711 = 2,
        AAC = 3
    }

    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum MultiAutoSetting : int
    {
        Off = 0,
        On = 1,
        /// <summary>
        /// On_image, Off_image and None take the implicit values 2, 3 and 4 from their order, so
        /// inserting a member renumbers them.
        /// </summary>
        On_image,
        Off_image,
        None
    }

    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum RatioType : int
    {
        four_three = 0,
        sixteen_nine = 1,
    }

    /// <summary>
    /// プロパティ(LogOnResult)に利用できる値を提供します。
    /// </summary>
    public enum LogOnResult : int
    {
        /// <summary>
        /// These numeric values are fixed explicitly, so members must not be renumbered when adding
        /// new ones.
        /// </summary>
        NoOperation = 0, 	// 未操作
        Ok = 1, 	// 成功
        UserAttestationError = 2, 	// ユーザ認証エラー	
        PortCompositeError = 3, 	// ポート重複エラー
        UserExcess = 4,	// ユーザ数超過	
        Timeout = 5, 	// タイムアウト経過
        ResolutionError = 6, 	// ストリーム解像度エラー
        StreamTypeMismatchError = 7, 	// ストリーム種別不一致エラー
        StreamTypeOffError = 8, 	// ストリーム種別OFFエラー
        ActivexVideoLossError = 9, 	// ActiveX側ビデオロスエラー
        G711Error = 10, 	// G.711設定エラー
        MulticastAutoStartAuthenticationError = 11, 	// マルチキャスト自動開始認証エラー
        ActivexRtspError = 12, 	// ActiveX側RTSPメッセージエラー
        InternetModeSetAuthenticationError = 13, 	// Internetモード設定認証エラー
        ResolutionChange = 14, 		// 解像度変更通知
        ResolutionChangeReduceDrawing = 15, 	// 解像度変更(描画負荷低減)通知
        ResolutionOver = 16, 		// 解像度オーバーエラー
        ResolutionErrorOfH265 = 17, 	// H.265ストリーム解像度エラー
        NG = 18, 	// NG
        AuthenticationErr = 19, 		// 認証エラー
        ActiveXStateMissmatchError = 20, 		// 撮像装置の状態とActiveXの状態が不一致
        CertificateErr = 21, 		// クライアント証明書エラー
        CertificateErrExpiredDate = 22, 		// 証明書有効期限エラー
        CertificateErrNameMismatch = 23, 		// 証明書名⇔接続先IPアドレス不一致
        HttpsConnectionRefused = 24, 			// HTTPS通信拒否
        FourStreamModeError = 25, 			// ４画面モードエラー
    }


    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum ImageCapture
    {
        /// <summary>
        /// The members have no explicit values, so None is 0 and Mode6m is 7; reordering changes
        /// every stored or compared number.
        /// </summary>
        None,			//設定なし
        Mode13,			//1.3M (4:3)
        Mode3,			//3M (1:1)
        Mode2,			//2M (16:9)
        Mode2M_R16_9,	//2M (R16:9）
        Mode8m_15,		//8M (1:1)
        Mode4m,			//4M (16:9)
        Mode6m			//6M (R16:9）
    }

    /// <summary>
    /// 定数（列挙体）を提供します。
    /// </summary>
    public enum Delivery
    {
        /// <summary>
        /// Multicast is 0 by position and is the default value of an unassigned Delivery.
        /// </summary>
        Multicast,	//実装マルチキャスト
        AutoUnicast,	//実装ユニキャスト（自動変更）
        ManualUnicast,	//実装ユニキャスト（手動変更）
        DualJpeg	//実装マルチキャスト（Dual-JPEG）
    }

    /// <summary>
    /// RTSPの設定値
    /// </summary>
    public enum RtspMode
    {
        /// <summary>
        /// Off is 0 and is the default of an unassigned RtspMode.
        /// </summary>
        Off,
        On
    }

}
