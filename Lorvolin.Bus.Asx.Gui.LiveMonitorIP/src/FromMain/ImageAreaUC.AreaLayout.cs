/*
 * Lays out the video cells of the image area control. ArrangesArea picks the cell numbers for the
 * current _areaMode and calls CreateArea for each. CreateArea adds a black panel tagged with its
 * cell number, holding an optional video control and an information bar. ArrangesArea then reports
 * the cells that were collected to the main application's remote object. ReSizeArea later walks
 * the same panels, finds them by name and Tag, and moves and resizes them and their video controls
 * from the _area table. Every cell number used must be a valid index into _area, and FourMMode
 * follows its own layout rules in both CreateArea and ReSizeArea.
 */
using System;

using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.APLogLib;

using Lorvolin.Bus.Asx.Logic.Equipments;

using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像領域UserControl
    /// </summary>
    
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        #region メソッド

        /// <summary>
        /// 枠を再調整する
        /// </summary>
        private void ReSizeArea()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Log_DEBUG, "ReSizeArea()");

            // FourMMode gets its own layout: panels fill their _area rectangle exactly with no
            // 2-pixel margin, and a single shared information bar sits above cell 0.
            if (_areaMode == AreaModeType.FourMMode)
            {
                //4Modeの場合は、枠の初期位置情報を格納する
                int initPointX = 0;
                int initPointY = 0;
                int parentWidth = 0;
                ImageInformationBar imageInformationBar = null;

                // Only top-level controls are scanned here; the per-cell information bars are
                // children of panels, so the name test below matches only the shared bar that
                // CreateArea adds for cell 0.
                foreach (System.Windows.Forms.Control ctrl in this.Controls)
                {
                    //情報表示バーのコントロールを取得
                    if (ctrl.Name.Equals(CTRNAME_INFO))
                    {
                        imageInformationBar = (ImageInformationBar)ctrl;
                    }

                    //領域のパネルコントロールを探し配置と大きさを再設定する
                    if (ctrl.Name.Equals(CTRNAME_PANEL))
                    {
                        // CreateArea stores the cell number in Tag as an int, so its string form
                        // parses back to the same index into _area; a panel with a missing or
                        // non-numeric Tag throws here.
                        int panelNo = int.Parse(ctrl.Tag.ToString());

                        if(panelNo == 0)
                        {
                            initPointX = _area[panelNo].locationX;
                            initPointY = _area[panelNo].locationY;
                            parentWidth = _area[panelNo].width;
                        }

                        ctrl.Location = new System.Drawing.Point(_area[panelNo].locationX, _area[panelNo].locationY);
                        ctrl.Size = new System.Drawing.Size(_area[panelNo].width, _area[panelNo].height);

                        //領域パネルに設置されているビデオコントロールの大きさを再設定する
                        foreach (System.Windows.Forms.Control cld in ctrl.Controls)
                        {
                            // Either of the two video control names is laid out the same way.
                            if (cld.Name.Equals(CTRNAME_VIDEO) || cld.Name.Equals(CTRNAME_EVVIDEO))
                            {
                                int videoWidth = 0;
                                int videoHeight = 0;
                                int videoPointX = 0;
                                int videoPointY = 0;
                                if (_imageInformation)
                                {
                                    //撮影情報を表示する場合
                                    CalculateRatioOfThreeFour(ctrl.Width, ctrl.Height, ref videoWidth, ref videoHeight);
                                    if (ctrl.Width - videoWidth != 0)
                                    {
                                        // For example, a 400-wide panel with a 320-wide picture
                                        // gives X = (400 - 320) / 2 = 40.
                                        videoPointX = (ctrl.Width - videoWidth) / 2;
                                    }
                                    else
                                    {
                                        videoPointX = 0;
                                    }
                                    // The test compares the full panel height, not the height
                                    // below the bar; Y is left at 0 only when the picture is
                                    // exactly as tall as the panel.
                                    if (ctrl.Height - videoHeight != 0)
                                    {
                                        // Example, taking a bar height of 20: panel height 280 and
                                        // picture height 240 give Y = ((280 - 20 - 240) / 2) + 20
                                        // = 30, so the picture starts 10 pixels below the bar and
                                        // leaves 10 spare underneath.
                                        videoPointY = ((ctrl.Height - INFOBAR_HIGHT - videoHeight) / 2) + INFOBAR_HIGHT;
                                    }
                                    else
                                    {
                                        videoPointY = 0;
                                    }
                                }
                                else
                                {
                                    //撮影情報を表示しない場合
                                    videoPointX = 0;
                                    videoPointY = 0;
                                    videoWidth = ctrl.Width;
                                    videoHeight = ctrl.Height;
                                }

                                cld.Location = new System.Drawing.Point(videoPointX, videoPointY);
                                cld.Size = new System.Drawing.Size(videoWidth, videoHeight);

                                APLog.Print("ImageAreaUC", APLog.LogLevel.Log_DEBUG,
                                    "ReSizeArea() No=" + panelNo.ToString("d") +
                                    ", Panel.Location=" + ctrl.Location.ToString() +
                                    ", Panel.Size=" + ctrl.Size.ToString() +
                                    ", ActiveX.Location=" + cld.Location.ToString() +
                                    ", ActiveX.Size=" + cld.Size.ToString());
                            }

                            else if (cld.GetType() == typeof(ImageInformationBar))
                            {
                                // A bar inside a FourMMode panel takes the cell's full width,
                                // since the panel has no margin in this mode.
                                cld.Width = _area[panelNo].width;
                            }
                        }
                    }
                }

                //情報表示バーの大きさも再設定する
                if (imageInformationBar != null)
                {
                    // The shared bar is placed directly above cell 0 with its bottom edge on the
                    // cell's top and three cell widths wide; if no panel 0 was found, it goes to
                    // (0, minus the bar height) with width 0.
                    imageInformationBar.Location = new System.Drawing.Point(initPointX, initPointY - INFOBAR_HIGHT);
                    imageInformationBar.Size = new System.Drawing.Size(parentWidth*3, INFOBAR_HIGHT);
                }
            }
            else
            {
                //通常の処理
                foreach (System.Windows.Forms.Control ctrl in this.Controls)
                {
                    //領域のパネルコントロールを探し配置と大きさを再設定する
                    if (ctrl.Name.Equals(CTRNAME_PANEL))
                    {
                        int panelNo = int.Parse(ctrl.Tag.ToString());
                        // Other modes keep a 2-pixel margin on every side of the _area rectangle,
                        // matching where CreateArea first placed the panel; e.g. an area at (100,
                        // 50) sized 320x240 gives a panel at (102, 52) sized 316x236.
                        ctrl.Location = new System.Drawing.Point(_area[panelNo].locationX + 2, _area[panelNo].locationY + 2);
                        ctrl.Size = new System.Drawing.Size(_area[panelNo].width - 4, _area[panelNo].height - 4);

                        //領域パネルに設置されているビデオコントロールの大きさを再設定する
                        foreach (System.Windows.Forms.Control cld in ctrl.Controls)
                        {
                            if (cld.Name.Equals(CTRNAME_VIDEO) || cld.Name.Equals(CTRNAME_EVVIDEO))
                            {
                                int videoWidth = 0;
                                int videoHeight = 0;
                                int videoPointX = 0;
                                int videoPointY = 0;
                                if (_imageInformation)
                                {
                                    //撮影情報を表示する場合
                                    CalculateRatioOfThreeFour(ctrl.Width, ctrl.Height - INFOBAR_HIGHT - 4, ref videoWidth, ref videoHeight);
                                    if (ctrl.Width - videoWidth != 0)
                                    {
                                        videoPointX = (ctrl.Width - videoWidth) / 2;
                                    }
                                    else
                                    {
                                        videoPointX = 0;
                                    }
                                    if (ctrl.Height - videoHeight != 0)
                                    {
                                        // Y is centred in the space under the bar less 2 pixels,
                                        // and the control is moved 2 more pixels down when placed;
                                        // e.g. with a bar height of 20, panel height 236 and
                                        // picture height 200: ((236 - 20 - 200 - 2) / 2) + 20 =
                                        // 27, placed at 29.
                                        videoPointY = ((ctrl.Height - INFOBAR_HIGHT - videoHeight - 2) / 2) + INFOBAR_HIGHT;
                                    }
                                    else
                                    {
                                        videoPointY = 0;
                                    }
                                }
                                else
                                {
                                    //撮影情報を表示しない場合
                                    videoPointX = 0;
                                    videoPointY = 0;
                                    videoWidth = ctrl.Width;
                                    videoHeight = ctrl.Height;
                                }
                                // The extra 2 pixels on Y are added whichever branch above
                                // computed videoPointY.
                                cld.Location = new System.Drawing.Point(videoPointX, videoPointY + 2);
                                cld.Size = new System.Drawing.Size(videoWidth, videoHeight);

                                APLog.Print("ImageAreaUC", APLog.LogLevel.Log_DEBUG,
                                    "ReSizeArea() No=" + panelNo.ToString("d") +
                                    ", Panel.Location=" + ctrl.Location.ToString() +
                                    ", Panel.Size=" + ctrl.Size.ToString() +
                                    ", ActiveX.Location=" + cld.Location.ToString() +
                                    ", ActiveX.Size=" + cld.Size.ToString());
                            }

                            else if (cld.GetType() == typeof(ImageInformationBar))
                            {                                
                                // Inside a normal panel the bar is narrowed by the same 4 pixels
                                // as the panel, so it spans the panel exactly.
                                cld.Width = _area[panelNo].width - 4;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 枠を配置する
        /// </summary>
        private void ArrangesArea()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Log_DEBUG, "ArrangesArea()");

            // 枠配置
            int[] indexes;
            // Each mode maps to the list of cell numbers, that is indexes into _area, that get a
            // panel; most lists come from _screenComponent.GetAreaNo for the matching
            // AreaModeNumber, while some modes use fixed lists written here.
            switch (_areaMode)
            {
                case AreaModeType.OneMode:
                    {
                        // The single-cell mode creates only the currently selected position.
                        indexes = new int[] { (int)_selectPositon };
                    }
                    break;
                case AreaModeType.TwoAMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.TwoAMode);
                    break;
                case AreaModeType.TwoBMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.TwoBMode);
                    break;
                case AreaModeType.FourMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourMode);
                    break;
                case AreaModeType.FourAMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourAMode);
                    break;
                case AreaModeType.FourBMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourBMode);
                    break;
                case AreaModeType.FourCMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourCMode);
                    break;
                case AreaModeType.FourDMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourDMode);
                    break;
                case AreaModeType.FourEMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourEMode);
                    break;
                case AreaModeType.FourMMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FourMMode);
                    break;
                case AreaModeType.FiveMode:
                // FiveAMode falls through to FiveMode and so uses the same cell list.
                case AreaModeType.FiveAMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FiveMode);
                    break;
                case AreaModeType.SixAMode:
                    indexes  = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixAMode);
                    break;
                case AreaModeType.SixBMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixBMode);
                    break;
                case AreaModeType.SixCMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixCMode);
                    break;
                case AreaModeType.SixMode:
                    indexes  = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixMode);
                    break;
                case AreaModeType.EightAMode:
                    // Fixed lists must hold only valid indexes into _area, since CreateArea reads
                    // _area[cellNo] directly; e.g. TwelveAMode needs at least 27 entries for its
                    // largest value 26.
                    indexes =  new int[] {0, 1, 2, 3, 4, 5, 6, 7};
                    break;
                case AreaModeType.EightBMode:
                    indexes =  new int[] {0, 3, 7, 11, 12, 13, 14, 15};
                    break;
                case AreaModeType.EightCMode:
                    indexes =  new int[] {0, 1, 2, 3, 4, 8, 12, 15};
                    break;
                case AreaModeType.NineMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.NineMode);
                    break;
                case AreaModeType.NineEtcMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.NineEtcMode);
                    break;
                case AreaModeType.TwelveAMode:
                    indexes = new int[]{0,1,2,8,9,10,16,17,18,24,25,26};
                    break;
                case AreaModeType.TwelveBMode:
                    indexes = new int[]{0,1,2,3,8,9,10,11,16,17,18,19};
                    break;
                case AreaModeType.ThirteenAMode:
                    indexes = new int[]{0, 2, 3, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15};
                    break;
                case AreaModeType.ThirteenBMode:
                    indexes = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 12, 13, 15};
                    break;
                case AreaModeType.SixteenMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixteenMode);
                    break;
                case AreaModeType.TwentyFiveMode :
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.TwentyFiveMode);
                    break;
                case AreaModeType.ThirtySixMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.ThirtySixMode);
                    break;
                case AreaModeType.FortyNineMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.FortyNineMode);
                    break;
                case AreaModeType.SixtyFourMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SixtyFourMode);
                    break;
                case AreaModeType.HimaMode:
                    indexes = new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19};
                    break;
                case AreaModeType.ThreeAMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.ThreeAMode);
                    break;
                case AreaModeType.ThreeBMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.ThreeBMode);
                    break;
                case AreaModeType.ThreeCMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.ThreeCMode);
                    break;
                case AreaModeType.SevenMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SevenMode);
                    break;
                case AreaModeType.SevenAMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.SevenAMode);
                    break;
                case AreaModeType.TenMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.TenMode);
                    break;
                case AreaModeType.ThirteenMode:
                    indexes = _screenComponent.GetAreaNo((uint)AreaModeNumber.ThirteenMode);
                    break;
                default:
                    // Any mode not listed gets a one-element array holding 0, so only cell 0 is
                    // created.
                    indexes = new int[1];
                    break;
            }

            // 配置された領域
            List<int> ret = new List<int>();
            int len = indexes.Length;
            for ( int i = 0; i < len; i++)
            {
                int index = indexes[i];
                int streamtype = 0;
                // Every cell is created with stream type 0; CreateArea returns 0 for a cell whose
                // camera ID is 0 and otherwise passes on CreateAddVideoControl's result, and only
                // cells with a non-zero result are collected.
                if (CreateArea(index, streamtype) != 0) // 枠を作った場合
                {
                    ret.Add(index);
                }
            }
            
            // The main application is told only when at least one cell was collected and only if
            // its remote object client is registered; otherwise no notification is sent.
            if ( ret.Count > 0)
            {
                // リモートで活性状態であることを通知する
                ReturnInfo info = new ReturnInfo(11, 0, 0, null, ret.ToArray());
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemote.MainAPRemoteObjectWrapper.NotifyMessageReturn(
                        (MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);
                }
            }
            // AxChangeASR500 runs after every arrangement, whether or not any cell was reported.
            AxChangeASR500();

            if (indexes != null)
            {
                indexes.Initialize();
                indexes = null;
            }
        }
        /// <summary>
        /// 枠を作る
        /// </summary>
        /// <param name="cellNo">枠No</param>
        /// <param name="streamtype">ストリーム</param>
        /// <returns>作られたかフラグ</returns>
        private int CreateArea(int cellNo, int streamtype)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Log_DEBUG, "CreateArea() area=" + cellNo.ToString("d"));

            // Stopping the click timer and clearing the stored click sender and event args drops
            // any click still waiting on the timer before new controls are added.
            _clickTimer.Stop();
            _clickSender = null;
            _clickE = null;
            _mouseClickE=null;

            // In FourMMode, creating cell 0 also adds the shared information bar that ReSizeArea
            // later finds by name among the top-level controls; it sits above cell 0 and spans
            // three cell widths.
            if (_areaMode == AreaModeType.FourMMode && cellNo == 0)
            {
                ImageInformationBar infoBar = new ImageInformationBar(_useDisplaySize, _scale);
                infoBar.Location = new System.Drawing.Point(_area[cellNo].locationX, _area[cellNo].locationY - INFOBAR_HIGHT);
                infoBar.BackColor = System.Drawing.Color.Black;
                infoBar.Name = CTRNAME_INFO;
                infoBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                infoBar.Tag = cellNo;
                infoBar.Visible = _imageInformation;
                infoBar.Click += new System.EventHandler(Area_Click);
                infoBar.DoubleClick += new System.EventHandler(Area_DoubleClick);
                infoBar.MouseDown += new System.Windows.Forms.MouseEventHandler(Area_MouseDown);
                infoBar.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_MouseUp);
                infoBar.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_DragAndZoom);
                this.Controls.Add(infoBar);
                // Child index 0 is the front of the z-order, so the bar is drawn over the panels
                // rather than hidden behind them.
                this.Controls.SetChildIndex(infoBar, 0);
                infoBar.Size = new System.Drawing.Size(_area[cellNo].width*3, INFOBAR_HIGHT);
            }
            
            System.Windows.Forms.Panel cell = new System.Windows.Forms.Panel();
            cell.BackColor = System.Drawing.Color.Black;
            // The panel is inset 2 pixels on each side of its _area rectangle, the same margin
            // ReSizeArea keeps outside FourMMode.
            cell.Location = new System.Drawing.Point(_area[cellNo].locationX + 2, _area[cellNo].locationY + 2);
            cell.Size = new System.Drawing.Size(_area[cellNo].width - 4, _area[cellNo].height - 4);
            cell.Name = CTRNAME_PANEL;
            cell.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            // The cell number in Tag is how ReSizeArea maps a panel back to its _area entry.
            cell.Tag = cellNo;
            cell.Click += new System.EventHandler(Area_Click);
            cell.DoubleClick += new System.EventHandler(Area_DoubleClick);
            // Two MouseUp handlers are attached; they run in the order added, Area_MouseUp first
            // and then Area_DragAndZoom.
            cell.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_MouseUp);
            cell.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_DragAndZoom);
            cell.MouseDown += new System.Windows.Forms.MouseEventHandler(Area_MouseDown);

            // Drag-and-drop handling is wired only when _liveIndex is 10; otherwise the panel does
            // not accept drops.
            if (_liveIndex == 10)
            {
                cell.AllowDrop = true;
                cell.DragEnter += new System.Windows.Forms.DragEventHandler(Area_DragEnter);
                cell.DragDrop += new System.Windows.Forms.DragEventHandler(Area_DragDrop);
                cell.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(Area_QueryContinueDrag);
                cell.MouseCaptureChanged += new System.EventHandler(Area_MouseCaptureChanged);
            }

            this.Controls.Add(cell);

            int ret = 0;
            // A cell whose camera ID is 0 gets an empty panel and the method returns 0 for it.
            if (_area[cellNo].imageInfo.cameraID != 0)
            {
                ret = CreateAddVideoControl(cell, cellNo, streamtype);
            }
            
            // 枠を強調する
            // 親が単画面の場合のみ強調する
            if (_parentimageCount == 1 && _enhancementMode)//(画面数1)
            {
                SetEnhancementInfo(SelectPositon);
            }

            // 情報表示バー
            ImageInformationBar imageInformationBar = new ImageInformationBar(_useDisplaySize, _scale);
            imageInformationBar.Location = new System.Drawing.Point(0, 0);
            imageInformationBar.BackColor = System.Drawing.Color.Black;
            imageInformationBar.Name = CTRNAME_INFO;
            imageInformationBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            imageInformationBar.Tag = cellNo;
            imageInformationBar.Visible = _imageInformation;
            imageInformationBar.Click += new System.EventHandler(Area_Click);
            imageInformationBar.DoubleClick += new System.EventHandler(Area_DoubleClick);
            imageInformationBar.MouseDown += new System.Windows.Forms.MouseEventHandler(Area_MouseDown);
            imageInformationBar.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_MouseUp);
            imageInformationBar.MouseUp += new System.Windows.Forms.MouseEventHandler(Area_DragAndZoom);
            cell.Controls.Add(imageInformationBar);
            // The bar is given the full _area width, 4 pixels wider than the panel; outside
            // FourMMode ReSizeArea later sets it to the panel width.
            imageInformationBar.Size = new System.Drawing.Size(_area[cellNo].width, INFOBAR_HIGHT);

            // Returns the video control creation result, or 0 when the cell has no camera.
            return ret;
        }
        #endregion
    }
}
