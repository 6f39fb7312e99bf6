/*
 * Lays out the tiles of the image area control by writing a width, height and top-left location
 * into each entry of the _area array, taken from the control's current size, the selected
 * _areaMode and the _areaPosition alignment. One switch on _areaMode does all of it: each case
 * that lays out tiles first passes the space available for one cell to CalculateRatioOfThreeFour,
 * then chooses an offset for the alignment, then places entries on the resulting grid. Which _area
 * entries a mode uses comes from the loop index, from fixed indices, or from the area numbers that
 * _screenComponent.GetAreaNo returns. The _liveIPIndex field switches several modes between
 * index-based and area-number-based placement. Nothing is drawn here; the results stay in _area.
 */
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;


namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// Reads _areaMode, _areaPosition, _imageCount and _liveIPIndex on each call and keeps no
        /// state of its own between calls. Most cases share one grid rule: with n columns the
        /// per-cell width handed to CalculateRatioOfThreeFour is (areaWidth - 2 * (n + 1)) / n, a 2
        /// px strip on each side and a 2 px gap between cells, and column c then starts at
        /// locationLeft + (calcWidth + 2) * c + 2. Rows follow the same rule with heights. For
        /// example, with 4 columns in an 810 px wide control each cell gets (810 - 10) / 4 = 200 px
        /// of space.
        /// </summary>
        private void CalculateAreaSizeAndPosition()
        {
            const string _TRACE_HEADER = "CalculateAreaSizeAndPosition()";

            APLog.Print(_CLASS_NAME, APLog.LogLevel.Trace, $"{_TRACE_HEADER}");

            int calcWidth = 0;
            int calcHeight = 0;
            // Running row counter. Only one case of the switch runs per call, so the modes that
            // increment calcRowCount as they walk entries (EightA, EightB/EightC,
            // ThirteenA/ThirteenB, SixtyFour and Hima) rely on it starting at 0 here.
            int calcRowCount = 0;//16,64,36画面表示用行事前（何行目から表示を開始するか）
            int calcColumnCount = 0;//16,64,36画面表示用列位置（何列目から表示を開始するか）
            // Offsets of the whole tile block inside the control. They stay 0 unless the Center or
            // Right alignment case sets them, so Left alignment, and any alignment value without a
            // case, puts the block at the top-left corner, while Right moves it horizontally only.
            int locationLeft = 0;
            int locationTop = 0;


            // Control.Size is the outer size of the control, border included, not ClientSize;
            // every width and offset below is derived from these two values.
            int areaWidth = this.Size.Width;
            int areaHeight = this.Size.Height;

            // Both trace lines print the same numbers, since areaWidth and areaHeight are taken
            // unchanged from Size.
            APLog.Print(_CLASS_NAME, APLog.LogLevel.Trace, 
                $"◎◎◎{_TRACE_HEADER} " +
                $"this.Size.Width={this.Size.Width:d}, " +
                $"this.Size.Height={this.Size.Height:d}");

            APLog.Print(_CLASS_NAME, APLog.LogLevel.Trace, 
                $"◎◎◎{_TRACE_HEADER} " +
                $"areaWidth={ areaWidth:d}, " +
                $"areaHeight={ areaHeight:d}");

            // Runs before any tile is written. Many cases set only some entries (those named in
            // area[], a fixed list of indices, or the first 8 or 16), so every other entry keeps
            // whatever state this call leaves it in.
            _area.Initialize();

            int screenCount = _imageCount;


            // The count passed to GetAreaNo is whatever GetScreenCount returns for _imageCount and
            // _areaMode. Cases that read area[k] need the array GetAreaNo returns to hold at least
            // k + 1 entries, each a valid index into _area; Nine reads up to area[8], Ten up to
            // area[9] and Thirteen up to area[12].
            screenCount = GetScreenCount(screenCount, _areaMode);//計算対象画面数取得

            //GetAreaNo：画面別、領域番号取得
            //格納用画面構成パターンは他のLiveのようにAreaModeを使った画面構成エリア番号管理を行わない
            //エリア番号が46までで尚且つ、00～15/16,00～15,00～15のいずれかで管理が可能と判断するため
            int[] area = _screenComponent.GetAreaNo(screenCount);

            // Each case follows the same three steps: CalculateRatioOfThreeFour receives the space
            // available for one cell and writes the cell size into calcWidth and calcHeight,
            // locationLeft and locationTop are then chosen for the requested alignment, and
            // finally width, height, locationX and locationY are written into the entries the mode
            // uses. Larger tiles multiply the cell size, and adding 2 px for each gap they cover,
            // as in 2 * calcWidth + 2, makes their edges line up with neighbouring single cells.
            switch (_areaMode)
            {
                case AreaModeType.OneMode:
                    // One cell with a 2 px strip on every side, hence the 4 px taken off each
                    // dimension. Every _area entry receives the same rectangle, so all entries
                    // overlap at one spot.
                    CalculateRatioOfThreeFour(areaWidth - 4, areaHeight - 4, ref calcWidth, ref calcHeight);

                    // The alignment switch has the same shape in every case; only the totals
                    // differ. Center splits the leftover space evenly in both directions, and
                    // integer division drops an odd pixel: areaWidth 801 with calcWidth 780 gives
                    // (801 - 780 - 4) / 2 = 8. Right puts all horizontal leftover on the left,
                    // here 801 - 780 - 4 = 17, and keeps the block at the top.
                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth - 4) / 2;
                            locationTop = (areaHeight - calcHeight - 4) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth - 4;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        // The +2 skips the left and top strip, so the tile sits inside the 4 px
                        // margin reserved above.
                        _area[ii].locationX = locationLeft + 2;
                        _area[ii].locationY = locationTop + 2;
                    }
                    break;

                case AreaModeType.TwoAMode:
                    // One column and two rows: 6 px of vertical strips (top, middle, bottom) are
                    // removed before halving, so areaHeight 606 leaves 300 px of space per row.
                    CalculateRatioOfThreeFour(areaWidth - 4, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth - 4) / 2;
                            // Center subtracts both rows and the three 2 px strips from the
                            // height.
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth -4;
                            break;

                        default:
                            break;
                    }

                    // Every entry gets the single-cell size; in this loop locations are written
                    // only when _liveIPIndex is non-zero.
                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        // When _liveIPIndex is non-zero, positions come from the loop index rather
                        // than from area[]. Every tile goes into the single column. Index 0 is
                        // placed on the top row and every other index on the second row.
                        if (_liveIPIndex != 0)
                        {
                            _area[ii].locationX = locationLeft + 0 + 2;
                            if (ii == 0)
                                _area[ii].locationY = locationTop + 2;
                            else
                                _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        }
                    }

                    // With _liveIPIndex 0 only the first two area numbers are placed: area[0] on
                    // the top row and area[1] below it at locationTop + (calcHeight + 2) + 2. If
                    // calcHeight comes back as 300 with no offset, the rows start at y 2 and 304,
                    // leaving a 2 px gap after the first tile ends at 302. Other entries keep the
                    // size from the loop but get no location from this case.
                    if (_liveIPIndex == 0)
                    {
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].locationX = locationLeft + 0 + 2;
                        _area[area[1]].locationY = locationTop + (calcHeight + 2) + 2;
                    }
                    break;

                case AreaModeType.TwoBMode:
                    // Two columns side by side. The width space is halved after 6 px of strips,
                    // while the height passed is half the space left after the 4 px strips, so a
                    // cell is half as tall as a column; the area-number branch below doubles it
                    // back.
                    CalculateRatioOfThreeFour((areaWidth - 6) / 2, (areaHeight - 4) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 2 - 6) / 2;
                            // Center subtracts two cell heights, matching the doubled column
                            // height, plus the 4 px of top and bottom strips.
                            locationTop = (areaHeight - calcHeight * 2 - 4) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 2 - 6;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        // Index-based placement: every entry shares the top row, index 0 in the
                        // left column and every other index in the right one at locationLeft +
                        // calcWidth + 4, which equals (calcWidth + 2) + 2. Heights stay at one
                        // cell, half a column.
                        if (_liveIPIndex != 0)
                        {
                            _area[ii].locationY = locationTop + 2;
                            if (ii == 0)
                                _area[ii].locationX = locationLeft + 2;
                            else
                                _area[ii].locationX = locationLeft + calcWidth + 4;
                        }
                    }

                    // The two listed areas become full-height columns: calcHeight * 2 with no gap
                    // term. For areaHeight 604 the space per cell is (604 - 4) / 2 = 300, so if
                    // calcHeight comes back as 300 each column is 600 px tall, running from y 2 to
                    // 602 and leaving the 2 px bottom strip.
                    if (_liveIPIndex == 0)
                    {
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;
                        _area[area[0]].width = calcWidth;
                        _area[area[0]].height = calcHeight * 2;

                        _area[area[1]].locationX= locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY=locationTop + 0 + 2;
                        _area[area[1]].width = calcWidth;
                        _area[area[1]].height = calcHeight * 2;
                    }
                    break;

                case AreaModeType.FourMode:
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                    // Five mode values share one 2 by 2 grid and the same placement code; nothing
                    // in this case tells them apart.
                    CalculateRatioOfThreeFour((areaWidth - 6) / 2, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 2 - 6) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 2 - 6;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        if (_liveIPIndex != 0)
                        {
                            // Index-based placement reads an index as row * 8 + column: the column
                            // is ii % 2 and the row is (ii / 8) % 2. So 0, 1, 8 and 9 fill the
                            // four cells; indices 2 to 7 land in row 0 and 10 to 15 in row 1, in
                            // column 0 or 1 by parity, so index 2 takes the same spot as index 0.
                            _area[ii].locationX = locationLeft + (calcWidth + 2) * (ii % 2) + 2;
                            int row = (ii / 0x08) % 2;//0になるか1になるかしかない加算方向行
                            if (row == 0)
                                _area[ii].locationY = locationTop + 2;
                            else
                                _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        }
                    }

                    // Area-number placement fills the grid row by row: area[0] and area[1] on top,
                    // area[2] and area[3] below.
                    if (_liveIPIndex == 0)
                    {
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].locationX = locationLeft + 0 + 2;
                        _area[area[2]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[3]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;
                    }
                    break;

                case AreaModeType.FourEMode:
                    // Four columns in one full-height row. The height passed is a quarter of the
                    // space left after the 4 px strips and each tile takes four of those heights,
                    // so for areaHeight 604 a cell height of 150 gives 600 px tiles. The 10 px
                    // taken off the width are five 2 px strips around four columns.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 4) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 4) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    // Only area[0] to area[3] are written, left to right in steps of calcWidth +
                    // 2; every other entry is left as Initialize left it.
                    _area[area[0]].width = calcWidth;
                    _area[area[0]].height = calcHeight * 4;
                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight * 4;
                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight * 4;
                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight * 4;
                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[3]].locationY = locationTop + 0 + 2;
                    break;

                case AreaModeType.FourMMode:
                    // Unlike the other cases no 2 px strips are reserved: cells touch, the width
                    // is split in three, and INFOBAR_HIGHT is taken off half the height before the
                    // cell size is computed.
                    CalculateRatioOfThreeFour(areaWidth / 3, (areaHeight / 2 - INFOBAR_HIGHT), ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3) / 2;
                            locationTop = (areaHeight - calcHeight * 2) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3;
                            break;

                        default:
                            break;
                    }

                    // Every entry gets the cell size, but only the four fixed indices below get a
                    // location.
                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                    }

                    // Fixed indices, not area[]: entries 0, 1 and 2 fill the top row, each pushed
                    // down by INFOBAR_HIGHT, and entry 3 goes under entry 1 in the middle column,
                    // one cell height lower.
                    _area[0].locationX = locationLeft;
                    _area[0].locationY = locationTop + INFOBAR_HIGHT;

                    _area[1].locationX = locationLeft + calcWidth;
                    _area[1].locationY = locationTop + INFOBAR_HIGHT;

                    _area[2].locationX = locationLeft + calcWidth * 2;
                    _area[2].locationY = locationTop + INFOBAR_HIGHT;

                    _area[3].locationX = locationLeft + calcWidth;
                    _area[3].locationY = locationTop + calcHeight + INFOBAR_HIGHT;
                    break;

                case AreaModeType.FiveMode:
                    // A 3 by 3 grid. Columns 0 and 1 each hold one tile spanning all three rows;
                    // column 2 holds three single cells.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].width = calcWidth;
                    // 3 * calcHeight + 4 covers three cells and the two 2 px gaps between them, so
                    // the bottom edge at locationTop + 3 * calcHeight + 6 matches the bottom of
                    // area[4], which starts at locationTop + 2 * (calcHeight + 2) + 2.
                    _area[area[0]].height = calcHeight * 3 + 4;
                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight * 3 + 4;
                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight;
                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight;
                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[4]].width = calcWidth;
                    _area[area[4]].height = calcHeight;
                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[4]].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                    break;

                case AreaModeType.FiveAMode:
                    // A grid of 5 units across and 6 down. The left column takes 3 units and holds
                    // two tiles of 3 by 3 units; the right column takes 2 units and holds three
                    // tiles of 2 by 2 units. Indices 0 to 4 are used directly, not area[].
                    CalculateRatioOfThreeFour((areaWidth - 6) / 5, (areaHeight - 8) / 6, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 5 - 6) / 2;
                            locationTop = (areaHeight - calcHeight * 6 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 5 - 6;
                            break;

                        default:
                            break;
                    }
                    // Sizes are plain multiples of the unit without gap terms, except _area[1],
                    // whose extra 2 px make the left column end where the right one does: _area[1]
                    // ends at locationTop + 3 * calcHeight + 4 + 3 * calcHeight + 2 = locationTop
                    // + 6 * calcHeight + 6, the same as _area[4] at locationTop + 4 * calcHeight +
                    // 6 + 2 * calcHeight.
                    _area[0].width = calcWidth * 3;
                    _area[0].height = calcHeight * 3;
                    _area[0].locationX = locationLeft + 2;
                    _area[0].locationY = locationTop + 2;

                    _area[1].width = calcWidth * 3;
                    _area[1].height = calcHeight * 3 + 2;
                    _area[1].locationX = locationLeft + 2;
                    _area[1].locationY = locationTop + calcHeight * 3 + 4;

                    _area[2].width = calcWidth * 2;
                    _area[2].height = calcHeight * 2;
                    // The right column starts 2 px after the left column's right edge at
                    // locationLeft + 2 + 3 * calcWidth, and its rows step by 2 * calcHeight + 2.
                    _area[2].locationX = locationLeft + calcWidth * 3 + 4;
                    _area[2].locationY = locationTop + 2;

                    _area[3].width = calcWidth * 2;
                    _area[3].height = calcHeight * 2;
                    _area[3].locationX = locationLeft + calcWidth * 3 + 4;
                    _area[3].locationY = locationTop + calcHeight * 2 + 4;

                    _area[4].width = calcWidth * 2;
                    _area[4].height = calcHeight * 2;
                    _area[4].locationX = locationLeft + calcWidth * 3 + 4;
                    _area[4].locationY = locationTop + calcHeight * 4 + 6;
                    break;

                case AreaModeType.SixAMode:
                    // Two columns by three rows. The six tiles use fixed indices 0, 1, 8, 9, 16
                    // and 17, that is row * 8 + column; every other entry keeps the cell size from
                    // the loop but gets no location from this case.
                    CalculateRatioOfThreeFour((areaWidth - 6) / 2, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 2 - 6) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 2 - 6;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                    }

                    _area[0].locationX = locationLeft + 0 + 2;
                    _area[0].locationY = locationTop + 0 + 2;

                    _area[1].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[1].locationY = locationTop + 0 + 2;

                    _area[8].locationX = locationLeft + 0 + 2;
                    _area[8].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[9].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[9].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[16].locationX = locationLeft + 0 + 2;
                    _area[16].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[17].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[17].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    break;

                case AreaModeType.SixBMode:
                    // Three columns by two rows, the same grid as SixMode, ThreeAMode and
                    // ThreeBMode.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                    }

                    // With _liveIPIndex non-zero the fixed indices 0, 1, 2 and 8, 9, 10 are used,
                    // again row * 8 + column; otherwise area[0] to area[5] are placed row by row.
                    if(_liveIPIndex != 0)
                    {
                        _area[0].locationX = locationLeft + 0 + 2;
                        _area[0].locationY = locationTop + 0 + 2;

                        _area[1].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[1].locationY = locationTop + 0 + 2;

                        _area[2].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[2].locationY = locationTop + 0 + 2;

                        _area[8].locationX = locationLeft + 0 + 2;
                        _area[8].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[9].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[9].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[10].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[10].locationY = locationTop + (calcHeight + 2) + 2;
                    }
                    else
                    {
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[2]].locationY = locationTop + 0 + 2;

                        _area[area[3]].locationX = locationLeft + 0 + 2;
                        _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[4]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[5]].locationY = locationTop + (calcHeight + 2) + 2;
                    }

                    break;

                case AreaModeType.SixMode:
                    // Same grid as SixBMode, but the area numbers are used whatever _liveIPIndex
                    // holds.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[3]].locationX = locationLeft + 0 + 2;
                    _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[5]].locationY = locationTop + (calcHeight + 2) + 2;
                    break;

                case AreaModeType.SixCMode:
                    // SixC has two layouts. With _liveIPIndex non-zero it is two columns by three
                    // rows of equal cells, filled row by row from area[0] to area[5]. Sizes are
                    // written only for these six entries, unlike most other cases, which size
                    // every entry in a loop.
                    if (_liveIPIndex != 0)
                    {
                        CalculateRatioOfThreeFour((areaWidth - 6) / 2, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                        switch (_areaPosition)
                        {
                            case AreaPositionType.Left:
                                locationLeft = 0;
                                break;

                            case AreaPositionType.Center:
                                locationLeft = (areaWidth - calcWidth * 2 - 6) / 2;
                                locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                                break;

                            case AreaPositionType.Right:
                                locationLeft = areaWidth - calcWidth * 2 - 6;
                                break;

                            default:
                                break;
                        }

                        _area[area[0]].width = calcWidth;
                        _area[area[0]].height = calcHeight;
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].width = calcWidth;
                        _area[area[1]].height = calcHeight;
                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].width = calcWidth;
                        _area[area[2]].height = calcHeight;
                        _area[area[2]].locationX = locationLeft + 0 + 2;
                        _area[area[2]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[3]].width = calcWidth;
                        _area[area[3]].height = calcHeight;
                        _area[area[3]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[4]].width = calcWidth;
                        _area[area[4]].height = calcHeight;
                        _area[area[4]].locationX = locationLeft + 0 + 2;
                        _area[area[4]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                        _area[area[5]].width = calcWidth;
                        _area[area[5]].height = calcHeight;
                        _area[area[5]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[5]].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                    }
                    else
                    {
                        // With _liveIPIndex 0 it is a 4 by 3 grid: area[0] to area[2] are
                        // full-height tiles in columns 0 to 2, where 3 * calcHeight + 4 spans
                        // three cells and two gaps, and area[3] to area[5] are single cells
                        // stacked in column 3.
                        CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                        switch (_areaPosition)
                        {
                            case AreaPositionType.Left:
                                locationLeft = 0;
                                break;

                            case AreaPositionType.Center:
                                locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                                locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                                break;

                            case AreaPositionType.Right:
                                locationLeft = areaWidth - calcWidth * 4 - 10;
                                break;

                            default:
                                break;
                        }

                        _area[area[0]].width = calcWidth;
                        _area[area[0]].height = calcHeight * 3 + 4;
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].width = calcWidth;
                        _area[area[1]].height = calcHeight * 3 + 4;
                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].width = calcWidth;
                        _area[area[2]].height = calcHeight * 3 + 4;
                        _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[2]].locationY = locationTop + 0 + 2;


                        _area[area[3]].width = calcWidth;
                        _area[area[3]].height = calcHeight;
                        _area[area[3]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                        _area[area[3]].locationY = locationTop + 0 + 2;

                        _area[area[4]].width = calcWidth;
                        _area[area[4]].height = calcHeight;
                        _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                        _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[5]].width = calcWidth;
                        _area[area[5]].height = calcHeight;
                        _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                        _area[area[5]].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                    }
                    break;

                case AreaModeType.EightAMode:
                    // Four columns by two rows over entries 0 to 7 only, in plain row-major order:
                    // calcColumnCount cycles 0 to 3 and calcRowCount goes up after the fourth
                    // entry of each row, so entry 5 is column 1, row 1. Entries from 8 on are not
                    // touched.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }


                    for (int ii = 0; ii < 8; ii++)
                    {
                        calcColumnCount = ii % 4;//左右方向調整（列位置調整）

                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;
                        _area[ii].locationY = locationTop + (calcHeight + 2) * calcRowCount + 2;

                        if (ii % 4 == 3)
                            calcRowCount++;
                    }
                    break;

                case AreaModeType.EightBMode:
                case AreaModeType.EightCMode:
                    // Sixteen equal cells in a 4 by 4 grid over entries 0 to 15, row-major as in
                    // EightA; the switch after the loop then enlarges one entry.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < 16; ii++)
                    {
                        calcColumnCount = ii % 4;//左右方向調整（列位置調整）

                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;
                        _area[ii].locationY = locationTop + (calcHeight + 2) * calcRowCount + 2;

                        if (ii % 4 == 3)
                            calcRowCount++;
                    }

                    // EightB makes entry 0 three cells wide and tall, 3 * size + 4 adding the two
                    // inner gaps, so it covers the cells of entries 0 to 2, 4 to 6 and 8 to 10.
                    // Those entries keep their own rectangles underneath. With calcWidth 190 and
                    // no offset, entry 0 spans x 2 to 576, the right edge of column 2.
                    switch (_areaMode)
                    {
                        case AreaModeType.EightBMode:
                            _area[0].width = _area[0].width * 3 + 4;
                            _area[0].height = _area[0].height * 3 + 4;
                            break;
                        // EightC enlarges entry 15 the same way and moves it to entry 5's spot,
                        // row 1, column 1, so it covers the bottom-right 3 by 3 cells. Entry 5 has
                        // already been placed by the loop above when its location is copied.
                        case AreaModeType.EightCMode:
                            _area[15].width = _area[15].width * 3 + 4;
                            _area[15].height = _area[15].height * 3 + 4;

                            _area[15].locationX = _area[5].locationX;
                            _area[15].locationY = _area[5].locationY;
                            break;
                    }

                    break;

                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    // NineMode and NineEtcMode share a 3 by 3 grid.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        // Index-based placement reads an index as row * 8 + column: the column is
                        // (ii % 8) % 3 and the row is (ii / 8) % 3. Index 10 becomes column 2, row
                        // 1; index 3 folds back to column 0, row 0.
                        if (_liveIPIndex != 0)
                        {
                            calcColumnCount = (ii % 0x08) % 3;//左右方向調整（列位置調整）
                            _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;

                            calcRowCount = (ii / 0x08) % 3;
                            // This if chain gives the same value as locationTop + (calcHeight + 2)
                            // * calcRowCount + 2 for row 0, 1 or 2.
                            if (calcRowCount == 0)
                                _area[ii].locationY = locationTop + 2;
                            else if (calcRowCount == 1)
                                _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                            else
                                _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        }
                    }

                    // The listed area numbers are placed row by row: area[0] to area[2] on top,
                    // area[3] to area[5] in the middle and area[6] to area[8] at the bottom.
                    if(_liveIPIndex == 0)
                    {
                        //あらえてenumに出来ないエリア番号でアサインする
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[2]].locationY = locationTop + 0 + 2;

                        _area[area[3]].locationX = locationLeft + 0 + 2;
                        _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[4]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[5]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[6]].locationX = locationLeft + 0 + 2;
                        _area[area[6]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                        _area[area[7]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[7]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                        _area[area[8]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[8]].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                    }
                    else
                    {
                        // When _liveIPIndex is non-zero, area[0] to area[8] are placed row by row
                        // after the loop, so their loop positions are replaced; entries not named
                        // in area[] keep the row * 8 + column position.
                        _area[area[0]].locationX = locationLeft + 0 + 2;
                        _area[area[0]].locationY = locationTop + 0 + 2;

                        _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[1]].locationY = locationTop + 0 + 2;

                        _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[2]].locationY = locationTop + 0 + 2;

                        _area[area[3]].locationX = locationLeft + 0 + 2;
                        _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[4]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[5]].locationY = locationTop + (calcHeight + 2) + 2;

                        _area[area[6]].locationX = locationLeft + 0 + 2;
                        _area[area[6]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                        _area[area[7]].locationX = locationLeft + (calcWidth + 2) + 2;
                        _area[area[7]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                        _area[area[8]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                        _area[area[8]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    }



                    break;

                case AreaModeType.TwelveAMode:
                    // Three columns by four rows, every entry placed: the column is (ii % 8) % 3
                    // and the row is (ii / 8) % 4. Index 26 gives column 2, row 3; index 5 gives
                    // column 2, row 0, the spot index 2 also takes.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        calcColumnCount = (ii % 0x08) % 3;//左右方向調整（列位置調整）

                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;

                        calcRowCount = (ii / 0x08) % 4;
                        // Same result as locationTop + (calcHeight + 2) * calcRowCount + 2 for
                        // rows 0 to 3.
                        if (calcRowCount == 0)
                            _area[ii].locationY = locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else if (calcRowCount == 2)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        else
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 3 + 2;
                    }
                    break;

                case AreaModeType.TwelveBMode:
                    // Four columns by three rows: the column is ii % 4 and the row is (ii / 8) %
                    // 3. Index 13 gives column 1, row 1; indices 4 to 7 give columns 0 to 3 of row
                    // 0.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * (ii % 0x04) + 2;

                        calcRowCount = (ii / 0x08) % 3;
                        if (calcRowCount == 0)
                            _area[ii].locationY = locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                    }
                    break;

                case AreaModeType.ThirteenAMode:
                case AreaModeType.ThirteenBMode:
                    // ThirteenA and ThirteenB share a 4 by 4 grid filled row-major over every
                    // entry: the column is ii % 4 and calcRowCount rises after every fourth entry,
                    // so with more than 16 entries the rows continue below the fourth one.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        calcColumnCount = ii % 4;//左右方向調整（列位置調整）

                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;
                        _area[ii].locationY = locationTop + (calcHeight + 2) * calcRowCount + 2;

                        if (ii % 4 == 3)
                            calcRowCount++;
                    }

                    // ThirteenA doubles entry 0 into a 2 by 2 block at the top-left; 2 * size + 2
                    // includes the one inner gap, so the block ends at the right edge of column 1
                    // and the bottom edge of row 1.
                    switch (_areaMode)
                    {
                        case AreaModeType.ThirteenAMode:
                            //左右上下+２
                            _area[0].width = _area[0].width * 2 + 2;
                            _area[0].height = _area[0].height * 2 + 2;
                            break;
                        // ThirteenB doubles entry 15 and moves it to entry 10's spot, row 2,
                        // column 2, so it fills the bottom-right 2 by 2 cells.
                        case AreaModeType.ThirteenBMode:
                            //左右上下+２
                            _area[15].width = _area[15].width * 2 + 2;
                            _area[15].height = _area[15].height * 2 + 2;
                            _area[15].locationX = _area[10].locationX;
                            _area[15].locationY = _area[10].locationY;
                            break;
                    }

                    break;

                case AreaModeType.SixteenMode:
                    // Four by four: the column is ii % 4 and the row is (ii / 8) % 4, so index 8
                    // is column 0, row 1, index 11 is column 3, row 1, and index 24 is column 0,
                    // row 3.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * (ii % 0x04) + 2;

                        calcRowCount = (ii / 0x08) % 4;
                        // Same result as locationTop + (calcHeight + 2) * calcRowCount + 2 for
                        // rows 0 to 3.
                        if (calcRowCount == 0)
                            _area[ii].locationY = locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else if (calcRowCount == 2)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        else
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 3 + 2;
                    }


                    break;

                case AreaModeType.TwentyFiveMode:
                    // Five by five with 12 px of strips per direction, six strips of 2 px. The
                    // column is ii % 5 and the row is (ii / 8) % 5, so index 17 becomes column 2,
                    // row 2.
                    CalculateRatioOfThreeFour((areaWidth - 12) / 5, (areaHeight - 12) / 5, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 5 - 12) / 2;
                            locationTop = (areaHeight - calcHeight * 5 - 12) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 5 - 12;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * (ii % 0x05) + 2;

                        calcRowCount = (ii / 0x08) % 5;                      
                        if (calcRowCount == 0)
                            _area[ii].locationY = locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else if (calcRowCount == 2)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        else if (calcRowCount == 3)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 3 + 2;
                        else
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 4 + 2;
                    }
                    break;

                case AreaModeType.ThirtySixMode:
                    // Six by six with 14 px of strips per direction. The column is ii % 6 and the
                    // row is (ii / 8) % 6, so index 45 becomes column 3, row 5.
                    CalculateRatioOfThreeFour((areaWidth - 14) / 6, (areaHeight - 14) / 6, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 6 - 14) / 2;
                            locationTop = (areaHeight - calcHeight * 6 - 14) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 6 - 14;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * (ii % 0x06) + 2;

                        calcRowCount = (ii / 0x08) % 6;
                        if (calcRowCount == 0)
                            _area[ii].locationY = locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else if (calcRowCount == 2)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        else if (calcRowCount == 3)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 3 + 2;
                        else if (calcRowCount == 4)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 4 + 2;
                        else
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 5 + 2;
                    }
                    break;

                case AreaModeType.FortyNineMode:
                    // Seven by seven with 16 px of strips per direction. The column is ii % 7 and
                    // the row is (ii / 8) % 7, so index 20 becomes column 6, row 2.
                    CalculateRatioOfThreeFour(
                        (areaWidth - 16) / 7, 
                        (areaHeight - 16) / 7, 
                        ref calcWidth, 
                        ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 7 - 16) / 2;
                            locationTop = (areaHeight - calcHeight * 7 - 16) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 7 - 16;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX =locationLeft + (calcWidth + 2) * (ii % 0x07) + 2;

                        calcRowCount = (ii / 0x08) % 7;
                        if (calcRowCount == 0)
                            _area[ii].locationY =locationTop + 2;
                        else if (calcRowCount == 1)
                            _area[ii].locationY = locationTop + (calcHeight + 2) + 2;
                        else if (calcRowCount == 2)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 2 + 2;
                        else if (calcRowCount == 3)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 3 + 2;
                        else if (calcRowCount == 4)
                            _area[ii].locationY =locationTop + (calcHeight + 2) * 4 + 2;
                        else if (calcRowCount == 5)
                            _area[ii].locationY = locationTop + (calcHeight + 2) * 5 + 2;
                        else
                            _area[ii].locationY =locationTop + (calcHeight + 2) * 6 + 2;
                    }
                    break;

                case AreaModeType.SixtyFourMode:
                    // Eight by eight over every entry: the column is ii % 8 and calcRowCount rises
                    // after every eighth entry, so index 19 is column 3, row 2. Here row * 8 +
                    // column is exactly the index.
                    CalculateRatioOfThreeFour((areaWidth - 18) / 8, (areaHeight - 18) / 8, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 8 - 18) / 2;
                            locationTop = (areaHeight - calcHeight * 8 - 18) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 8 - 18;
                            break;

                        default:
                            break;
                    }

                    for (int ii = 0; ii < _area.Length; ii++)
                    {
                        calcColumnCount = ii % 0x08;//左右方向調整（列位置調整）

                        _area[ii].width = calcWidth;
                        _area[ii].height = calcHeight;
                        _area[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;
                        _area[ii].locationY = locationTop + (calcHeight + 2) * calcRowCount + 2;

                        if (ii % 0x08 == 7)
                            calcRowCount++;
                    }
                    break;

                case AreaModeType.HimaMode:
                    //1画面用の固定数NXN11x11=121を素材として計算する
                    AreaInfo[] areaInfoTemp = new AreaInfo[121];
                    
                    // The control is divided into an 11 by 11 grid after 20 px are taken off each
                    // direction. The 121 positions are worked out in the scratch array
                    // areaInfoTemp, and 20 entries of _area then copy the positions of chosen
                    // cells.
                    CalculateRatioOfThreeFour((areaWidth - 20) / 11, (areaHeight - 20) / 11, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 11 - 20) / 2;
                            locationTop = (areaHeight - calcHeight * 11 - 20) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 11 - 22;
                            break;

                        default:
                            break;
                    }

                    // Walks the 121 grid positions row-major: the column is ii % 11 and
                    // calcRowCount rises after column 10, so grid position p is row p / 11, column
                    // p % 11.
                    for (int ii = 0; ii < 121; ii++)
                    {
                        calcColumnCount = ii % 0x0B;//左右方向調整（列位置調整）
                        // Sizes are written only for indices that exist in _area. Each tile is two
                        // cells wide and tall with no gap term, so it reaches into the
                        // neighbouring cells.
                        if (ii < _area.Length)
                        {
                            _area[ii].width = calcWidth * 2;
                            _area[ii].height = calcHeight * 2;
                        }
                        areaInfoTemp[ii].locationX = locationLeft + (calcWidth + 2) * calcColumnCount + 2;
                        areaInfoTemp[ii].locationY = locationTop + (calcHeight + 2) * calcRowCount + 2;

                        if ((ii % 0x0B) == 10)
                            calcRowCount++;
                    }

                    // Entries 0 to 9 take grid positions 0, 12, 24 up to 108: a step of 12 is one
                    // row down and one column right, so entry k starts at row k, column k on the
                    // main diagonal. These writes, unlike the size writes, need _area to hold at
                    // least 20 entries.
                    _area[0].locationX = areaInfoTemp[0].locationX;
                    _area[0].locationY = areaInfoTemp[0].locationY;

                    _area[1].locationX = areaInfoTemp[12].locationX;
                    _area[1].locationY = areaInfoTemp[12].locationY;

                    _area[2].locationX = areaInfoTemp[24].locationX;
                    _area[2].locationY = areaInfoTemp[24].locationY;

                    _area[3].locationX = areaInfoTemp[36].locationX;
                    _area[3].locationY = areaInfoTemp[36].locationY;

                    _area[4].locationX = areaInfoTemp[48].locationX;
                    _area[4].locationY = areaInfoTemp[48].locationY;

                    _area[5].locationX = areaInfoTemp[60].locationX;
                    _area[5].locationY = areaInfoTemp[60].locationY;

                    _area[6].locationX = areaInfoTemp[72].locationX;
                    _area[6].locationY = areaInfoTemp[72].locationY;

                    _area[7].locationX = areaInfoTemp[84].locationX;
                    _area[7].locationY = areaInfoTemp[84].locationY;

                    _area[8].locationX = areaInfoTemp[96].locationX;
                    _area[8].locationY = areaInfoTemp[96].locationY;

                    _area[9].locationX = areaInfoTemp[108].locationX;
                    _area[9].locationY = areaInfoTemp[108].locationY;

                    // Entries 10 to 19 take 99, 89 down to 9: a step of -10 is one row up and one
                    // column right. 99 is row 9, column 0 and 9 is row 0, column 9, so these run
                    // along the other diagonal and, with the first ten, form an X. Entry 14, grid
                    // 59, sits at row 5, column 4, beside entry 5 at row 5, column 5.
                    _area[10].locationX = areaInfoTemp[99].locationX;
                    _area[10].locationY = areaInfoTemp[99].locationY;

                    _area[11].locationX = areaInfoTemp[89].locationX;
                    _area[11].locationY = areaInfoTemp[89].locationY;

                    _area[12].locationX = areaInfoTemp[79].locationX;
                    _area[12].locationY = areaInfoTemp[79].locationY;

                    _area[13].locationX = areaInfoTemp[69].locationX;
                    _area[13].locationY = areaInfoTemp[69].locationY;

                    _area[14].locationX = areaInfoTemp[59].locationX;
                    _area[14].locationY = areaInfoTemp[59].locationY;

                    _area[15].locationX = areaInfoTemp[49].locationX;
                    _area[15].locationY = areaInfoTemp[49].locationY;

                    _area[16].locationX = areaInfoTemp[39].locationX;
                    _area[16].locationY = areaInfoTemp[39].locationY;

                    _area[17].locationX = areaInfoTemp[29].locationX;
                    _area[17].locationY = areaInfoTemp[29].locationY;

                    _area[18].locationX = areaInfoTemp[19].locationX;
                    _area[18].locationY = areaInfoTemp[19].locationY;

                    _area[19].locationX = areaInfoTemp[9].locationX;
                    _area[19].locationY = areaInfoTemp[9].locationY;
                    break;

                case AreaModeType.ThreeAMode:
                    // Three columns by two rows. area[0] is a 2 by 2 block at the top-left, where
                    // 2 * size + 2 spans one inner gap; area[1] and area[2] are single cells
                    // stacked in column 2.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth * 2 + 2;
                    _area[area[0]].height = calcHeight * 2 + 2;

                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight;

                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[2]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight;
                    break;

                case AreaModeType.ThreeBMode:
                    // The same grid mirrored: area[0] and area[1] are single cells stacked in
                    // column 0, and area[2] is the 2 by 2 block starting at column 1. area[2] is
                    // written before area[1]; each statement touches one entry, so the order does
                    // not change the result.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 6) / 2, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 2 - 6) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth;
                    _area[area[0]].height = calcHeight;

                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[2]].width = calcWidth * 2 + 2;
                    _area[area[2]].height = calcHeight * 2 + 2;

                    _area[area[1]].locationX = locationLeft + 0 + 2;
                    _area[area[1]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight;
                    break;

                case AreaModeType.ThreeCMode:
                    // Three full-height columns. The height passed is a third of the space after
                    // the 4 px strips, and each tile is three of those heights with no gap term,
                    // so for areaHeight 604 a cell height of 200 gives 600 px tiles.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 4) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 4) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth;
                    _area[area[0]].height = calcHeight * 3;


                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight * 3;

                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight * 3;
                    break;

                case AreaModeType.SevenMode:
                    // A 4 by 4 grid: area[0], area[1] and area[2] are 2 by 2 blocks at the
                    // top-left, top-right and bottom-left; area[3] to area[6] fill the
                    // bottom-right 2 by 2 cells one by one, row by row.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth * 2 + 2;
                    _area[area[0]].height = calcHeight * 2 + 2;


                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth * 2 + 2;
                    _area[area[1]].height = calcHeight * 2 + 2;


                    _area[area[2]].locationX = locationLeft + 0 + 2;
                    _area[area[2]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[2]].width = calcWidth * 2 + 2;
                    _area[area[2]].height = calcHeight * 2 + 2;


                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[3]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight;


                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[4]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[4]].width = calcWidth;
                    _area[area[4]].height = calcHeight;


                    _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[5]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[5]].width = calcWidth;
                    _area[area[5]].height = calcHeight;


                    _area[area[6]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[6]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[6]].width = calcWidth;
                    _area[area[6]].height = calcHeight;
                    break;

                case AreaModeType.SevenAMode:
                    // A 3 by 3 grid: area[0] to area[2] are stacked in column 0, area[3] is a
                    // full-height tile in column 1 of 3 * calcHeight + 4, and area[4] to area[6]
                    // are stacked in column 2.
                    CalculateRatioOfThreeFour((areaWidth - 8) / 3, (areaHeight - 8) / 3, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 3 - 8) / 2;
                            locationTop = (areaHeight - calcHeight * 3 - 8) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 3 - 8;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth;
                    _area[area[0]].height = calcHeight;


                    _area[area[1]].locationX = locationLeft + 0 + 2;
                    _area[area[1]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight;


                    _area[area[2]].locationX = locationLeft + 0 + 2;
                    _area[area[2]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight;


                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[3]].locationY = locationTop + 0 + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight * 3 + 4;


                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[4]].locationY = locationTop + 0 + 2;

                    _area[area[4]].width = calcWidth;
                    _area[area[4]].height = calcHeight;


                    _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[5]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[5]].width = calcWidth;
                    _area[area[5]].height = calcHeight;


                    _area[area[6]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[6]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[6]].width = calcWidth;
                    _area[area[6]].height = calcHeight;
                    break;

                case AreaModeType.TenMode:
                    // A 4 by 4 grid: area[0] and area[1] are 2 by 2 blocks covering the top two
                    // rows, area[2] to area[5] fill row 2 and area[6] to area[9] fill row 3.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);

                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;

                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth * 2 + 2;
                    _area[area[0]].height = calcHeight * 2 + 2;


                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth * 2 + 2;
                    _area[area[1]].height = calcHeight * 2 + 2;


                    _area[area[2]].locationX = locationLeft + 0 + 2;
                    _area[area[2]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight;


                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[3]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight;


                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[4]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[4]].width = calcWidth;
                    _area[area[4]].height = calcHeight;


                    _area[area[5]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[5]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[5]].width = calcWidth;
                    _area[area[5]].height = calcHeight;


                    _area[area[6]].locationX = locationLeft + 0 + 2;
                    _area[area[6]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[6]].width = calcWidth;
                    _area[area[6]].height = calcHeight;


                    _area[area[7]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[7]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[7]].width = calcWidth;
                    _area[area[7]].height = calcHeight;


                    _area[area[8]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[8]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[8]].width = calcWidth;
                    _area[area[8]].height = calcHeight;


                    _area[area[9]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[9]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[9]].width = calcWidth;
                    _area[area[9]].height = calcHeight;
                    break;

                case AreaModeType.ThirteenMode:
                    // A 4 by 4 grid: area[0] is a 2 by 2 block at the top-left, area[1] to area[4]
                    // fill the top-right 2 by 2 cells row by row, and area[5] to area[12] fill
                    // rows 2 and 3.
                    CalculateRatioOfThreeFour((areaWidth - 10) / 4, (areaHeight - 10) / 4, ref calcWidth, ref calcHeight);


                    switch (_areaPosition)
                    {
                        case AreaPositionType.Left:
                            locationLeft = 0;
                            break;

                        case AreaPositionType.Center:
                            locationLeft = (areaWidth - calcWidth * 4 - 10) / 2;
                            locationTop = (areaHeight - calcHeight * 4 - 10) / 2;
                            break;

                        case AreaPositionType.Right:
                            locationLeft = areaWidth - calcWidth * 4 - 10;
                            break;


                        default:
                            break;
                    }

                    _area[area[0]].locationX = locationLeft + 0 + 2;
                    _area[area[0]].locationY = locationTop + 0 + 2;

                    _area[area[0]].width = calcWidth * 2 + 2;
                    _area[area[0]].height = calcHeight * 2 + 2;


                    _area[area[1]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[1]].locationY = locationTop + 0 + 2;

                    _area[area[1]].width = calcWidth;
                    _area[area[1]].height = calcHeight;


                    _area[area[2]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[2]].locationY = locationTop + 0 + 2;

                    _area[area[2]].width = calcWidth;
                    _area[area[2]].height = calcHeight;


                    _area[area[3]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[3]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[3]].width = calcWidth;
                    _area[area[3]].height = calcHeight;


                    _area[area[4]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[4]].locationY = locationTop + (calcHeight + 2) + 2;

                    _area[area[4]].width = calcWidth;
                    _area[area[4]].height = calcHeight;


                    _area[area[5]].locationX = locationLeft + 0 + 2;
                    _area[area[5]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[5]].width = calcWidth;
                    _area[area[5]].height = calcHeight;


                    _area[area[6]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[6]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[6]].width = calcWidth;
                    _area[area[6]].height = calcHeight;


                    _area[area[7]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[7]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[7]].width = calcWidth;
                    _area[area[7]].height = calcHeight;


                    _area[area[8]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[8]].locationY = locationTop + (calcHeight + 2) * 2 + 2;

                    _area[area[8]].width = calcWidth;
                    _area[area[8]].height = calcHeight;


                    _area[area[9]].locationX = locationLeft + 0 + 2;
                    _area[area[9]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[9]].width = calcWidth;
                    _area[area[9]].height = calcHeight;


                    _area[area[10]].locationX = locationLeft + (calcWidth + 2) + 2;
                    _area[area[10]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[10]].width = calcWidth;
                    _area[area[10]].height = calcHeight;


                    _area[area[11]].locationX = locationLeft + (calcWidth + 2) * 2 + 2;
                    _area[area[11]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[11]].width = calcWidth;
                    _area[area[11]].height = calcHeight;


                    _area[area[12]].locationX = locationLeft + (calcWidth + 2) * 3 + 2;
                    _area[area[12]].locationY = locationTop + (calcHeight + 2) * 3 + 2;

                    _area[area[12]].width = calcWidth;
                    _area[area[12]].height = calcHeight;
                    break;

                // These modes, and any value without a case, write nothing, so _area stays as
                // Initialize left it and area[] goes unused.
                case AreaModeType.TwentyFivePMode:
                case AreaModeType.ThirtySixPMode:
                case AreaModeType.FortyNinePMode:
                case AreaModeType.SixtyFourPMode:
                default:
                    break;
            }
        }
    }
}
