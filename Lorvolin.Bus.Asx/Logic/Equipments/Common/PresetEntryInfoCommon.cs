namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// プリセット登録結果
    /// </summary>
    public class PresetEntryInfoCommon
    {
        /// <summary>
        /// 結果
        /// </summary>
        public PresetEntryResult Result { get; set; }
    }
}
