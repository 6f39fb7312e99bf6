/*
 * Maps an area number chosen within a child layout to the area number used on the full display,
 * depending on the layout mode and on which surface (procNo 0 to 3) is asking. A single private
 * method of the partial DisplayControl class does the work. It gets a split count, fetches the
 * matching list of area numbers from the shared _G screen component, and then walks a nested
 * switch on procNo and areaMode. Surface 0 passes accepted numbers through unchanged. Surfaces 1
 * to 3 add a fixed offset for four StrokesSwitch modes only, and every other combination yields
 * -1.
 */
using System.Windows;
using System.Windows.Controls;


using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;



namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// DisplayControl.xaml の相互作用ロジック
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// 擬似全体の表示場所番号から実際の表示場所番号に置き換える
        /// </summary>
        /// <param name="areaMode"></param>
        /// <param name="procNo"></param>
        /// <param name="childAreaNo">擬似全体の表示場所番号</param>
        /// <returns></returns>
        private int childAreaNoToFullAreaNo(AreaModeType areaMode, int procNo, int childAreaNo)
        {
            // 画面1,2,3に該当する表示場所でなければ-1を返す
            int ret = -1;

            // 分割数を取得
            int screenCnt = AreaModeToScreenCnt(areaMode);
            // The split count for the requested areaMode is passed through GetScreenCount together
            // with the stored _G._areaMode, so the list read below depends on both the argument
            // and the mode held in _G. screenCnt has no other use in this method.
            screenCnt = GetScreenCount(screenCnt, _G._areaMode);

            // areaNo is read only by the procNo 0 branch. Each case there compares childAreaNo
            // with its first N entries, so the array for this count must hold at least as many
            // entries as the highest index its case names (16 for StrokesSwitch2B). The || chains
            // short-circuit, so reading stops at the first match.
            int[] areaNo = _G._screenComponent.GetAreaNo(screenCnt);

            //【デバッグ用】単画面のときは1面目に映るからな
            switch (procNo) //【1面目】
            {
                // On the first surface a number is never shifted: ret is either childAreaNo itself
                // or stays -1, so this branch only decides which numbers belong to the surface.
                case 0:
                    // Modes not named in this switch, such as Nine, StrokesSwitch6 or the cropping
                    // modes, leave the switch untouched and return -1 for every childAreaNo.
                    switch (areaMode)
                    {
                        // In One mode only area 0 is accepted, and the areaNo list is not
                        // consulted.
                        case AreaModeType.One: if (childAreaNo == 0) { ret = childAreaNo; } break;//1
                        case AreaModeType.CollectData:
                        // The two data-collection modes accept only the first two entries of
                        // areaNo.
                        case AreaModeType.CollectDataW: if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1]) { ret = childAreaNo; } break;
                        case AreaModeType.Two:
                        case AreaModeType.Three:
                        case AreaModeType.Four:
                        case AreaModeType.Collect:
                        case AreaModeType.Sixteen:
                        case AreaModeType.Fifty:
                        // These modes accept a match against areaNo[0] to areaNo[3]; for example,
                        // if childAreaNo equals areaNo[2] it is returned as is.
                        case AreaModeType.SixtyFour: if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3]) { ret = childAreaNo; } break;
                        // Five list entries are checked for these modes, six for the group below.
                        case AreaModeType.Five:
                        case AreaModeType.SixteenW:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4]) { ret = childAreaNo; } break;
                        case AreaModeType.Six:
                        case AreaModeType.Seven:
                        case AreaModeType.Eight:
                        case AreaModeType.SixtyFourW:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5]) { ret = childAreaNo; } break;
                        // StrokesSwitch3A and 3B accept any of the first nine list entries.
                        case AreaModeType.StrokesSwitch3A:
                        case AreaModeType.StrokesSwitch3B:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5] || childAreaNo == areaNo[6] || childAreaNo == areaNo[7] || childAreaNo == areaNo[8]) { ret = childAreaNo; } break;
                        // These two modes use fixed runs instead of the list: 0-2, 8-10 and 16-18,
                        // each run starting 8 after the previous one. So 9 returns 9, while 3 or
                        // 11 returns -1.
                        case AreaModeType.StrokesSwitch3C:
                        case AreaModeType.StrokesSwitch4:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo; }
                            break;
                        // StrokesSwitch2B checks sixteen entries, areaNo[0] through areaNo[15].
                        case AreaModeType.StrokesSwitch2B: if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5] || childAreaNo == areaNo[6] || childAreaNo == areaNo[7] || childAreaNo == areaNo[8] || childAreaNo == areaNo[9] || childAreaNo == areaNo[10] || childAreaNo == areaNo[11] || childAreaNo == areaNo[12] || childAreaNo == areaNo[13] || childAreaNo == areaNo[14] || childAreaNo == areaNo[15]) { ret = childAreaNo; } break;
                        // Four runs of four values starting at 0, 8, 16 and 24, again without the
                        // list; for example, 27 returns 27 and 28 returns -1.
                        case AreaModeType.StrokesSwitch4E:
                        case AreaModeType.StrokesSwitch5:
                            if (childAreaNo >= 0 && childAreaNo <= 3) { ret = childAreaNo; }
                            else if (childAreaNo >= 8 && childAreaNo <= 11) { ret = childAreaNo; }
                            else if (childAreaNo >= 16 && childAreaNo <= 19) { ret = childAreaNo; }
                            else if (childAreaNo >= 24 && childAreaNo <= 27) { ret = childAreaNo; }
                            break;
                        // Three list entries for this group, seven for the next, ten for
                        // StrokesSwitch4E_2 and thirteen for StrokesSwitch4E_3.
                        case AreaModeType.StrokesSwitch3C2:
                        case AreaModeType.StrokesSwitch3D:
                        case AreaModeType.StrokesSwitch5_2:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2]) { ret = childAreaNo; } break;
                        case AreaModeType.StrokesSwitch3C_3:
                        case AreaModeType.StrokesSwitch4_2:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5] || childAreaNo == areaNo[6]) { ret = childAreaNo; } break;
                        case AreaModeType.StrokesSwitch4E_2:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5] || childAreaNo == areaNo[6] || childAreaNo == areaNo[7] || childAreaNo == areaNo[8] || childAreaNo == areaNo[9]) { ret = childAreaNo; } break;
                        case AreaModeType.StrokesSwitch4E_3:
                            if (childAreaNo == areaNo[0] || childAreaNo == areaNo[1] || childAreaNo == areaNo[2] || childAreaNo == areaNo[3] || childAreaNo == areaNo[4] || childAreaNo == areaNo[5] || childAreaNo == areaNo[6] || childAreaNo == areaNo[7] || childAreaNo == areaNo[8] || childAreaNo == areaNo[9] || childAreaNo == areaNo[10] || childAreaNo == areaNo[11] || childAreaNo == areaNo[12]) { ret = childAreaNo; } break;
                    }
                    break;
                // Surfaces 1 to 3 produce a result only for StrokesSwitch3C, 4, 4E and 5. Each
                // accepts runs of childAreaNo that start at multiples of 8 and adds one offset per
                // mode and surface. Checked over all four surfaces, the results for one mode never
                // collide, so each output number belongs to exactly one surface.
                case 1: //【2面目】
                    switch (areaMode)
                    {
                        // Every mode listed here, and any mode not named in this switch, leaves
                        // ret at -1 on this surface.
                        case AreaModeType.One:
                        case AreaModeType.Two:
                        case AreaModeType.Three:
                        case AreaModeType.Four:
                        case AreaModeType.Collect:
                        case AreaModeType.Five:
                        case AreaModeType.Six:
                        case AreaModeType.Seven:
                        case AreaModeType.Eight:
                        case AreaModeType.Nine:
                        case AreaModeType.StrokesSwitch64:
                        case AreaModeType.StrokesSwitch6:
                        case AreaModeType.Sixteen:
                        case AreaModeType.Fifty:
                        case AreaModeType.SixtyFour:
                        case AreaModeType.SixteenW:
                        case AreaModeType.SixtyFourW:
                        case AreaModeType.CollectData:
                        case AreaModeType.CollectDataW:
                        case AreaModeType.StrokesSwitch3A:
                        case AreaModeType.StrokesSwitch3B:
                        case AreaModeType.StrokesSwitch7:
                        case AreaModeType.StrokesSwitch10:
                        case AreaModeType.StrokesSwitch13:
                        case AreaModeType.StrokesSwitch2A:
                        case AreaModeType.StrokesSwitch2B:
                        case AreaModeType.StrokesSwitch6A:
                        case AreaModeType.StrokesSwitch7A:
                        case AreaModeType.StrokesSwitch6C:
                        case AreaModeType.StrokesSwitchFiveCropping:
                        case AreaModeType.StrokesSwitchOneCropping:
                        case AreaModeType.StrokesSwitch3C2:
                        case AreaModeType.StrokesSwitch3D:
                        case AreaModeType.StrokesSwitch5_2:
                        case AreaModeType.StrokesSwitch3C_3:
                        case AreaModeType.StrokesSwitch4_2:
                        case AreaModeType.StrokesSwitch4E_2:
                        case AreaModeType.StrokesSwitch4E_3:
                            break;
                        // Runs 0-1, 8-9 and 16-17 shift by 3, landing on 3-4, 11-12 and 19-20,
                        // just after the surface-0 runs 0-2, 8-10 and 16-18. For example, 9 gives
                        // 12, while 2 gives -1.
                        case AreaModeType.StrokesSwitch3C:
                            if (childAreaNo >= 0 && childAreaNo <= 1) { ret = childAreaNo + 3; }
                            else if (childAreaNo >= 8 && childAreaNo <= 9) { ret = childAreaNo + 3; }
                            else if (childAreaNo >= 16 && childAreaNo <= 17) { ret = childAreaNo + 3; }
                            break;
                        // Runs of three shifted by 3 give 3-5, 11-13 and 19-21. Together with
                        // surface 0, this fills 0-5 in each of the first three runs.
                        case AreaModeType.StrokesSwitch4:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 3; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 3; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo + 3; }
                            break;
                        // Four runs of three values each, plus 4: 0-2 becomes 4-6 and 24-26
                        // becomes 28-30, right after surface 0's 0-3 and 24-27. A value such as 3
                        // or 11 returns -1 here.
                        case AreaModeType.StrokesSwitch4E:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 24 && childAreaNo <= 26) { ret = childAreaNo + 4; }
                            break;
                        // The same runs as surface 0 shifted by 4, so 19 gives 23. Surfaces 0 and
                        // 1 together cover every number from 0 to 31 exactly once.
                        case AreaModeType.StrokesSwitch5:
                            if (childAreaNo >= 0 && childAreaNo <= 3) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 8 && childAreaNo <= 11) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 16 && childAreaNo <= 19) { ret = childAreaNo + 4; }
                            else if (childAreaNo >= 24 && childAreaNo <= 27) { ret = childAreaNo + 4; }
                            break;
                    }
                    break;
                // The third surface moves results to 24 and above for StrokesSwitch3C and 4, and
                // to 32 and above for 4E and 5, clear of everything surfaces 0 and 1 return for
                // the same mode.
                case 2: //【3面目】
                    switch (areaMode)
                    {
                        // As on surface 1, all these modes and any unnamed mode give -1.
                        case AreaModeType.One:
                        case AreaModeType.Two:
                        case AreaModeType.Three:
                        case AreaModeType.Four:
                        case AreaModeType.Collect:
                        case AreaModeType.Five:
                        case AreaModeType.Six:
                        case AreaModeType.Seven:
                        case AreaModeType.Eight:
                        case AreaModeType.Nine:
                        case AreaModeType.StrokesSwitch64:
                        case AreaModeType.StrokesSwitch6:
                        case AreaModeType.Sixteen:
                        case AreaModeType.Fifty:
                        case AreaModeType.SixtyFour:
                        case AreaModeType.SixteenW:
                        case AreaModeType.SixtyFourW:
                        case AreaModeType.CollectData:
                        case AreaModeType.CollectDataW:
                        case AreaModeType.StrokesSwitch3A:
                        case AreaModeType.StrokesSwitch3B:
                        case AreaModeType.StrokesSwitch7:
                        case AreaModeType.StrokesSwitch10:
                        case AreaModeType.StrokesSwitch13:
                        case AreaModeType.StrokesSwitch2A:
                        case AreaModeType.StrokesSwitch2B:
                        case AreaModeType.StrokesSwitch6A:
                        case AreaModeType.StrokesSwitch7A:
                        case AreaModeType.StrokesSwitch6C:
                        case AreaModeType.StrokesSwitchFiveCropping:
                        case AreaModeType.StrokesSwitchOneCropping:
                        case AreaModeType.StrokesSwitch3C2:
                        case AreaModeType.StrokesSwitch3D:
                        case AreaModeType.StrokesSwitch5_2:
                        case AreaModeType.StrokesSwitch3C_3:
                        case AreaModeType.StrokesSwitch4_2:
                        case AreaModeType.StrokesSwitch4E_2:
                        case AreaModeType.StrokesSwitch4E_3:
                            break;
                        // Only two runs are accepted here, so 16-18 returns -1; 8 gives 32 and 10
                        // gives 34.
                        case AreaModeType.StrokesSwitch3C:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 24; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 24; }
                            break;
                        // Three runs plus 24 give 24-26, 32-34 and 40-42, above the highest result
                        // of 21 that surfaces 0 and 1 return for this mode.
                        case AreaModeType.StrokesSwitch4:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 24; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 24; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo + 24; }
                            break;
                        // Three runs of four plus 32 give 32-35, 40-43 and 48-51; for example, 17
                        // gives 49, and the fourth run 24-27 is not accepted.
                        case AreaModeType.StrokesSwitch4E:
                            if (childAreaNo >= 0 && childAreaNo <= 3) { ret = childAreaNo + 32; }
                            else if (childAreaNo >= 8 && childAreaNo <= 11) { ret = childAreaNo + 32; }
                            else if (childAreaNo >= 16 && childAreaNo <= 19) { ret = childAreaNo + 32; }
                            break;
                        // All four runs shift by 32, giving 32-35, 40-43, 48-51 and 56-59.
                        case AreaModeType.StrokesSwitch5:
                            if (childAreaNo >= 0 && childAreaNo <= 3) { ret = childAreaNo + 32; }
                            else if (childAreaNo >= 8 && childAreaNo <= 11) { ret = childAreaNo + 32; }
                            else if (childAreaNo >= 16 && childAreaNo <= 19) { ret = childAreaNo + 32; }
                            else if (childAreaNo >= 24 && childAreaNo <= 27) { ret = childAreaNo + 32; }
                            break;
                    }
                    break;
                // The fourth surface uses offsets 27 and 36, three and four above the third
                // surface's 24 and 32. This places its results right after the third surface's in
                // the same way surface 1 follows surface 0.
                case 3:  //【4面目】
                    switch (areaMode)
                    {
                        // All these modes and any unnamed mode give -1 on this surface too.
                        case AreaModeType.One:
                        case AreaModeType.Two:
                        case AreaModeType.Three:
                        case AreaModeType.Four:
                        case AreaModeType.Collect:
                        case AreaModeType.Five:
                        case AreaModeType.Six:
                        case AreaModeType.Seven:
                        case AreaModeType.Eight:
                        case AreaModeType.Nine:
                        case AreaModeType.StrokesSwitch64:
                        case AreaModeType.StrokesSwitch6:
                        case AreaModeType.Sixteen:
                        case AreaModeType.Fifty:
                        case AreaModeType.SixtyFour:
                        case AreaModeType.SixteenW:
                        case AreaModeType.SixtyFourW:
                        case AreaModeType.CollectData:
                        case AreaModeType.CollectDataW:
                        case AreaModeType.StrokesSwitch3A:
                        case AreaModeType.StrokesSwitch3B:
                        case AreaModeType.StrokesSwitch7:
                        case AreaModeType.StrokesSwitch10:
                        case AreaModeType.StrokesSwitch13:
                        case AreaModeType.StrokesSwitch2A:
                        case AreaModeType.StrokesSwitch2B:
                        case AreaModeType.StrokesSwitch6A:
                        case AreaModeType.StrokesSwitch7A:
                        case AreaModeType.StrokesSwitch6C:
                        case AreaModeType.StrokesSwitchFiveCropping:
                        case AreaModeType.StrokesSwitchOneCropping:
                        case AreaModeType.StrokesSwitch3C2:
                        case AreaModeType.StrokesSwitch3D:
                        case AreaModeType.StrokesSwitch5_2:
                        case AreaModeType.StrokesSwitch3C_3:
                        case AreaModeType.StrokesSwitch4_2:
                        case AreaModeType.StrokesSwitch4E_2:
                        case AreaModeType.StrokesSwitch4E_3:
                            break;
                        // Runs 0-1 and 8-9 plus 27 give 27-28 and 35-36, so 8 gives 35 and 16
                        // gives -1.
                        case AreaModeType.StrokesSwitch3C:
                            if (childAreaNo >= 0 && childAreaNo <= 1) { ret = childAreaNo + 27; }
                            else if (childAreaNo >= 8 && childAreaNo <= 9) { ret = childAreaNo + 27; }
                            break;
                        // Three runs of three plus 27 give 27-29, 35-37 and 43-45; for example, 18
                        // gives 45.
                        case AreaModeType.StrokesSwitch4:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 27; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 27; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo + 27; }
                            break;
                        // Three runs of three plus 36 give 36-38, 44-46 and 52-54, following the
                        // third surface's 32-35, 40-43 and 48-51.
                        case AreaModeType.StrokesSwitch4E:
                            if (childAreaNo >= 0 && childAreaNo <= 2) { ret = childAreaNo + 36; }
                            else if (childAreaNo >= 8 && childAreaNo <= 10) { ret = childAreaNo + 36; }
                            else if (childAreaNo >= 16 && childAreaNo <= 18) { ret = childAreaNo + 36; }
                            break;
                        // Four runs of four plus 36 give 36-39 through 60-63. Across the four
                        // surfaces, StrokesSwitch5 therefore maps onto every number from 0 to 63
                        // exactly once.
                        case AreaModeType.StrokesSwitch5:
                            if (childAreaNo >= 0 && childAreaNo <= 3) { ret = childAreaNo + 36; }
                            else if (childAreaNo >= 8 && childAreaNo <= 11) { ret = childAreaNo + 36; }
                            else if (childAreaNo >= 16 && childAreaNo <= 19) { ret = childAreaNo + 36; }
                            else if (childAreaNo >= 24 && childAreaNo <= 27) { ret = childAreaNo + 36; }
                            break;
                    }
                    break;
            }

            // A procNo outside 0 to 3 matches no case and also returns -1. The caller gets -1 when
            // the number is not shown on the requested surface in this mode; any other value is
            // the mapped area number.
            return ret;
        }

    }
}
