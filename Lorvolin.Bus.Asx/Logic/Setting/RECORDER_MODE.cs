namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ND系録画スケジュールのプログラム番号(PG1:スケジュール録画 / PG2:イベント録画 / PG1+PG2)
    /// </summary>
    public enum RECORDER_MODE
    {
        /// <summary>PG1 : スケジュール録画</summary>
        MODE_SCHEDULE = 0,
        /// <summary>PG2 : イベント録画</summary>
        MODE_EVENT = 1,
    }
}
