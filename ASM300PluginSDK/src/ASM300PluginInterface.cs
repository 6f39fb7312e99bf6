/*
 * Defines the WCF contract the viewer exposes to plugins, naming IASM300PluginCallbackService as
 * its callback contract so the viewer can call back into the plugin over the same duplex channel.
 * A plugin calls Init with a name, then queries the viewer for cameras, commands, options, users,
 * viewable maps and camera licenses. It can also request live view or playback, fetch camera
 * images, and have the viewer show message boxes or alarm popups. Apart from the one-way
 * RunSubPlugin, every operation blocks until the viewer replies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;

#nullable enable
namespace ASM300PluginSDK
{    
    #region PluginInterface

    public delegate void NotifyMsg(string msg);

    // プラグインの呼び出しサービス(viewer側)
    [ServiceContract(CallbackContract = typeof(IASM300PluginCallbackService))]
    public interface IASM300PluginService
    {
        // 初期化
        [OperationContract]
        bool Init(string name);

        // viewerの文字列情報送信
        [OperationContract]
        string ProcessData(string msg);

        // カメラ一覧の取得
        [OperationContract]
        AvailableCamera GetAvailableCameras();

        // 利用可能なコマンドの取得
        [OperationContract]
        Collection<string> GetAvailableCommands();

        // 登録されているオプションの取得
        [OperationContract]
        Collection<int> GetAvailableOptions();

        // 設定通知
        [OperationContract]
        int NotifySetting();

        // ベースとなる画面拡大率の取得
        [OperationContract]
        double GetDisplayMagnification();

        // 外部Live表示要求
        [OperationContract]
        int Live(int cameraId, int monitor);

        // 外部再生要求
        [OperationContract]
        int Play(int cameraId, DateTime playTime);

        // カメラ映像の取得
        [OperationContract]
        bool GetImage(int cameraId, out byte[] imageBytes);

        // MessageBoxの表示
        [OperationContract]
        MessageBoxResult MessageBox(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult);

        // サブプラグインの起動
        [OperationContract(IsOneWay = true)]
        void RunSubPlugin(string pluginName);

        // ユーザー一覧を取得する
        [OperationContract]
        Collection<UserDataModel> GetUserList();

        // ユーザー毎の閲覧可能マップ一覧を取得する
        [OperationContract]
        Collection<int> GetAvailableMapList(string userId);

        // アラームポップアップの表示
        [OperationContract]
        bool PopupAlarm(AlarmDataModel alarmData);

        /// <summary>
        /// Takes several camera IDs in one call and returns, through the out dictionary keyed by
        /// camera ID, a collection of license strings per camera, with the bool reporting the
        /// call's outcome.
        /// </summary>
        [OperationContract]
        bool GetCameraLicense(Collection<int> cameraId, out Dictionary<int, Collection<string>> license);
    }
    #endregion
}
