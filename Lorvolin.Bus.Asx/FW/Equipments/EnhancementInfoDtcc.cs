/*
 * A serializable set of integer settings for the Dtcc processing, held in
 * EnhancementInfo.ParamDtcc; values are stored as set, with no checks.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理の設定(Dtcc)
    /// </summary>
    [System.Serializable]
    public class EnhancementInfoDtcc
    {
        /// <summary>使用する(1)/しない(0)</summary>
        public int IsUse { get; set; }

        public int Mode { get; set; }

        public int Level { get; set; }

        public int Brightness { get; set; }

        public int ColorLevel { get; set; }

        public int Size { get; set; }
    }
}
