/*
 * Wraps one SqlAlarmLinkage helper around reads and writes of alarm-linkage settings. Each method
 * hands one of the helper's transaction callbacks to SQLiteDBConnection.ExecTransCommand and then
 * reads the results back from the helper's properties. Reads reuse the current helper, while add,
 * update and delete first replace it with a fresh one and load it with their input. Add and update
 * return the helper's DataConfirmation code unchanged, and copy its DuplicationID out only when
 * that code is 2.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <remarks>
    /// AlarmLinkage設定クラス
    /// </remarks>
    public class AlarmLinkageSetting : IDisposable
    {
        #region function

        /// <remarks>
        /// AlarmLinkageSetting
        /// </remarks>
        public AlarmLinkageSetting()
        {
            // The helper created here is the one GetAlarmLinkageSetting uses until an add, update
            // or delete replaces it.
            _sqlGroupLinkage = new SqlAlarmLinkage();
        }

        #endregion

        #region Public_Method

        /// <summary>
        /// AlarmLinkageの設定を取得する
        /// </summary>
        /// <param name="groupData">
        /// AlarmLinkage設定情報
        /// 上限:32 下限:0
        /// </param>
        /// <returns>
        /// 正常終了(0)/データなし(1)
        /// </returns>
        public int GetAlarmLinkageSetting(out Collection<AlarmLinkageModel> groupData)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "GroupSetting.GetGroupSetting()");

            // The callback runs against the current helper, which fills its
            // AlarmLinkageCollection; that collection is what the out parameter receives.
            SQLiteDBConnection.ExecTransCommand(this._sqlGroupLinkage.GetAlarmLinkageSettingExecTrans, 0, 1000,
                                             false);
            groupData = this._sqlGroupLinkage.AlarmLinkageCollection;
            // A count of 0 gives 1 and any other count gives 0, so an empty table is reported as
            // "no data" rather than as an error; the out parameter is set either way.
            return _sqlGroupLinkage.AlarmLinkageCollection.Count == 0 ? 1 : 0;
        }

        /// <summary>
        /// AlarmLinkage追加処理
        /// </summary>
        /// <param name="groupData">
        /// AlarmLinkage設定情報
        /// 上限:32 下限:0
        /// </param>
        /// <param name="duplicationID">
        /// 重複テーブルID
        /// </param>
        /// <returns>
        /// 処理結果コード
        /// </returns>
        public int AddAlarmLinkageSetting(AlarmLinkageModel groupData, ref int duplicationID)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "GroupSetting.AddGroupSetting()");

            // 引数I/F
            int retCode;
            if (groupData == null)
            {
                throw new System.ArgumentNullException("groupData");
            }

            // A new helper is created so its collection receives only this one model before the
            // insert callback runs; it replaces the previous helper in the field.
            this._sqlGroupLinkage = new SqlAlarmLinkage();

            _sqlGroupLinkage.AlarmLinkageCollection.Add(groupData);

            // AlarmLinkage情報を追加する
            SQLiteDBConnection.ExecTransCommand(this._sqlGroupLinkage.AddAlarmLinkageSettingInfo, 0, 1000, false);

            // When DataConfirmation is 2, the helper's DuplicationID is copied to the ref
            // argument; for any other code the caller's value is left as passed in.
            if (_sqlGroupLinkage.DataConfirmation == 2)
            {
                duplicationID = this._sqlGroupLinkage.DuplicationID;
            }

            // The helper's code is returned as is, so callers must interpret 2 and any other
            // values themselves.
            retCode = _sqlGroupLinkage.DataConfirmation;

            return (retCode);
        }

        /// <summary>
        /// AlarmLinkage更新処理
        /// </summary>
        /// <param name="groupData">
        /// AlarmLinkage設定情報
        /// 上限:32 下限:0
        /// </param>
        /// <param name="duplicationID">
        /// 重複テーブルID
        /// </param>
        /// <returns>
        /// 処理結果コード
        /// </returns>
        public int UpdateAlarmLinkageSetting(AlarmLinkageModel groupData, ref int duplicationID)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "GroupSetting.UpdateGroupSetting()");

            // 引数I/F
            int retCode;
            if (groupData == null)
            {
                throw new System.ArgumentNullException("groupData");
            }

            // Same pattern as the add path: a fresh helper holding just groupData, then the update
            // callback.
            this._sqlGroupLinkage = new SqlAlarmLinkage();

            this._sqlGroupLinkage.AlarmLinkageCollection.Add(groupData);

            // AlarmLinkage情報を更新する
            SQLiteDBConnection.ExecTransCommand(this._sqlGroupLinkage.UpdateAlarmLinkageSettingInfo, 0, 1000,
                                             false);

            if (this._sqlGroupLinkage.DataConfirmation == 2)
            {
                duplicationID = this._sqlGroupLinkage.DuplicationID;
            }
            retCode = _sqlGroupLinkage.DataConfirmation;

            return (retCode);
        }

        /// <summary>
        /// AlarmLinkage削除処理
        /// </summary>
        /// <param name="cameraGroupSeq">
        /// AlarmLinkage出力先連動カメラグループシーケンス番号
        /// </param>
        public void DeleteAlarmLinkageSetting(Collection<int> cameraGroupSeq)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "GroupSetting.DeleteGroupSetting()");

            // 引数I/F
            if (cameraGroupSeq == null)
            {
                throw new System.ArgumentNullException("cameraGroupSeq");
            }
            // An empty collection is rejected with ArgumentException, so the delete callback is
            // only reached with at least one sequence number.
            if (cameraGroupSeq.Count == 0)
            {
                throw new System.ArgumentException("CameraGroupSeqCollection");
            }

            this._sqlGroupLinkage = new SqlAlarmLinkage();

            // 削除対象のカメラグループシーケンス番号を格納する
            this._sqlGroupLinkage.AlarmLinkageSeqCollection = cameraGroupSeq;

            // AlarmLinkage情報を削除する
            SQLiteDBConnection.ExecTransCommand(this._sqlGroupLinkage.DeleteAlarmSettingInfo, 0, 1000,
                                             false);
        }

        /// <summary>
        /// AlarmLinkage情報のクリーンアップ
        /// </summary>
        public void CleanupAlarmLinkageSetting()
        {
            // ダミーメソッド
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "AlarmLinkageSetting.CleanupAlarmLinkageSetting()");
        }

        /// <remarks>
        /// Disposable.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <remarks>
        /// Disposable.
        /// </remarks>
        /// <param name="disposing">
        /// 本メソッドで明示的に解放するか否か
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the helper is released, and only on an explicit Dispose. Nulling the field
            // makes a second Dispose do nothing, and GetAlarmLinkageSetting cannot run afterwards
            // because it uses the field without recreating it.
            if ((disposing) && (this._sqlGroupLinkage != null))
            {
                this._sqlGroupLinkage.Dispose();
                this._sqlGroupLinkage = null;
            }
        }
        #endregion

        #region Field
        /// <summary>
        /// 配置情報 AlarmLinkageSqlクラス
        /// </summary>
        private SqlAlarmLinkage _sqlGroupLinkage;
        #endregion
    }
}
