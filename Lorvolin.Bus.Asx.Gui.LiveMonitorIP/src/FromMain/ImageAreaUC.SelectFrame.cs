/*
 * Picks and draws the selection frame, sizes video panes, keeps the selected pane valid for the
 * current layout and reads the current replay time from the displayed video panes. The area mode
 * and image count are turned into a layout code by GetScreenCount, and the screen component turns
 * that code into the list of pane numbers. AdjustsSelectFaramPosition uses that list to correct
 * _selectPositon, raising SelectAreaChanging and SelectAreaChanged around the change.
 * AcquiresReplayTime walks the same kind of pane list and returns the frame time of the first pane
 * whose video control reports one, converted to the equipment's time zone for ASR500 and VI icon
 * types.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Time zone table read by AcquiresReplayTime for ASR500 equipment: the entry whose
        /// RegistIdx equals the equipment's TimeZone value supplies the system time zone ID. It
        /// must be assigned before an ASR500 pane is queried, because its Length is read directly.
        /// </summary>
        public Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.timeZoneInfoItem[] timeZoneInfos;
        /// <summary>
        /// Draws a rectangle outline straight onto the control so that the stroke lies outside the
        /// given content box: the box is grown by the line width and shifted up and left by about
        /// half of it. Because it draws through CreateGraphics, the frame is not part of OnPaint
        /// and disappears on the next repaint unless it is drawn again.
        /// </summary>
        private void DrawFaram(int x, int y, int width, int height, int lineWidth, uint lineColor, bool style)
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "DrawFaram()");
            
            Rectangle	rect;
            rect = new Rectangle();

            // X座標のセット
            if ((lineWidth % 2) == 0)
            {
                // Even width: the pen is centred on the rectangle edge, so moving the origin back
                // by half the width keeps the content box uncovered; lineWidth 4 at x 100 gives
                // rect.X 98.
                rect.X = x - (lineWidth / 2);
            }
            else
            {
                // Odd width: integer division drops the half pixel, so one more pixel is
                // subtracted; lineWidth 3 at x 100 gives 100 - 1 - 1 = 98.
                rect.X = x - (lineWidth / 2) - 1;
            }
            
            // Y座標
            if ((lineWidth % 2) == 0)
            {
                rect.Y = y - (lineWidth / 2);
            }
            else
            {
                rect.Y = y - (lineWidth / 2) - 1;
            }

            // 縦横幅のセット
            rect.Width = width + lineWidth;
            // Width and height each grow by the full line width, half for each side; a 320 by 240
            // box with lineWidth 4 becomes a 324 by 244 rectangle.
            rect.Height = height + lineWidth;
            
            // The Graphics object and the pen are both disposed of below, once the rectangle has
            // been drawn.
            Graphics g = this.CreateGraphics();
            Pen pen;
            
            // The uint is reinterpreted as a signed ARGB value, so its top byte becomes alpha; a
            // colour whose top byte is zero draws fully transparent.
            pen = new Pen(Color.FromArgb((int)lineColor), lineWidth);
            if (style == true)
            {
                // style true gives a dashed frame; false gives a solid one.
                pen.DashStyle = DashStyle.Dash;
            }
            else
            {
                pen.DashStyle = DashStyle.Solid;
            }
            
            // 長方形の
            g.DrawRectangle(pen, rect);
            // Pen and Graphics hold GDI+ handles, so both are released before returning.
            pen.Dispose();
            g.Dispose();
            
            pen = null;
            rect = System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// Works out the drawing size for a pane. The size is kept as given in dot-by-dot display
        /// or while cropping is active; otherwise, when the display method is 1 or the mode is
        /// FourMMode, it is fitted to the largest 16:9 size that fits inside it. Returns true with
        /// outX and outY set, or false if any exception is thrown; on failure, outX and outY keep
        /// the values passed in.
        /// </summary>
        private bool CalculateRatioOfThreeFour(int inX, int inY, ref int outX, ref int outY)
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "CalculateRatioOfThreeFour()");
            try
            {
                // Dot-by-dot applies only while the parent's image count does not exceed the
                // configured DotByDot_PanelNumber and the mode is not FourMMode; in that case the
                // size passes through unchanged.
                if ((_dotBydot == 1)
                    && (ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= _parentimageCount)
                    && (_areaMode != ImageAreaUC.AreaModeType.FourMMode))
                {
                    outX = inX;
                    outY = inY;
                }
                else if ((_imageDisplayMethod == 1) || (_areaMode == ImageAreaUC.AreaModeType.FourMMode))
                {
                    // A cropping mode other than -1 means cropping is active, and the size passes
                    // through unchanged.
                    if (Logic.Equipments.Common.CroppingComponent.Instance.CroppingMode != -1)
                    {
                        outX = inX;
                        outY = inY;
                    }
                    else
                    {
						// Both sides are scaled by 1000 before dividing so the comparison keeps
						// three more digits; a larger left side means the box is wider than 16:9,
						// so height limits the size.
						if ((inX * 1000 / 16) > (inY * 1000 / 9))
						{
							// Height-limited case: height is rounded down to a multiple of 9 and
							// width follows; 1920 by 1000 gives 111 * 9 = 999 high and 999 * 16 /
							// 9 = 1776 wide.
							outY = (inY / 9) * 9;
							outX = (outY * 16 / 9);
						}
						else
						{
							// Width-limited case: width is rounded down to a multiple of 16 and
							// height follows; 800 by 600 gives 800 wide and 800 * 9 / 16 = 450
							// high.
							outX = (inX / 16) * 16;
							outY = (outX * 9 / 16);
						}
					}
                }
                else
                {
					outX = inX;
					outY = inY;
				}

                // Logs input and output sizes so the chosen branch can be seen from the trace.
                APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "◎◎◎CalculateRatioOfThreeFour() width:" + inX.ToString("d") + "→" + outX.ToString("d") + ", height:" + inY.ToString("d") + "→" + outY.ToString("d"));
                return true;
            }
            catch
            {
                // Any exception, including one from the configuration or cropping lookups, lands
                // here; callers must check the false result.
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "CalculateRatioOfThreeFour()　ERROR 0割り発生");
                return false;
            }

        }

        /// <summary>
        /// Turns a pane count and area mode into the layout code that GetAreaNo expects, generally
        /// count * 100 + variant, such as 3 with ThreeBMode giving 302. A count or mode with no
        /// match is returned unchanged, so 5, 16 or 64 pass straight through.
        /// </summary>
        public static int GetScreenCount(int screenCount, ImageAreaUC.AreaModeType areaModeIP)
        {
            // Two panes: TwoAMode gives 201 and TwoBMode gives 202; any other mode keeps 2.
            if (screenCount == 2)
            {
                if (areaModeIP == ImageAreaUC.AreaModeType.TwoAMode)
                {
                    screenCount = 201;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.TwoBMode)
                {
                    screenCount = 202;
                }
            }
            else if (screenCount == 3)
            {
                if (areaModeIP == ImageAreaUC.AreaModeType.ThreeAMode)
                {
                    screenCount = 301;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.ThreeBMode)
                {
                    screenCount = 302;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.ThreeCMode)
                {
                    screenCount = 303;
                }
            }
            else if (screenCount == 4)
            {
                // FourMode keeps the plain code 4, while the lettered four-pane modes map to 401
                // to 405 and FourMMode maps to 406.
                if (areaModeIP == ImageAreaUC.AreaModeType.FourMode)
                {
                    screenCount = 4;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourAMode)
                {
                    screenCount = 401;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourBMode)
                {
                    screenCount = 402;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourCMode)
                {
                    screenCount = 403;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourDMode)
                {
                    screenCount = 404;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourEMode)
                {
                    screenCount = 405;
                }
                else if (areaModeIP == ImageAreaUC.AreaModeType.FourMMode)
                {
                    screenCount = 406;
                }
            }
            else if (screenCount == 6)
            {
                // These are separate ifs rather than else-ifs, but a single mode value can match
                // only one of them, so the result is the same.
                if (areaModeIP == ImageAreaUC.AreaModeType.SixAMode) { screenCount = 601; }
                if (areaModeIP == ImageAreaUC.AreaModeType.SixCMode) { screenCount = 603; }
                if (areaModeIP == ImageAreaUC.AreaModeType.SixBMode) { screenCount = 602; }
                if (areaModeIP == ImageAreaUC.AreaModeType.SixMode) { screenCount = 6; }
            }
            else if (screenCount == 7)
            {
                if (areaModeIP == ImageAreaUC.AreaModeType.SevenAMode) { screenCount = 701; }
            }
            else if (screenCount == 9)
            {
                // NineMode keeps 9, and NineEtcMode maps to the special code 999.
                if (areaModeIP == ImageAreaUC.AreaModeType.NineMode) { screenCount = 9; }
                if (areaModeIP == ImageAreaUC.AreaModeType.NineEtcMode) { screenCount = 999; }
            }
            // A count that no branch handles, for example 1, comes back as it went in.
            return screenCount;
        }
        /// <summary>
        /// Checks that the selected pane number still belongs to the current layout and moves it to
        /// a default pane if not. A change is announced by raising SelectAreaChanging, idling
        /// pan-tilt on the old pane, storing the new number, raising SelectAreaChanged and
        /// activating pan-tilt on the new pane. Nothing is raised when the selection is already
        /// valid.
        /// </summary>
        private void AdjustsSelectFaramPosition()
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "AdjustsSelectFaramPosition()");
            int selectPositionEarly;
            int selectPositionNext;

            int imageCount;

            selectPositionEarly = this._selectPositon;
            selectPositionNext = this._selectPositon;

            imageCount = this._imageCount;
            // The raw image count is replaced with the layout code, such as 401 for FourAMode, so
            // that GetAreaNo returns that layout's pane numbers.
            imageCount = ImageAreaUC.GetScreenCount(imageCount, _areaMode);

            // Several branches below index this array by fixed positions, up to index 12 for
            // ThirteenMode, so GetAreaNo must return at least that many entries for those modes.
            int[] _areaNo = this._screenComponent.GetAreaNo(imageCount);

            // areaModeが変更になった場合の設定をする
            switch (this._areaMode)
            {
                // A selection outside the layout's panes falls back to the first pane of the
                // layout, not to pane 0.
                case ImageAreaUC.AreaModeType.TwoAMode:
                case ImageAreaUC.AreaModeType.TwoBMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]))
                    {
                        selectPositionNext = _areaNo[0];
                    }

                    break;

                case ImageAreaUC.AreaModeType.FourAMode:
                case ImageAreaUC.AreaModeType.FourBMode:
                case ImageAreaUC.AreaModeType.FourCMode:
                case ImageAreaUC.AreaModeType.FourDMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]))
                    {
                        selectPositionNext = _areaNo[0];
                    }

                    break;

                // These modes test against the layout's panes but fall back to pane 0 rather than
                // _areaNo[0].
                case ImageAreaUC.AreaModeType.FourMode:
                case ImageAreaUC.AreaModeType.FourEMode:
                case ImageAreaUC.AreaModeType.FourMMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.FiveMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                // FiveAMode checks the fixed panes 0 to 4 instead of asking the screen component.
                case ImageAreaUC.AreaModeType.FiveAMode:
                    if ((this._selectPositon != 0) && (this._selectPositon != 1) && (this._selectPositon != 2) && (this._selectPositon != 3) && (this._selectPositon != 4))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                // Fixed pane numbers here and in the ranges below step by 8 between rows, so a
                // position is row * 8 + column; SixAMode allows columns 0 and 1 of rows 0 to 2.
                case ImageAreaUC.AreaModeType.SixAMode:
                    if ((this._selectPositon != 0) && (this._selectPositon != 1) && (this._selectPositon != 8) && (this._selectPositon != 9) && (this._selectPositon != 16) && (this._selectPositon != 17))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.SixBMode:
                case ImageAreaUC.AreaModeType.SixCMode:
                case ImageAreaUC.AreaModeType.SixMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]) && (this._selectPositon != _areaNo[5]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                // In the eight-pane modes the test is reversed: the listed positions force a reset
                // to 0 and any other position is kept. For EightAMode, positions 8 to 15 are
                // reset.
                case ImageAreaUC.AreaModeType.EightAMode:
                    if ((this._selectPositon == 8) || (this._selectPositon == 9) || (this._selectPositon == 10) || (this._selectPositon == 11) || (this._selectPositon == 12) || (this._selectPositon == 13) || (this._selectPositon == 14) || (this._selectPositon == 15))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.EightBMode:
                    if ((this._selectPositon == 1) || (this._selectPositon == 2) || (this._selectPositon == 4) || (this._selectPositon == 5) || (this._selectPositon == 6) || (this._selectPositon == 8) || (this._selectPositon == 9) || (this._selectPositon == 10))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.EightCMode:
                    if ((this._selectPositon == 5) || (this._selectPositon == 6) || (this._selectPositon == 7) || (this._selectPositon == 9) || (this._selectPositon == 10) || (this._selectPositon == 11) || (this._selectPositon == 13) || (this._selectPositon == 14))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.NineMode:
                case ImageAreaUC.AreaModeType.NineEtcMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]) && (this._selectPositon != _areaNo[5]) && (this._selectPositon != _areaNo[6]) && (this._selectPositon != _areaNo[7]) && (this._selectPositon != _areaNo[8]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                // Range tests keep positions inside a block of the 8-wide grid. For TwelveAMode,
                // columns 0 to 2 of rows 0 to 3 are valid; position 11 (row 1, column 3) fails and
                // resets to 0. The empty first branch means the position is kept.
                case ImageAreaUC.AreaModeType.TwelveAMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 2)) || ((this._selectPositon >= 8) && (this._selectPositon <= 10)) || ((this._selectPositon >= 16) && (this._selectPositon <= 18)) || ((this._selectPositon >= 24) && (this._selectPositon <= 26)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.TwelveBMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 3)) || ((this._selectPositon >= 8) && (this._selectPositon <= 11)) || ((this._selectPositon >= 16) && (this._selectPositon <= 19)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                // As with the eight-pane modes, only the listed positions are reset, here 1, 4 and
                // 5; every other position is kept.
                case ImageAreaUC.AreaModeType.ThirteenAMode:
                    if ((this._selectPositon == 1) || (this._selectPositon == 4) || (this._selectPositon == 5))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.ThirteenBMode:
                    if ((this._selectPositon == 10) || (this._selectPositon == 11) || (this._selectPositon == 14))
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.SixteenMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 3)) || ((this._selectPositon >= 8) && (this._selectPositon <= 11)) || ((this._selectPositon >= 16) && (this._selectPositon <= 19)) || ((this._selectPositon >= 24) && (this._selectPositon <= 27)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.TwentyFiveMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 4)) || ((this._selectPositon >= 8) && (this._selectPositon <= 12)) || ((this._selectPositon >= 16) && (this._selectPositon <= 20)) || ((this._selectPositon >= 24) && (this._selectPositon <= 28)) || ((this._selectPositon >= 32) && (this._selectPositon <= 36)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.ThirtySixMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 5)) || ((this._selectPositon >= 8) && (this._selectPositon <= 13)) || ((this._selectPositon >= 16) && (this._selectPositon <= 21)) || ((this._selectPositon >= 24) && (this._selectPositon <= 29)) || ((this._selectPositon >= 32) && (this._selectPositon <= 37)) || ((this._selectPositon >= 40) && (this._selectPositon <= 45)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                case ImageAreaUC.AreaModeType.FortyNineMode:
                    if (((this._selectPositon >= 0) && (this._selectPositon <= 6)) || ((this._selectPositon >= 8) && (this._selectPositon <= 14)) || ((this._selectPositon >= 16) && (this._selectPositon <= 22)) || ((this._selectPositon >= 24) && (this._selectPositon <= 30)) || ((this._selectPositon >= 32) && (this._selectPositon <= 38)) || ((this._selectPositon >= 40) && (this._selectPositon <= 46)) || ((this._selectPositon >= 48) && (this._selectPositon <= 54)))
                    {

                    }
                    else
                    {
                        selectPositionNext = 0;
                    }
                    break;

                // HimaMode always selects pane 0, so a change is reported whenever the previous
                // selection was not 0.
                case ImageAreaUC.AreaModeType.HimaMode:
                    selectPositionNext = 0;
                    break;

                case ImageAreaUC.AreaModeType.ThreeAMode:
                case ImageAreaUC.AreaModeType.ThreeBMode:
                case ImageAreaUC.AreaModeType.ThreeCMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                case ImageAreaUC.AreaModeType.SevenMode:
                case ImageAreaUC.AreaModeType.SevenAMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]) && (this._selectPositon != _areaNo[5]) && (this._selectPositon != _areaNo[6]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                case ImageAreaUC.AreaModeType.TenMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]) && (this._selectPositon != _areaNo[5]) && (this._selectPositon != _areaNo[6]) && (this._selectPositon != _areaNo[7]) && (this._selectPositon != _areaNo[8]) && (this._selectPositon != _areaNo[9]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                case ImageAreaUC.AreaModeType.ThirteenMode:
                    if ((this._selectPositon != _areaNo[0]) && (this._selectPositon != _areaNo[1]) && (this._selectPositon != _areaNo[2]) && (this._selectPositon != _areaNo[3]) && (this._selectPositon != _areaNo[4]) && (this._selectPositon != _areaNo[5]) && (this._selectPositon != _areaNo[6]) && (this._selectPositon != _areaNo[7]) && (this._selectPositon != _areaNo[8]) && (this._selectPositon != _areaNo[9]) && (this._selectPositon != _areaNo[10]) && (this._selectPositon != _areaNo[11]) && (this._selectPositon != _areaNo[12]))
                    {
                        selectPositionNext = _areaNo[0];
                    }
                    break;

                // OneMode and SixtyFourMode accept any current selection.
                case ImageAreaUC.AreaModeType.OneMode:
                    break;

                case ImageAreaUC.AreaModeType.SixtyFourMode:
                    break;

                // An unhandled mode is logged and the selection is reset to pane 0.
                default:
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "AdjustsSelectFaramPosition ERROR()");
                    selectPositionNext = 0;
                    break;
            }

            // Both events and the pan-tilt calls happen only when the selection really changes.
            if (selectPositionEarly != selectPositionNext)
            {
                if (this.SelectAreaChanging != null)
                {
                    // Handlers of SelectAreaChanging still see the old _selectPositon; both events
                    // pass null event data.
                    this.SelectAreaChanging(this, null);
                }
                // The pane being left is passed with 0 before the field is updated, so the update
                // must stay between the two Asr500PanTiltStandby calls.
                Asr500PanTiltStandby(_selectPositon, 0);
                this._selectPositon = selectPositionNext;
                if (this.SelectAreaChanged != null)
                {
                    this.SelectAreaChanged(this, null);
                }
                // After SelectAreaChanged handlers have run, the newly selected pane is passed
                // with 1.
                Asr500PanTiltStandby(_selectPositon, 1);

            }
        }

        /// <summary>
        /// Returns the frame time of the first pane in the current layout whose video control
        /// reports a frame date, or null if none does or if reading a time fails. ASR500 and VI
        /// equipment get a fresh AsDateTime that carries the equipment's UTC offset in minutes and
        /// a daylight-saving flag; other equipment types return the control's date as it is.
        /// </summary>
        private AsDateTime AcquiresReplayTime()
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "AcquiresReplayTime()");
            int[] checkingScreen;
            Lorvolin.Bus.Asx.FW.Equipments.IVideoActiveX iVideoActiveX;

            // Chooses the pane numbers to poll, either from the screen component by layout code or
            // from fixed lists on the 8-wide grid; the list order decides which pane's time wins.
            switch (this._areaMode)
            {
                case ImageAreaUC.AreaModeType.OneMode:
                    // In single-pane mode only the selected pane is polled.
                    checkingScreen = new int[1];
                    checkingScreen[0] = this._selectPositon;
                    break;

                case ImageAreaUC.AreaModeType.TwoAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(201);
                    break;

                case ImageAreaUC.AreaModeType.TwoBMode:
                    checkingScreen = this._screenComponent.GetAreaNo(202);
                    break;

                case ImageAreaUC.AreaModeType.FourMode:
                    checkingScreen = this._screenComponent.GetAreaNo(4);
                    break;

                case ImageAreaUC.AreaModeType.FourAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(401);
                    break;

                case ImageAreaUC.AreaModeType.FourBMode:
                    checkingScreen = this._screenComponent.GetAreaNo(402);
                    break;

                case ImageAreaUC.AreaModeType.FourCMode:
                    checkingScreen = this._screenComponent.GetAreaNo(403);
                    break;

                case ImageAreaUC.AreaModeType.FourDMode:
                    checkingScreen = this._screenComponent.GetAreaNo(404);
                    break;

                case ImageAreaUC.AreaModeType.FourEMode:
                    checkingScreen = this._screenComponent.GetAreaNo(405);
                    break;

                case ImageAreaUC.AreaModeType.FourMMode:
                    checkingScreen = this._screenComponent.GetAreaNo(406);
                    break;

                // FiveMode and FiveAMode share layout code 5 here.
                case ImageAreaUC.AreaModeType.FiveMode:
                case ImageAreaUC.AreaModeType.FiveAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(5);
                    break;

                case ImageAreaUC.AreaModeType.SixAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(601);
                    break;

                case ImageAreaUC.AreaModeType.SixBMode:
                    checkingScreen = this._screenComponent.GetAreaNo(602);
                    break;

                case ImageAreaUC.AreaModeType.SixMode:
                    checkingScreen = this._screenComponent.GetAreaNo(6);
                    break;

                case ImageAreaUC.AreaModeType.SixCMode:
                    checkingScreen = this._screenComponent.GetAreaNo(603);
                    break;

                // Eight-, twelve- and thirteen-pane layouts and HimaMode use fixed pane lists
                // instead of the screen component.
                case ImageAreaUC.AreaModeType.EightAMode:
                    checkingScreen = new int[8];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 3;
                    checkingScreen[4] = 4;
                    checkingScreen[5] = 5;
                    checkingScreen[6] = 6;
                    checkingScreen[7] = 7;
                    break;

                case ImageAreaUC.AreaModeType.EightBMode:
                    checkingScreen = new int[8];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 3;
                    checkingScreen[2] = 7;
                    checkingScreen[3] = 11;
                    checkingScreen[4] = 12;
                    checkingScreen[5] = 13;
                    checkingScreen[6] = 14;
                    checkingScreen[7] = 15;
                    break;

                case ImageAreaUC.AreaModeType.EightCMode:
                    checkingScreen = new int[8];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 3;
                    checkingScreen[4] = 4;
                    checkingScreen[5] = 8;
                    checkingScreen[6] = 12;
                    checkingScreen[7] = 15;
                    break;

                case ImageAreaUC.AreaModeType.NineMode:
                    checkingScreen = this._screenComponent.GetAreaNo(9);
                    break;

                case ImageAreaUC.AreaModeType.NineEtcMode:
                    checkingScreen = this._screenComponent.GetAreaNo(999);
                    break;

                case ImageAreaUC.AreaModeType.TwelveAMode:
                    checkingScreen = new int[12];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 8;
                    checkingScreen[4] = 9;
                    checkingScreen[5] = 10;
                    checkingScreen[6] = 16;
                    checkingScreen[7] = 17;
                    checkingScreen[8] = 18;
                    checkingScreen[9] = 24;
                    checkingScreen[10] = 25;
                    checkingScreen[11] = 26;
                    break;

                case ImageAreaUC.AreaModeType.TwelveBMode:
                    checkingScreen = new int[12];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 3;
                    checkingScreen[4] = 8;
                    checkingScreen[5] = 9;
                    checkingScreen[6] = 10;
                    checkingScreen[7] = 11;
                    checkingScreen[8] = 16;
                    checkingScreen[9] = 17;
                    checkingScreen[10] = 18;
                    checkingScreen[11] = 19;
                    break;

                case ImageAreaUC.AreaModeType.ThirteenAMode:
                    checkingScreen = new int[13];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 2;
                    checkingScreen[2] = 3;
                    checkingScreen[3] = 6;
                    checkingScreen[4] = 7;
                    checkingScreen[5] = 8;
                    checkingScreen[6] = 9;
                    checkingScreen[7] = 10;
                    checkingScreen[8] = 11;
                    checkingScreen[9] = 12;
                    checkingScreen[10] = 13;
                    checkingScreen[11] = 14;
                    checkingScreen[12] = 15;
                    break;

                case ImageAreaUC.AreaModeType.ThirteenBMode:
                    checkingScreen = new int[13];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 3;
                    checkingScreen[4] = 4;
                    checkingScreen[5] = 5;
                    checkingScreen[6] = 6;
                    checkingScreen[7] = 7;
                    checkingScreen[8] = 8;
                    checkingScreen[9] = 9;
                    checkingScreen[10] = 12;
                    checkingScreen[11] = 13;
                    checkingScreen[12] = 15;
                    break;

                case ImageAreaUC.AreaModeType.SixteenMode:
                    checkingScreen = this._screenComponent.GetAreaNo(16);
                    break;

                case ImageAreaUC.AreaModeType.TwentyFiveMode:
                    checkingScreen = this._screenComponent.GetAreaNo(25);
                    break;

                case ImageAreaUC.AreaModeType.ThirtySixMode:
                    checkingScreen = this._screenComponent.GetAreaNo(36);
                    break;

                case ImageAreaUC.AreaModeType.FortyNineMode:
                    checkingScreen = this._screenComponent.GetAreaNo(49);
                    break;

                case ImageAreaUC.AreaModeType.SixtyFourMode:
                    checkingScreen = this._screenComponent.GetAreaNo(64);
                    break;

                // HimaMode polls panes 0 to 19 in order.
                case ImageAreaUC.AreaModeType.HimaMode:
                    checkingScreen = new int[20];
                    checkingScreen[0] = 0;
                    checkingScreen[1] = 1;
                    checkingScreen[2] = 2;
                    checkingScreen[3] = 3;
                    checkingScreen[4] = 4;
                    checkingScreen[5] = 5;
                    checkingScreen[6] = 6;
                    checkingScreen[7] = 7;
                    checkingScreen[8] = 8;
                    checkingScreen[9] = 9;
                    checkingScreen[10] = 10;
                    checkingScreen[11] = 11;
                    checkingScreen[12] = 12;
                    checkingScreen[13] = 13;
                    checkingScreen[14] = 14;
                    checkingScreen[15] = 15;
                    checkingScreen[16] = 16;
                    checkingScreen[17] = 17;
                    checkingScreen[18] = 18;
                    checkingScreen[19] = 19;
                    break;

                case ImageAreaUC.AreaModeType.ThreeAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(301);
                    break;

                case ImageAreaUC.AreaModeType.ThreeBMode:
                    checkingScreen = this._screenComponent.GetAreaNo(302);
                    break;

                case ImageAreaUC.AreaModeType.ThreeCMode:
                    checkingScreen = this._screenComponent.GetAreaNo(303);
                    break;

                case ImageAreaUC.AreaModeType.SevenMode:
                    checkingScreen = this._screenComponent.GetAreaNo(7);
                    break;

                case ImageAreaUC.AreaModeType.SevenAMode:
                    checkingScreen = this._screenComponent.GetAreaNo(701);
                    break;

                case ImageAreaUC.AreaModeType.TenMode:
                    checkingScreen = this._screenComponent.GetAreaNo(10);
                    break;

                case ImageAreaUC.AreaModeType.ThirteenMode:
                    checkingScreen = this._screenComponent.GetAreaNo(13);
                    break;

                // An unhandled mode is logged and leaves no pane list.
                default:
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "AcquiresReplayTime() ERROR");
                    checkingScreen = null;
                    break;
            }

            // Panes are tried in list order; the first readable time ends the method.
            foreach (int number in checkingScreen)
            {
                //IVideoActiveXを取得
                iVideoActiveX = this.GetIVideoActiveXOfSpecifiedArea(number);

                // Panes without a video control are skipped, and the loop continues.
                if (iVideoActiveX != null)
                {
                    try
                    {
                        //現在映像の日時を返す
                        AsDateTime areaTime = iVideoActiveX.FrameDate;
                        // A null frame date also moves on to the next pane.
                        if (areaTime != null)
                        {
                            string strFlagPro = "";
                            // The equipment's IconType decides how the time zone is applied:
                            // ASR500 uses the timeZoneInfos table, VI uses offsets stored on the
                            // equipment model, and anything else returns FrameDate as it is.
                            strFlagPro = Lorvolin.Bus.Asx.FW.Equipments.EquipmentManager.Instance.GetInfo(iVideoActiveX.EquipmentId, "IconType", null);
                            if (strFlagPro == "ASR500")
                            {
                                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equipData = getEquipmentModelInfo(iVideoActiveX.EquipmentId);
                                if (equipData != null)
                                {
                                    // Finds the table entry whose RegistIdx matches the
                                    // equipment's TimeZone index; without a match, or without an
                                    // equipment model, the unadjusted FrameDate is returned.
                                    for (int i = 0; i < this.timeZoneInfos.Length; i++)
                                    {
                                        if (timeZoneInfos[i].RegistIdx == equipData.TimeZone)
                                        {
                                            // An ID that the system does not know throws
                                            // TimeZoneNotFoundException, which the general catch
                                            // below turns into a null result.
                                            TimeZoneInfo tZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfos[i].TimeZoneID);
                                            TimeSpan span = new TimeSpan((int)tZone.BaseUtcOffset.Hours, (int)tZone.BaseUtcOffset.Minutes, 0);
                                            // UTC plus the zone's standard offset gives the local
                                            // time without daylight saving; the system conversion
                                            // below includes daylight saving.
                                            DateTime defaultStamp = (DateTime)(iVideoActiveX.FrameDate.Gmt + span);
                                            DateTime checkTimeZone = TimeZoneInfo.ConvertTimeFromUtc(iVideoActiveX.FrameDate.Gmt, tZone);
                                            bool setDLS = false;
                                            // If the two local times differ, daylight saving is in
                                            // effect at that moment; a zone without daylight
                                            // saving always gives equal times.
                                            if (defaultStamp.CompareTo(checkTimeZone) != 0)
                                            {
                                                setDLS = true;
                                            }
                                            // The standard offset is expressed in minutes, so
                                            // +09:00 gives 540 and -03:30 gives -3 * 60 + -30 =
                                            // -210.
                                            int totalTZone = (System.Int32)tZone.BaseUtcOffset.Hours * 60 + (System.Int32)tZone.BaseUtcOffset.Minutes;
                                            areaTime = new AsDateTime(iVideoActiveX.FrameDate.Gmt, totalTZone, setDLS);
                                            // Stops at the first matching table entry.
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (strFlagPro == "VI")
                            {
                                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equipData = getEquipmentModelInfo(iVideoActiveX.EquipmentId);
                                if (equipData != null)
                                {
                                    bool setDLS = false;
                                    // For VI equipment, TimeZone is used as an offset in minutes,
                                    // so 540 gives a nine-hour span.
                                    TimeSpan span = new TimeSpan(0, (Int32)equipData.TimeZone, 0);
                                    // The VI branch reads NowFrameDate, not the FrameDate checked
                                    // above, both for this stamp and for the returned value.
                                    DateTime defaultStamp = (DateTime)(iVideoActiveX.NowFrameDate.Gmt + span);

                                    if (equipData.TimeZoneArea != null && equipData.TimeZoneArea != "")
                                    {
                                        // Daylight saving is checked only when a zone ID is stored
                                        // on the equipment; with a null or empty ID the flag stays
                                        // false.
                                        setDLS = TimeZoneInfo.FindSystemTimeZoneById(equipData.TimeZoneArea).IsDaylightSavingTime(defaultStamp);
                                    }
                                    areaTime = new AsDateTime(iVideoActiveX.NowFrameDate.Gmt, equipData.TimeZone, setDLS);
                                }
                            }
                            // Returns the first pane's time, converted or not, without looking at
                            // any later pane.
                            return areaTime;
                        }
                    }
                    catch (OutOfMemoryException ex)
                    {
                        // Out of memory ends the whole process: the log is closed and the process
                        // exits with code 0.
                        APLog.PrintEx("TRACE", APLog.LogLevel.LOG_ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                        APLog.Close();
                        System.Environment.Exit(0);

                    }
                    catch (Exception ex)
                    {
                        // Any other failure returns null at once, even if later panes could have
                        // given a time.
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("ImageAreaUC", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LOG_DEBUG, "iVideoActiveX.FrameDateでエラー " + ex.Message);
                        return null;
                    }
                }

            }
            // Reached only when no pane yielded a time; the local list is then released.
            if (checkingScreen != null)
            {
                checkingScreen.Initialize();
                checkingScreen = null;
            }
            // Null tells the caller that no replay time could be read.
            return null;

        }
    }
}
