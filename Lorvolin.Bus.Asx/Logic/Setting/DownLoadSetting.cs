/*
 * Reads and writes the download settings through one shared SqlDownLoadSetting instance. Each call
 * hands a method of that instance to SQLiteDBConnection.ExecTransCommand, and the model travels
 * through the instance's DownLoadSettingModel property. Dispose releases the instance.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>DL設定サービスクラス</summary>
    public class DownLoadSetting : IDisposable
    {
        /// <summary>DL設定の取得</summary>
        /// <param name="downLoadSettingModel">DL設定モデルクラス</param>
        public void GetDownLoadSetting(out DownLoadSettingModel downLoadSettingModel)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DownLoadSetting.GetSystemMainSetting()");
            SQLiteDBConnection.ExecTransCommand(_sqlDownLoadSetting.GetDownLoad);
            // The model is read only after the command returns, so it holds whatever GetDownLoad
            // left in the helper.
            downLoadSettingModel = _sqlDownLoadSetting.DownLoadSettingModel;
        }

        /// <summary>DL設定の更新</summary>
        /// <param name="downLoadSettingModel">DL設定モデルクラス</param>
        public void UpdateDownLoadSetting(DownLoadSettingModel downLoadSettingModel)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DownLoadSetting.UpadateSystemMainSetting()");
            // The model must be set before the command runs, because UpdateDownLoad takes no
            // arguments and reads it from the helper.
            _sqlDownLoadSetting.DownLoadSettingModel = downLoadSettingModel;
            SQLiteDBConnection.ExecTransCommand(_sqlDownLoadSetting.UpdateDownLoad);
        }

        private SqlDownLoadSetting _sqlDownLoadSetting = new SqlDownLoadSetting();
        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Setting the field to null makes a second Dispose call skip the helper.
            if (disposing && _sqlDownLoadSetting != null)
            {
                _sqlDownLoadSetting.Dispose();
                _sqlDownLoadSetting = null;
            }
        }

        #endregion
    }
}
