/*
 * Holds the timeline server setting for callers that pass a SQLite connection, but neither method
 * uses that connection. Reading swaps in a fresh empty model and writing issues nothing. Dispose
 * releases nothing, so a using block around an instance only scopes it.
 */
using System;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// タイムラインサーバー設定のSQL
    /// </summary>
    /// <remarks>
    /// TimelineServerSettingModel は項目を持たないため、読み込みは空のモデルを作り、更新で書く列は無い。
    /// </remarks>
    public class SqlTimelineServerSetting : IDisposable
    {
        /// <summary>
        /// 読み込んだ／書き込むタイムラインサーバー設定
        /// </summary>
        public TimelineServerSettingModel TimelineServerSettingModel { get; set; } = new TimelineServerSettingModel();

        /// <summary>
        /// タイムラインサーバー設定を読み込む（トランザクション内で呼ばれる）
        /// </summary>
        public void GetTimelineServerSettings(SQLiteDBConnection connection)
        {
            // Replaces any model assigned earlier, so an instance set by the caller before this
            // call is dropped.
            this.TimelineServerSettingModel = new TimelineServerSettingModel();
        }

        /// <summary>
        /// タイムラインサーバー設定を書き込む（トランザクション内で呼ばれる）
        /// </summary>
        public void UpdateTimelineServerSettings(SQLiteDBConnection connection)
        {
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
