/*
 * Keeps one shared image list for the equipment tree and maps equipment and cameras to image
 * indexes in it. Each name in ICON_NAMES takes two adjacent slots: the normal image at 2k and the
 * fault image at 2k+1. The helper methods move between names, normal icons and fault icons with
 * that arithmetic.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 機器ツリーのアイコン（イメージリストのキーは アイコン名.bmp、異常のアイコンは 正常の次の番号）
    /// </summary>
    public class IconManager
    {
        /// <summary>アイコン名（機器の IconType。異常は末尾に _NG）</summary>
        private static readonly string[] ICON_NAMES = { "DVR", "CAMERA", "PTZCAMERA", "SANYODVR", "GXD300" };

        /// <summary>異常アイコンの接尾辞</summary>
        private const string NG = "_NG";

        /// <summary>イメージのファイルの拡張子</summary>
        private const string BMP = ".bmp";

        private static readonly IconManager _instance = new IconManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static IconManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 機器アイコンのイメージリスト（画像は空白）
        /// </summary>
        public ImageList EquipmentImageList { get; } = new ImageList();

        private IconManager()
        {
            // The add order sets the indexes: CAMERA is name 1, so its normal image is 2 and its
            // fault image is 3.
            foreach (string name in ICON_NAMES)
            {
                EquipmentImageList.Images.Add(name + BMP, new System.Drawing.Bitmap(16, 16));
                EquipmentImageList.Images.Add(name + NG + BMP, new System.Drawing.Bitmap(16, 16));
            }
        }

        /// <summary>
        /// 機器のアイコン番号を返す（機器の IconType、なければ表示カタログ名。どちらもなければレコーダー）
        /// </summary>
        public static int SerchEquipmentIconType(int equipmentId, string dispCatalogName = null)
        {
            // Falls back to the display catalog name, and then to slot 0 (DVR) when neither name
            // matches.
            int index = Array.IndexOf(ICON_NAMES, EquipmentManager.Instance.GetInfo(equipmentId, "IconType", null));
            if (index < 0)
            {
                index = Array.IndexOf(ICON_NAMES, dispCatalogName);
            }
            return Math.Max(index, 0) * 2;
        }

        /// <summary>
        /// カメラのアイコン番号を返す（パンチルト種別 0 は旋回カメラ、それ以外は固定カメラ）
        /// </summary>
        public static int SerchCameraIconType(int panTiltType)
        {
            // Pan-tilt type 0 gives 4 (PTZCAMERA); any other value gives 2 (CAMERA).
            return Array.IndexOf(ICON_NAMES, panTiltType == 0 ? "PTZCAMERA" : "CAMERA") * 2;
        }

        /// <summary>
        /// 異常のアイコン番号を返す
        /// </summary>
        public static int ChangeIconNG(int iconId)
        {
            // Rounds down to the even normal slot and adds 1, so 4 and 5 both give 5.
            return iconId - iconId % 2 + 1;
        }

        /// <summary>
        /// アイコン番号のアイコン名を返す（番号が範囲外なら iconType）
        /// </summary>
        public static string SearchEquipmentImageIndex(int imageIndex, string iconType)
        {
            // There are two slots per name, so index 7 gives name 3, SANYODVR.
            if (imageIndex < 0 || imageIndex / 2 >= ICON_NAMES.Length)
            {
                return iconType;
            }
            return ICON_NAMES[imageIndex / 2];
        }
    }
}
