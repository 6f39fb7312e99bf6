namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理(積雪対策・大気透過・フレーム内積雪対策・マスク)の設定
    /// </summary>
    [System.Serializable]
    public class EnhancementInfo
    {
        /// <summary>選択中の処理(0:なし)</summary>
        public int EnhancementSelectMode { get; set; }

        /// <summary>積雪対策</summary>
        public EnhancementInfoSnow ParamSnow { get; set; }

        /// <summary>大気透過テクノロジー</summary>
        public EnhancementInfoDtcc ParamDtcc { get; set; }

        /// <summary>フレーム内積雪対策</summary>
        public EnhancementInfoFrmsyn ParamFrmsyn { get; set; }

        /// <summary>マスク</summary>
        public EnhancementInfoMask ParamMask { get; set; }
    }
}
