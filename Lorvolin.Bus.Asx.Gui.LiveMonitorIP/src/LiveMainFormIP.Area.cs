/*
 * Converts area numbers between the full screen and the image area's current split layout. It uses
 * that conversion to show another monitor's selection as a frame, and it also reports play state
 * and checks constants. Both numbering schemes share the same values, so a conversion is only a
 * membership test against the layout's area list: the number comes back unchanged, or -1 if it is
 * not in the layout.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// メインフォーム：全画面のエリア番号と画面分割(チャイルドレイアウト)の番号の変換
    /// どちらも 8列×8行 の領域番号(画像エリアはこの番号でエリアを持つ)で、画面分割に含まれるエリアだけが対応する
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>
        /// 全画面のエリア番号を画面分割の番号にする
        /// </summary>
        /// <param name="areaMode">画面分割</param>
        /// <param name="fullAreaNo">全画面のエリア番号</param>
        /// <returns>画像エリアのエリア番号(画面分割に含まれないときは-1)</returns>
        private int FullAreaNoToChildLayoutNo(ImageAreaUC.AreaModeType areaMode, int fullAreaNo)
        {
            // Membership test only: with a layout of 0, 1, 8, 9, full area 9 maps to 9 and area 10
            // maps to -1.
            int[] childLayout = uiaImageArea.ScreenCompnent.GetAreaNo(AreaModeToScreenType(areaMode));
            return System.Array.IndexOf(childLayout, fullAreaNo) == -1 ? -1 : fullAreaNo;
        }

        /// <summary>
        /// 画面分割の番号を全画面のエリア番号にする
        /// </summary>
        /// <param name="areaMode">画面分割</param>
        /// <param name="childIdx">画像エリアのエリア番号</param>
        /// <param name="childLayout">画面分割の領域番号(表示順)</param>
        /// <param name="isFishEyeSplit">魚眼の分割表示か(魚眼分割の画面分割はない)</param>
        /// <returns>全画面のエリア番号</returns>
        private int childLayoutNoToFullAreaNo(ImageAreaUC.AreaModeType areaMode, int childIdx, out int[] childLayout, out bool isFishEyeSplit)
        {
            // Same test as the forward conversion; the layout array is also handed back, and the
            // fisheye flag is always false.
            childLayout = uiaImageArea.ScreenCompnent.GetAreaNo(AreaModeToScreenType(areaMode));
            isFishEyeSplit = false;
            return System.Array.IndexOf(childLayout, childIdx) == -1 ? -1 : childIdx;
        }

        /// <summary>
        /// 画面分割を領域番号の画面数種別(同じ画面数の別配置は 画面数×100＋配置番号)にする
        /// </summary>
        private int AreaModeToScreenType(ImageAreaUC.AreaModeType areaMode)
        {
            AreaModeNumber number;
            // If the mode's name matches an AreaModeNumber member, that member's value is used;
            // otherwise the plain screen count from AreaModeToScreenCnt is used.
            return System.Enum.TryParse(areaMode.ToString(), out number) ? (int)number : AreaModeToScreenCnt(areaMode);
        }

        /// <summary>
        /// 他のモニタで選択されたエリアを、このモニタの周辺枠に表示する
        /// </summary>
        /// <param name="areaMode">選択したモニタの画面分割</param>
        /// <param name="fullAreaNo">選択された全画面のエリア番号</param>
        /// <param name="color">色</param>
        /// <param name="effect">効果</param>
        /// <param name="type">枠種別</param>
        /// <returns>周辺枠の番号(このモニタの画面分割に含まれないときは-1)</returns>
        private int AroundFrameInfoSet(ImageAreaUC.AreaModeType areaMode, int fullAreaNo, uint color, bool effect, int type)
        {
            // A selection outside this monitor's layout is ignored and reported as -1.
            int childLayoutNo = FullAreaNoToChildLayoutNo(areaMode, fullAreaNo);
            if (childLayoutNo == -1)
            {
                return -1;
            }
            // The frame always goes on the upper side; -1 is also returned when the image area
            // rejects the frame, so callers cannot tell the two cases apart.
            return uiaImageArea.SetAroundFrame((int)ImageAreaUC.AroundSideType.UpperSide, childLayoutNo, color, effect, type) ? childLayoutNo : -1;
        }

        /// <summary>
        /// 再生状態を取得する
        /// </summary>
        private void GetPlayStatus(ref ClGetStatusNtyData res)
        {
            // Only the state field is filled; other fields keep whatever the caller set.
            res.state = (int)uiaImageArea.PlayState;
        }

        /// <summary>
        /// 定数定義に値があるか
        /// </summary>
        private bool CheckXMLIntDataExist(string name)
        {
            int value;
            // True only when the key exists and its value parses as an int; the parsed value is
            // discarded.
            return ConstantManager.Instance.CheckKey(name) && int.TryParse(ConstantManager.Instance.GetAsString(name), out value);
        }
    }
}
