namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベース読込の種別
    /// </summary>
    public enum DbLoadCode
    {
        /// <summary>保存データの読込（復元）</summary>
        DATAIMPORT = 0,
        /// <summary>マスタデータの同期</summary>
        MASTERIMPORT = 1,
    }
}
