namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// プリセット登録結果の種別
    /// </summary>
    public enum PresetEntryResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        OK = 0,
        /// <summary>
        /// 失敗
        /// </summary>
        NG = 1,
        /// <summary>
        /// 非対応(PC側で切り出し中など)
        /// </summary>
        NotSupported = 2,
        Success = OK,
        PresetEntryResult_OK = OK,
        PresetEntryResult_NG = NG,
    }
}
