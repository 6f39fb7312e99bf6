using System.Drawing;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 印刷・保存用の映像(画像と表示日時)
    /// </summary>
    public class VideoImage
    {
        /// <summary>
        /// 画像
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// 画像の日時
        /// </summary>
        public AsDateTime PrintDateTime { get; set; }
    }
}
