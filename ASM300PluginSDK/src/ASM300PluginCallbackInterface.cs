using MahApps.Metro.IconPacks;
using System.Runtime.Remoting.Contexts;
using System.ServiceModel;

#nullable enable
namespace ASM300PluginSDK
{
    /// <summary>
    /// プラグイン又はオプション<=>viewerサービスインターフェース定義ここから
    /// </summary>

    #region OptionCallbackInterface
    // 外部CGI通知
    public delegate int NotifyClientMsgExternalCGI(string msg, out string err);

    // 画面表示ON通知
    public delegate void NotifyClientMsgDisplay();

    // 設定(OptionSetting)の変更通知
    public delegate void NotifyClientMsgSettingChange();

    // 画面拡大率の変更通知
    public delegate void NotifyClientMsgScalingChange(double scale);

    // プロセス終了通知
    public delegate void NotifyClientMsgTerminateProcess();

    // Terminatingのinterface
    public delegate bool NotifyClientMsgTerminating();

    /// <summary>
    /// Callback contract of IASM300PluginService. The three notifications marked IsOneWay return
    /// nothing and do not block the viewer, while NotifyClientExternalCGI, TerminateProcess and
    /// Terminating are request-reply, so the viewer waits until the plugin side answers.
    /// </summary>
    public interface IASM300PluginCallbackService
    {
        /// <summary>
        /// 機種依存情報の受け渡しのためのインターフェース仕様
        /// ・本文字列はOption起動のコマンドパラメタとして渡される
        /// ・受け取る場合の要素別の意味はクライアント側で配置
        /// ・送る場合はINI_SYNC_0xyyにキー(コマンド名)指定で使用
        /// </summary>
        /// <param name="msg"></param>
        [OperationContract]
        int NotifyClientExternalCGI(string msg, out string err);

        /// <summary>
        /// Display ONのIndirect指示 : fChbDispOn==TRUEの場合に処理されます
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyClientDisplay();

        /// <summary>
        /// $UI_SETTING$の変更通知
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyClientSettingChange();

        /// <summary>
        /// VIEWER Scalingの変更時の通知
        /// scale = 1.0 - 2.0
        /// </summary>
        /// <param name="scale"></param>
        [OperationContract(IsOneWay = true)]
        void NotifyClientScalingChange(double scale);

        /// <summary>
        /// 無通信タイマー監視用にviewerのSubmit関数にOption側から送る
        /// viewerが終了する時、OptionのWCFを切断して
        /// サプライングの破棄を行う
        /// End of VIEWER.
        /// </summary>
        [OperationContract]
        void TerminateProcess();

        /// <summary>
        /// Viewerから切断要求を受信して
        /// 自身を終了させる
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool Terminating();
    }
    #endregion
}
