/*
 * Serializable integer settings for the Snow processing, held in EnhancementInfo.ParamSnow and
 * stored as set without checks.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理の設定(Snow)
    /// </summary>
    [System.Serializable]
    public class EnhancementInfoSnow
    {
        /// <summary>使用する(1)/しない(0)</summary>
        public int IsUse { get; set; }

        public int Mode { get; set; }

        public int Level { get; set; }
    }
}
