/*
 * Connects an application's logon lifecycle to the EquipmentManager singleton. Initialize touches
 * the singleton so its equipment definitions are loaded. AfterLogOn rebuilds the equipment key
 * list from the equipment and camera lists returned by ASDBRemoteObjectWrapper, then calls Load.
 * It then reads the performance settings and hands the reception frame rate to every loaded
 * equipment. AfterLogOff and Uninitialize both clear the key list and call Load again. The
 * instance methods catch and log their own exceptions, but LoadEquipmentKeys, being public and
 * static, lets exceptions pass to its caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ASM300 Logic Main部
    /// </summary>
    /// <remarks>
    /// 操作クライアント・ライブモニタ・警報受信が作成し、機器定義(カタログ情報メタファイル)、
    /// ASDBリモートオブジェクトから取得した機器・カメラ情報、機器(EquipmentManager)を結び付ける。
    /// 例外はここでキャッチしてログに出力する(呼び出し元ではキャッチしない)。
    /// </remarks>
    public class AsLogicMain
    {
        /// <summary>
        /// アプリケーション種別(映像エリアのモニタ種別にも使用する)
        /// </summary>
        public enum AppType
        {
            /// <summary>不明</summary>
            Unknown,
            /// <summary>なし</summary>
            NONE,
            /// <summary>操作クライアント</summary>
            Operation,
            /// <summary>警報受信</summary>
            AlarmRcv,
            /// <summary>ライブ</summary>
            Live,
            /// <summary>操作モード1</summary>
            OperationMode1,
            /// <summary>操作モード2</summary>
            OperationMode2,
            /// <summary>操作モード3</summary>
            OperationMode3,
            /// <summary>ライブモニタ</summary>
            LiveMonitor,
            /// <summary>再生モニタ</summary>
            PlayBackMonitor,
            /// <summary>マスタモニタ</summary>
            MasterMonitor,
            /// <summary>ライブIP(モニタ番号0)</summary>
            LiveIP,
            /// <summary>ライブIP(モニタ番号1)</summary>
            LiveIP2,
            /// <summary>ライブIP(モニタ番号2)</summary>
            LiveIP3,
            /// <summary>ライブIP(モニタ番号3)</summary>
            LiveIP4,
            /// <summary>APIアシスタント</summary>
            API_ASSISTANT,
            /// <summary>局監視</summary>
            STATIONS_MONITORING,
            /// <summary>通常モード</summary>
            MODE_NORMAL,
            /// <summary>ASM</summary>
            Asm,
            /// <summary>SX4U</summary>
            Sx4u,
            /// <summary>ASR500制御</summary>
            ASR500_CONTROL,
            /// <summary>ASR510別ウィンドウ接続</summary>
            ASR510_CONNECT_OTHERWINDOW,
            /// <summary>ASR530ライブ0</summary>
            ASR530_LIVE_0,
            /// <summary>ASR530ライブ1</summary>
            ASR530_LIVE_1,
            /// <summary>ASR530ライブ2</summary>
            ASR530_LIVE_2,
            /// <summary>ASR530ライブ3</summary>
            ASR530_LIVE_3,
            /// <summary>他の版の呼び名</summary>
            MainAp,
            Dynamic,
            Main,
            AsReplay,
            AsOperator,
            Sub,
            LiveMonitor1,
            LiveMonitor2,
            LiveMonitor3,
            LiveMonitor4,
        }

        /// <summary>
        /// アプリケーション種別
        /// </summary>
        private readonly AppType _appType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appType">アプリケーション種別</param>
        public AsLogicMain(AppType appType)
        {
            _appType = appType;
        }

        /// <summary>
        /// 初期化(カタログ情報メタファイル(機種定義)の読み込み)
        /// </summary>
        public void Initialize()
        {
            // The application type is added to every trace line, so log entries from different
            // client processes can be told apart.
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "AsLogicMain.Initialize() " + _appType);
            // An exception from the first access to the singleton is logged and not rethrown, so
            // the caller continues as if initialization succeeded.
            try
            {
                // 初回のインスタンス取得で機種定義ファイルを読み込む
                EquipmentManager manager = EquipmentManager.Instance;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "AsLogicMain.Initialize() ex=" + ex);
            }
        }

        /// <summary>
        /// ログオン後の処理(ASDBから機器・カメラ情報と性能設定を取得し、機器を作成してログオン後の初期化を行う)
        /// </summary>
        public void AfterLogOn()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "AsLogicMain.AfterLogOn() " + _appType);
            try
            {
                // Keys are rebuilt before Load so that Load works from this logon's equipment and
                // camera lists rather than stale ones.
                LoadEquipmentKeys();
                EquipmentManager.Instance.Load();

                // The model is created here because it is passed by ref. The result code of
                // GetPerformanceInfo is not checked, so equipment receives whatever
                // ReceptionFrameRate the model holds after the call.
                PerformanceSettingModel performance = new PerformanceSettingModel();
                ASDBRemoteObjectWrapper.GetPerformanceInfo(ref performance);
                // Every loaded equipment gets the same frame rate value.
                foreach (KeyValuePair<int, IEquipment> kv in EquipmentManager.Instance.Equipments)
                {
                    kv.Value.AfterLogOn(performance.ReceptionFrameRate);
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "AsLogicMain.AfterLogOn() ex=" + ex);
            }
        }

        /// <summary>
        /// ログオフ後の処理(機器を解放する)
        /// </summary>
        public void AfterLogOff()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "AsLogicMain.AfterLogOff() " + _appType);
            // Logoff and shutdown go through the same release path, so their effect on
            // EquipmentManager is identical.
            ReleaseEquipments();
        }

        /// <summary>
        /// 終了処理(機器を解放する)
        /// </summary>
        public void Uninitialize()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "AsLogicMain.Uninitialize() " + _appType);
            ReleaseEquipments();
        }

        /// <summary>
        /// ASDBの機器・カメラ情報から機器のキー情報を作り直す
        /// </summary>
        public static void LoadEquipmentKeys()
        {
            // The list is cleared first, so an early return below leaves EquipmentManager with no
            // keys at all rather than the previous session's keys.
            EquipmentManager.ClearEquipmentKeyList();

            Collection<EquipmentModel> equipments = new Collection<EquipmentModel>();
            // A nonzero result code or a null list both count as failure.
            if (ASDBRemoteObjectWrapper.GetEquipmentList(ref equipments) != 0 || equipments == null)
            {
                return;
            }
            foreach (EquipmentModel equipment in equipments)
            {
                // The ten daylight-saving slots are packed by index, so summerOn[i] and
                // summerOff[i] form the i-th start and end pair passed to TimeInfo.
                DateTime?[] summerOn = new DateTime?[10] { equipment.SummerOnDateTime1, equipment.SummerOnDateTime2, equipment.SummerOnDateTime3, equipment.SummerOnDateTime4, equipment.SummerOnDateTime5, equipment.SummerOnDateTime6, equipment.SummerOnDateTime7, equipment.SummerOnDateTime8, equipment.SummerOnDateTime9, equipment.SummerOnDateTime10 };
                DateTime?[] summerOff = new DateTime?[10] { equipment.SummerOffDateTime1, equipment.SummerOffDateTime2, equipment.SummerOffDateTime3, equipment.SummerOffDateTime4, equipment.SummerOffDateTime5, equipment.SummerOffDateTime6, equipment.SummerOffDateTime7, equipment.SummerOffDateTime8, equipment.SummerOffDateTime9, equipment.SummerOffDateTime10 };
                // Convert.ToByte throws if TimeZoneType does not fit in 0–255, and that exception
                // leaves this method uncaught.
                TimeInfo timeInfo = new TimeInfo(equipment.TimeZone, Convert.ToByte(equipment.TimeZoneType), summerOn, summerOff, equipment.TimeZoneArea);

                Collection<CameraKey> cameraKeys = new Collection<CameraKey>();
                Collection<CameraModel> cameras = new Collection<CameraModel>();
                // If the camera query fails, the equipment is still registered, only with an empty
                // camera key collection.
                if (ASDBRemoteObjectWrapper.GetCameraList(equipment.EquipmentId, ref cameras) == 0 && cameras != null)
                {
                    foreach (CameraModel camera in cameras)
                    {
                        // 多画面モードではエンコーダチャンネル1のカメラのみ登録する
                        if (equipment.FourStreamMode == 0 || equipment.FourStreamMode == 1 || camera.EncChannelId == 1)
                        {
                            // The third argument is true only when GetTarget equals 2.
                            // Convert.ToInt16 throws if ChannelId is outside the Int16 range.
                            cameraKeys.Add(new CameraKey(camera.CameraId, Convert.ToInt16(camera.ChannelId), camera.GetTarget == 2, camera.TimeZone));
                        }
                    }
                }
                // Exactly one key is added per equipment, whatever the number of cameras.
                EquipmentManager.AddEquipmentKey(new EquipmentKey(equipment.EquipmentId, equipment.CatalogName, equipment.VersionNo, timeInfo, cameraKeys));
            }
        }

        /// <summary>
        /// 機器のキー情報と機器を解放する
        /// </summary>
        private void ReleaseEquipments()
        {
            try
            {
                // The keys are cleared before Load, so Load runs with an empty key list.
                EquipmentManager.ClearEquipmentKeyList();
                EquipmentManager.Instance.Load();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "AsLogicMain.ReleaseEquipments() ex=" + ex);
            }
        }
    }
}
