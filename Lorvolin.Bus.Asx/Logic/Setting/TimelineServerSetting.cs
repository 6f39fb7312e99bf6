/*
 * Reads and updates the timeline server settings by handing methods of a held
 * SqlTimelineServerSetting object to SQLiteDBConnection.ExecTransCommand. The settings model
 * travels through that object's TimelineServerSettingModel property: it is read after the fetch
 * command and assigned before the update command. Disposing this class disposes the held object,
 * so get and update should not be called afterwards.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class TimelineServerSetting : IDisposable
    {

    #region メンバ変数
        /// <summary>
        /// SqlTimelineServer管理クラスのインスタンス
        /// </summary>
        private SqlTimelineServerSetting _sqlTimelineServerSetting = new SqlTimelineServerSetting();
    #endregion


    #region パブリック関数
        /// <summary>
        /// Timeline server settings取得
        /// </summary>
        /// <param name="TimelineServerSettingModel"></param>
        public void GetTimelineServerSetting(out TimelineServerSettingModel TimelineServerSettingModel)
        {
            APLog.Print(APLog.Message.TRACE, "TimelineServerSetting.GetTimelineServerSetting()");
            // The method is passed as a delegate for the connection helper to run, and its result
            // is left in the property read on the next line.
            SQLiteDBConnection.ExecTransCommand(_sqlTimelineServerSetting.GetTimelineServerSettings);
            TimelineServerSettingModel = _sqlTimelineServerSetting.TimelineServerSettingModel;
        }


        /// <summary>
        /// データ更新
        /// </summary>
        public void UpdateTimelineServerSetting(TimelineServerSettingModel TimelineServerSettingModel)
        {
            APLog.Print(APLog.Message.TRACE, "TimelineServerSetting.GetTimelineServerSetting()");
            // This must be assigned first, because UpdateTimelineServerSettings takes no arguments
            // and gets its data only from this property.
            _sqlTimelineServerSetting.TimelineServerSettingModel = TimelineServerSettingModel;
            SQLiteDBConnection.ExecTransCommand(_sqlTimelineServerSetting.UpdateTimelineServerSettings);
        }

        /// <summary>
        /// Dispose()
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    #endregion


    #region プロテクト関数
        /// <summary>
        /// Dispose関数をオーバーライドする場合は、当関数をオーバーライドすれば良い。
        /// </summary>
        /// <param name="disposing">マネージドリソースを解放するのであれば true 　アンマネジメントリソースのみを解放するのであれば false</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_sqlTimelineServerSetting != null)
                {
                    _sqlTimelineServerSetting.Dispose();
                    // Nulling the field makes a repeated Dispose call skip the null check instead
                    // of disposing the object twice.
                    _sqlTimelineServerSetting = null;
                }
            }
        }
    #endregion

    }
}
