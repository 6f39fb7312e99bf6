using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;

namespace Lorvolin.Bus.Asx.Logic.SMRemoteObject
{
    /// <summary>
    /// メンテナンスのリモート処理クラスです。
    /// </summary>
    public class SMRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// インスタンスの有効期限無しでメソッドを呼ぶ
        /// </summary>
        /// <returns>初期化されたインスタンス</returns>
        public override Object InitializeLifetimeService()
        {
            // Only a lease still in its Initial state accepts a new lease time, so the state check
            // comes before the assignment.
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                // A zero initial lease time means the lease never expires, so this object is not
                // collected between calls from the maintenance tool.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            // The lease returned here is the one remoting applies to this instance.
            return lease;
        }

        #region データベースファイル保存デリゲート
        /// <summary>
        /// データベースデータ保存デリゲート
        /// </summary>
        /// <param name="saveFilePath">保存フォルダパス</param>
        /// <returns>戻り値</returns>
        public delegate int SaveDBDataHandler(string saveFilePath);
        /// <summary>
        /// データベースデータ保存リモート用イベント変数
        /// </summary>
        public event SaveDBDataHandler SaveDBDataRemote = null;
        #endregion
        /// <summary>
        /// データベースデータ保存
        /// </summary>
        /// <param name="saveFilePath">保存フォルダパス</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SaveDBData(string saveFilePath)
        {
            // Each method below raises its event directly. With no subscriber the event is null
            // and the call throws NullReferenceException. With several subscribers, only the last
            // handler's return value comes back.
            return SaveDBDataRemote(saveFilePath);
        }



        #region レジストリファイル保存デリゲート
        /// <summary>
        /// レジストリ保存デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int SaveDBRegistryDataHandler();
        /// <summary>
        /// レジストリデータ保存リモート用イベント変数
        /// </summary>
        public event SaveDBRegistryDataHandler SaveDBRegistryDataRemote = null;
        #endregion
        /// <summary>
        /// レジストリ保存
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SaveDBRegistryData()
        {
            // No subscriber means a NullReferenceException here. The result is the last handler's
            // 0 or error code.
            return SaveDBRegistryDataRemote();
        }



        #region データベースファイル保存中断デリゲート
        /// <summary>
        /// データベース保存中断デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int SaveDBDataCancelHandler();
        /// <summary>
        /// データベース保存中断リモート用イベント変数
        /// </summary>
        public event SaveDBDataCancelHandler SaveDBDataCancelRemote = null;
        #endregion
        /// <summary>
        /// データベース保存中断
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SaveDBDataCancel()
        {
            // Cancel is a separate call so a second remote request can reach the subscriber while
            // a save is still running.
            return SaveDBDataCancelRemote();
        }

        #region データベースファイル読み込みデリゲート
        /// <summary>
        /// データベースデータ読込デリゲート
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>戻り値</returns>
        public delegate int LoadDBDataHandler(string loadFilePath, string ExeDistinction);
        /// <summary>
        /// データベースデータ読込リモート用イベント変数
        /// </summary>
        public event LoadDBDataHandler LoadDBDataRemote = null;
        #endregion
        /// <summary>
        /// データベースデータ読込
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int LoadDBData(string loadFilePath, string ExeDistinction)
        {
            // ExeDistinction is passed through as a string ("0" or "1") and is not checked here.
            // The subscriber decides how other values are handled.
            return LoadDBDataRemote(loadFilePath, ExeDistinction);
        }

        #region データベース同期データファイル読み込みデリゲート
        /// <summary>
        /// データベース同期データ読込デリゲート
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>戻り値</returns>
        public delegate int SyncDBDataHandler(string loadFilePath, string ExeDistinction);
        /// <summary>
        /// データベース同期データ処理リモート用イベント変数
        /// </summary>
        public event SyncDBDataHandler SyncDBDataRemote = null;
        #endregion
        /// <summary>
        /// データベース同期データ処理
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SyncDBData(string loadFilePath, string ExeDistinction)
        {
            // ExeDistinction is forwarded unchecked, the same as in LoadDBData.
            return SyncDBDataRemote(loadFilePath, ExeDistinction);
        }

        #region データベース同期データ処理中断デリゲート
        /// <summary>
        /// データベース同期データ処理中断デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int SyncDBDataCancelHandler();
        /// <summary>
        /// データベース同期データ処理中断リモート用イベント変数
        /// </summary>
        public event SyncDBDataCancelHandler SyncDBDataCancelRemote = null;
        #endregion
        /// <summary>
        /// データベース同期データ処理中断
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SyncDBDataCancel()
        {
            // This throws if no handler is attached, the same as the other forwarding methods.
            return SyncDBDataCancelRemote();
        }

        #region 同期データベース最終更新日時取得デリゲート
        /// <summary>
        /// 同期データベース最終更新日時取得デリゲート
        /// </summary>
        /// <param name="loadFilePath">保存先フォルダパス</param>
        /// <param name="syncDBDt">データベース同期データの更新日時</param>
        /// <returns>戻り値</returns>
        public delegate int GetSyncDBDtHandler(string loadFilePath, ref string syncDBDt);
        /// <summary>
        /// 同期データベース最終更新日時取得リモート用イベント変数
        /// </summary>
        public event GetSyncDBDtHandler GetSyncDBDtRemote = null;
        #endregion
        /// <summary>
        /// 同期データベース最終更新日時取得
        /// </summary>
        /// <param name="loadFilePath">保存先フォルダパス</param>
        /// <param name="syncDBDt">データベース同期データの更新日時</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int GetSyncDBDt(string loadFilePath, ref string syncDBDt)
        {
            // Over remoting, whatever the handler assigns to the ref argument is copied back to
            // the remote caller once the call returns.
            return GetSyncDBDtRemote(loadFilePath, ref syncDBDt);
        }


        #region 同期データベース最終更新日時報告デリゲート
        /// <summary>
        /// 同期データベース最終更新日時報告デリゲート
        /// </summary>
        /// <param name="syncDBDt">データベース同期データの更新日時</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int SetSyncDBDtHandler(string syncDBDt);
        /// <summary>
        /// 同期データベース最終更新日時報告リモート用イベント変数
        /// </summary>
        public event SetSyncDBDtHandler SetSyncDBDtRemote = null;
        #endregion
        /// <summary>
        /// 同期データベース最終更新日時報告
        /// </summary>
        /// <param name="syncDBDt">データベース同期データの更新日時</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SetSyncDBDt(string syncDBDt)
        {
            // The date string is forwarded as given. Its format is left to the subscriber.
            return SetSyncDBDtRemote(syncDBDt);
        }


        #region データベースファイル初期化（空DBコピー）デリゲート
        /// <summary>
        /// データベースファイル初期化デリゲート
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>戻り値</returns>
        public delegate int InitializeDBDataHandler(string loadFilePath, string ExeDistinction);
        /// <summary>
        /// データベースファイル初期化リモート用イベント変数
        /// </summary>
        public event InitializeDBDataHandler InitializeDBDataRemote = null;
        #endregion
        /// <summary>
        /// データベースファイル初期化（空DBコピー）
        /// </summary>
        /// <param name="loadFilePath">保存フォルダパス</param>
        /// <param name="ExeDistinction">実行区分　"0":新規　"1":増分</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int InitializeDBData(string loadFilePath, string ExeDistinction)
        {
            // ExeDistinction is forwarded unchecked, the same as in LoadDBData.
            return InitializeDBDataRemote(loadFilePath, ExeDistinction);
        }



        #region データベースファイル初期化（空DBコピー）デリゲート　ASX LITE
        /// <summary>
        /// データベースファイル初期化(ASX LITE用)デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int InitDBDataForLiteHandler();
        /// <summary>
        /// データベースファイル初期化(ASX LITE用)リモート用イベント変数
        /// </summary>
        public event InitDBDataForLiteHandler InitDBDataForLiteRemote = null;
        #endregion
        /// <summary>
        /// データベースファイル初期化（空DBコピー）(ASX LITE用)
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int InitDBDataForLite()
        {
            // This is null-invoked when nothing has subscribed, so it throws.
            return InitDBDataForLiteRemote();
        }

        #region データベースファイル初期化（空DBコピー）デリゲート　HDD情報
        /// <summary>
        /// データベースファイル初期化(HDD情報用)デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int InitDBDataForHDDInfoHandler();
        /// <summary>
        /// データベースファイル初期化(HDD情報用)リモート用変数
        /// </summary>
        public InitDBDataForHDDInfoHandler InitDBDataForHDDInfoRemote = null;
        #endregion
        /// <summary>
        /// データベースファイル初期化（空DBコピー）(HDD情報用)
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int InitDBDataForHDDInfo()
        {
            // InitDBDataForHDDInfoRemote is a plain public field, not an event. Assigning to it
            // replaces any earlier handler, and a caller outside the class can also invoke it
            // directly.
            return InitDBDataForHDDInfoRemote();
        }


        #region TLサーバDBファイル保存デリゲート
        /// <summary>
        /// TLサーバ部DBデータ保存デリゲート
        /// </summary>
        /// <param name="saveFilePath">ファイル保存先パス</param>
        /// <returns>戻り値</returns>
        public delegate int SaveTLDBDataHandler(string saveFilePath);
        /// <summary>
        /// TLサーバ部DBデータ保存リモート用イベント変数
        /// </summary>
        public event SaveTLDBDataHandler SaveTLDBDataRemote = null;
        #endregion
        /// <summary>
        /// TLサーバDBファイル保存
        /// </summary>
        /// <param name="saveFilePath">ファイル保存先パス</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int SaveTLDBData(string saveFilePath)
        {
            // This throws if no handler is attached.
            return SaveTLDBDataRemote(saveFilePath);
        }


        #region TLサーバDBファイル読込デリゲート
        /// <summary>
        /// TLサーバ部DBデータ読込デリゲート
        /// </summary>
        /// <param name="loadFilePath">ファイル読込先パス</param>
        /// <returns>戻り値</returns>
        public delegate int LoadTLDBDataHandler(string loadFilePath);
        /// <summary>
        /// TLサーバ部DBデータ読込リモート用イベント変数
        /// </summary>
        public event LoadTLDBDataHandler LoadTLDBDataRemote = null;
        #endregion
        /// <summary>
        /// TLサーバDBファイル読込
        /// </summary>
        /// <param name="loadFilePath">ファイル読込先パス</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int LoadTLDBData(string loadFilePath)
        {
            // This throws if no handler is attached.
            return LoadTLDBDataRemote(loadFilePath);
        }

        #region HDD情報ファイル読込デリゲート
        /// <summary>
        /// HDD情報ファイル読込デリゲート
        /// </summary>
        /// <param name="loadFilePath">ファイル読込先パス</param>
        /// <returns>戻り値</returns>
        public delegate int LoadHDDInfoDBDataHandler(string loadFilePath);
        /// <summary>
        /// HDD情報ファイル読込リモート用変数
        /// </summary>
        public LoadHDDInfoDBDataHandler LoadHDDInfoDBDataRemote = null;
        #endregion
        /// <summary>
        /// HDD情報ファイル読込
        /// </summary>
        /// <param name="loadFilePath">ファイル読込先パス</param>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int LoadHDDInfoDBData(string loadFilePath)
        {
            // LoadHDDInfoDBDataRemote is a plain field, so the most recent assignment alone
            // decides which handler runs.
            return LoadHDDInfoDBDataRemote(loadFilePath);
        }


        #region 進捗状況取得デリゲート
        /// <summary>
        /// 進捗状況取得デリゲート
        /// </summary>
        /// <param name="startTime">開始時間</param>
        /// <param name="percent">進捗率</param>
        /// <param name="result">処理結果</param>
        /// <param name="errDataList">エラーデータリスト</param>
        /// <param name="isFishEyeDisplayMethodMessage">魚眼画像を表示する方式のメッセージか？（ホームポジションの確認を表示する方式：false）</param>
        /// <returns>戻り値</returns>
        public delegate DateTime InquiryStatusChangeRequestHandler(DateTime startTime, ref int percent, ref int result, ref List<string> errDataList, ref bool isFishEyeDisplayMethodMessage);
        /// <summary>
        /// 進捗状況取得デリゲートリモート用イベント変数
        /// </summary>
        public event InquiryStatusChangeRequestHandler InquiryStatusChangeRequestRemote = null;
        #endregion
        /// <summary>
        /// 進捗状況取得
        /// </summary>
        /// <param name="startTime">開始時間</param>
        /// <param name="percent">進捗率</param>
        /// <param name="result">処理結果</param>
        /// <param name="errDataList">エラーデータリスト</param>
        /// <param name="isFishEyeDisplayMethodMessage">魚眼画像を表示する方式のメッセージか？（ホームポジションの確認を表示する方式：false）</param>
        /// <returns>戻り値</returns>
        public DateTime InquiryStatusChangeRequest(DateTime startTime, ref int percent, ref int result, ref List<string> errDataList, ref bool isFishEyeDisplayMethodMessage)
        {
            // All four ref arguments are copied back to the caller after the handler returns,
            // including the replaced list reference in errDataList. The returned DateTime comes
            // from the handler.
            return InquiryStatusChangeRequestRemote(startTime, ref percent, ref result, ref errDataList, ref isFishEyeDisplayMethodMessage);
        }


        #region TLサーバ(OCX)サービス開始デリゲート
        /// <summary>
        /// TLサーバ(OCX)サービス開始デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StartTimeLineServerServiceHandler();
        /// <summary>
        /// TLサーバ(OCX)サービス開始リモート用イベント変数
        /// </summary>
        public event StartTimeLineServerServiceHandler StartTimeLineServerServiceRemote = null;
        #endregion
        /// <summary>
        /// TLサーバ(OCX)サービス開始
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StartTimeLineServerService()
        {
            // This throws if no handler is attached.
            return StartTimeLineServerServiceRemote();
        }


        #region TLサーバ(OCX)サービス停止デリゲート
        /// <summary>
        /// TLサーバ(OCX)サービス停止デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StopTimeLineServerServiceHandler();
        /// <summary>
        /// TLサーバ(OCX)サービス停止リモート用イベント変数
        /// </summary>
        public event StopTimeLineServerServiceHandler StopTimeLineServerServiceRemote = null;
        #endregion
        /// <summary>
        /// TLサーバ(OCX)サービス停止
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StopTimeLineServerService()
        {
            // This throws if no handler is attached.
            return StopTimeLineServerServiceRemote();
        }


        #region TLサーバ(OCX)停止可能か判定デリゲート
        /// <summary>
        /// TLサーバ(OCX)停止可能か判定デリゲート
        /// </summary>
        /// <returns>判定結果</returns>
        public delegate bool StopCheckTimeLineServerServiceHandler();
        /// <summary>
        /// TLサーバ(OCX)停止可能か判定デリゲートリモート用イベント変数
        /// </summary>
        public event StopCheckTimeLineServerServiceHandler StopCheckTimeLineServerServiceRemote = null;
        #endregion
        /// <summary>
        /// TLサーバ(OCX)停止可能か判定
        /// </summary>
        /// <returns>判定結果</returns>
        public bool StopCheckTimeLineServerService()
        {
            // Only the last subscriber's bool is returned, so the results of several handlers are
            // not combined.
            return StopCheckTimeLineServerServiceRemote();
        }


        #region TLサーバ(OCX)サービス再起動デリゲート
        /// <summary>
        /// TLサーバ(OCX)サービス再起動デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int ReStartTimeLineServerServiceHandler();
        /// <summary>
        /// TLサーバ(OCX)サービス再起動リモート用イベント変数
        /// </summary>
        public event ReStartTimeLineServerServiceHandler ReStartTimeLineServerServiceRemote = null;
        #endregion
        /// <summary>
        /// TLサーバ(OCX)サービス再起動
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int ReStartTimeLineServerService()
        {
            // This throws if no handler is attached.
            return ReStartTimeLineServerServiceRemote();
        }


        #region ASDBRemoteサービス開始デリゲート
        /// <summary>
        /// ASDBRemoteサービス開始デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StartASDBRemoteServiceHandler();
        /// <summary>
        /// ASDBRemoteサービス開始リモート用イベント変数
        /// </summary>
        public event StartASDBRemoteServiceHandler StartASDBRemoteServiceRemote = null;
        #endregion
        /// <summary>
        /// ASDBRemoteサービス開始
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StartASDBRemoteService()
        {
            // This throws if no handler is attached.
            return StartASDBRemoteServiceRemote();
        }


        #region ASDBRemoteサービス停止デリゲート
        /// <summary>
        /// ASDBRemoteサービス停止デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StopASDBRemoteServiceHandler();
        /// <summary>
        /// ASDBRemoteサービス停止リモート用イベント変数
        /// </summary>
        public event StopASDBRemoteServiceHandler StopASDBRemoteServiceRemote = null;
        #endregion
        /// <summary>
        /// ASDBRemoteサービス停止
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StopASDBRemoteService()
        {
            // This throws if no handler is attached.
            return StopASDBRemoteServiceRemote();
        }

        #region シャットダウン・再起動下処理デリゲート
        /// <summary>
        /// シャットダウン・再起動下処理デリゲート
        /// </summary>
        /// <param name="Result">結果通知</param>
        public delegate void FinishProcessHandler(int Result);
        /// <summary>
        /// シャットダウン・再起動下処理リモート用イベント変数
        /// </summary>
        public event FinishProcessHandler FinishProcessRemote = null;
        #endregion
        /// <summary>
        /// シャットダウン・再起動下処理
        /// </summary>
        /// <param name="Result">結果通知</param>
        public void FinishProcess(int Result)
        {
            // This returns nothing, so the caller gets no confirmation beyond the absence of an
            // exception.
            FinishProcessRemote(Result);
        }

        #region サービスの停止を検知し、サービスの再起動出来る状態にしておくデリゲート
        /// <summary>
        /// サービスの停止を検知し、サービスの再起動出来る状態にしておくデリゲート
        /// </summary>
        public delegate void CheckAndStartServiceHandler();
        /// <summary>
        /// サービスの停止を検知し、サービスの再起動出来る状態にしておくリモート用イベント変数
        /// </summary>
        public event CheckAndStartServiceHandler CheckAndStartServiceRemote = null;
        #endregion
        /// <summary>
        /// サービスの停止を検知し、サービスの再起動出来る状態にしておく
        /// </summary>
        public void CheckAndStartService()
        {
            // This throws if no handler is attached.
            CheckAndStartServiceRemote();
        }


        #region ASDBRemoteサービス動作状態確認デリゲート
        /// <summary>
        /// ASDBRemoteサービス動作状態確認デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate bool CheckASDBServiceHandler();
        /// <summary>
        /// ASDBRemoteサービス動作状態確認リモート用イベント変数
        /// </summary>
        public event CheckASDBServiceHandler CheckASDBServiceRemote = null;
        #endregion
        /// <summary>
        /// ASDBRemoteサービス動作状態確認
        /// </summary>
        /// <returns>動作状態</returns>
        public bool CheckASDBService()
        {
            // Only the last subscriber's bool is returned.
            return CheckASDBServiceRemote();
        }


        #region ASDBRemote現在のステータス取得デリゲート
        /// <summary>
        /// ASDBRemote現在のステータス取得デリゲート
        /// </summary>
        /// <returns>戻り値</returns>
        public delegate int GetStatausHandler();
        /// <summary>
        /// ASDBRemote現在のステータス取得デリゲートリモート用イベント変数
        /// </summary>
        public event GetStatausHandler GetStatusRemote = null;
        #endregion
        /// <summary>
        /// ASDBRemote現在のステータス取得
        /// </summary>
        /// <returns>現在のステータス</returns>
        public int GetStatus()
        {
            // The status value comes from the handler unchanged.
            return GetStatusRemote();
        }


        #region HTTPサーバ(OCX)サービス開始デリゲート
        /// <summary>
        /// HTTPサーバ(OCX)サービス開始デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StartHttpServerServiceHandler();
        /// <summary>
        /// HTTPサーバ(OCX)サービス開始リモート用イベント変数
        /// </summary>
        public event StartHttpServerServiceHandler StartHttpServerServiceRemote = null;
        #endregion
        /// <summary>
        /// HTTPサーバ(OCX)サービス開始
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StartHttpServerService()
        {
            // This throws if no handler is attached.
            return StartHttpServerServiceRemote();
        }


        #region HTTPサーバ(OCX)サービス停止デリゲート
        /// <summary>
        /// HTTPサーバ(OCX)サービス停止デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StopHttpServerServiceHandler();
        /// <summary>
        /// HTTPサーバ(OCX)サービス停止リモート用イベント変数
        /// </summary>
        public event StopHttpServerServiceHandler StopHttpServerServiceRemote = null;
        #endregion
        /// <summary>
        /// HTTPサーバ(OCX)サービス停止
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StopHttpServerService()
        {
            // This throws if no handler is attached.
            return StopHttpServerServiceRemote();
        }


        #region HTTPサーバ(OCX)停止可能か判定デリゲート
        /// <summary>
        /// HTTPサーバ(OCX)停止可能か判定デリゲート
        /// </summary>
        /// <returns>判定結果</returns>
        public delegate bool StopCheckHttpServerServiceHandler();
        /// <summary>
        /// HTTPサーバ(OCX)停止可能か判定デリゲートリモート用イベント変数
        /// </summary>
        public event StopCheckHttpServerServiceHandler StopCheckHttpServerServiceRemote = null;
        #endregion
        /// <summary>
        /// HTTPサーバ(OCX)停止可能か判定
        /// </summary>
        /// <returns>判定結果</returns>
        public bool StopCheckHttpServerService()
        {
            // Only the last subscriber's bool is returned.
            return StopCheckHttpServerServiceRemote();
        }

        #region HTTPサーバ(OCX)サービス再起動デリゲート
        /// <summary>
        /// HTTPサーバ(OCX)サービス再起動デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int ReStartHttpServerServiceHandler();
        /// <summary>
        /// HTTPサーバ(OCX)サービス再起動リモート用イベント変数
        /// </summary>
        public event ReStartHttpServerServiceHandler ReStartHttpServerServiceRemote = null;
        #endregion
        /// <summary>
        /// HTTPサーバ(OCX)サービス再起動
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int ReStartHttpServerService()
        {
            // This throws if no handler is attached.
            return ReStartHttpServerServiceRemote();
        }

        #region HDDSmartInfo(OCX)停止可能か判定デリゲート
        /// <summary>
        /// HDDSmartInfo(OCX)停止可能か判定デリゲート
        /// </summary>
        /// <returns>判定結果</returns>
        public delegate bool StopCheckHDDSmartInfoServiceHandler();
        /// <summary>
        /// HDDSmartInfo(OCX)停止可能か判定デリゲートリモート用変数
        /// </summary>
        public StopCheckHDDSmartInfoServiceHandler StopCheckHDDSmartInfoServiceRemote = null;
        #endregion
        /// <summary>
        /// HDDSmartInfo(OCX)停止可能か判定
        /// </summary>
        /// <returns>判定結果</returns>
        public bool StopCheckHDDSmartInfoService()
        {
            // StopCheckHDDSmartInfoServiceRemote is a plain field, so the one assigned delegate
            // decides the result.
            return StopCheckHDDSmartInfoServiceRemote();
        }


        #region HDDSmartInfo(OCX)・サービス再起動デリゲート
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス再起動デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int ReStartHDDSmartInfoServiceHandler();
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス再起動リモート用変数
        /// </summary>
        public ReStartHDDSmartInfoServiceHandler ReStartHDDSmartInfoServiceRemote = null;
        #endregion
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス再起動
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int ReStartHDDSmartInfoService()
        {
            // ReStartHDDSmartInfoServiceRemote is a plain field, so assigning it replaces the
            // handler rather than adding one.
            return ReStartHDDSmartInfoServiceRemote();
        }


        #region HDDSmartInfo(OCX)・サービス開始デリゲート
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス開始デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StartHDDSmartInfoServiceHandler();
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス開始リモート用変数
        /// </summary>
        public StartHDDSmartInfoServiceHandler StartHDDSmartInfoServiceRemote = null;
        #endregion
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス開始
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StartHDDSmartInfoService()
        {
            // StartHDDSmartInfoServiceRemote is a plain field with the same replacement behaviour.
            return StartHDDSmartInfoServiceRemote();
        }


        #region HDDSmartInfo(OCX)・サービス停止デリゲート
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス停止デリゲート
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public delegate int StopHDDSmartInfoServiceHandler();
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス停止リモート用変数
        /// </summary>
        public StopHDDSmartInfoServiceHandler StopHDDSmartInfoServiceRemote = null;
        #endregion
        /// <summary>
        /// HDDSmartInfo(OCX)・サービス停止
        /// </summary>
        /// <returns>0:正常終了　1以上:エラー</returns>
        public int StopHDDSmartInfoService()
        {
            // StopHDDSmartInfoServiceRemote is a plain field with the same replacement behaviour.
            return StopHDDSmartInfoServiceRemote();
        }
    }
}
