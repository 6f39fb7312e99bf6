/*
 * A serializable set of integer settings for the Frmsyn processing, held in
 * EnhancementInfo.ParamFrmsyn; it has no logic and stores every value as set, unchecked.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理の設定(Frmsyn)
    /// </summary>
    [System.Serializable]
    public class EnhancementInfoFrmsyn
    {
        /// <summary>使用する(1)/しない(0)</summary>
        public int IsUse { get; set; }

        public int Type { get; set; }

        public int Precision { get; set; }

        public int Range { get; set; }

        public int DetectMode { get; set; }

        public int DetectLevel { get; set; }

        public int NoiseLevel { get; set; }
    }
}
