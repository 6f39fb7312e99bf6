/*
 * Keeps the live monitor's right-click menu in step with the selected split area, and carries out
 * the menu's still-image save, print, electronic zoom and stream-switch commands.
 * ChangeStreamControl reads the play state (Live, Play or PlaySD), the selected area's equipment
 * and the camera record fetched through ASDBRemoteObjectWrapper. From these it rebuilds the stream
 * drop-down, its check marks and labels, and the privacy-guard submenu. The stream click handlers
 * act on the same selected area: they either restart live video with a new stream type or restart
 * playback from the current play time. Saving and printing first disable this form and tell every
 * client in ServerImpl.Clients to disable input, then re-enable both when done.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Resources;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Lorvolin.Bus.Asx.FW.Account;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Common;
    using Lorvolin.Bus.Asx.FW.DateLib;
    using Lorvolin.Bus.Asx.FW.Equipments;
    using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
    using Lorvolin.Bus.Asx.Logic.AsDB;
    using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
    using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
    using Lorvolin.Bus.Asx.Logic.Equipments;
    using Lorvolin.Bus.Asx.Logic.Equipments.Common;
    using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;                // ASM970
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
    public partial class LiveMainFormIP : System.Windows.Forms.Form
    {
        /// <summary>
        /// ストリーム制御メニューの状態を設定を行う
        /// </summary>
        private void ChangeStreamControl()
        {
            // Holds the stream number the selected area's video control reports. 0 means there is
            // no selectable stream, and the FourStreamMode rule below can force it to 0.
            int StreamType = 0;

            // LIVEの場合
            if (ImageAreaUC.PlayStateType.Live == this.uiaImageArea.PlayState)
            {
                // 選択分割領域がカメラ or (端子収容EQで、カメラがアサインされている)場合
                if (this.uiaImageArea.SelectAreaInfo.equipmentType == 1
                     || this.uiaImageArea.SelectAreaInfo.equipmentType == 2
                     || (this.uiaImageArea.SelectAreaInfo.equipmentType == 0
                 && this.uiaImageArea.SelectAreaInfo.getTarget == 2))
                {
                    IVideoActiveX activeX = null;
                    // Fills activeX with the video control at the selected position. If activeX
                    // stays null, or no camera record comes back, this Live branch changes nothing
                    // and the menu keeps whatever state a previous call left.
                    this.uiaImageArea.CheckCroppingAreaEnable(this.uiaImageArea.SelectPositon, out activeX);

                    // 選択分割領域のカメラInfoを取得する
                    CameraModel cm = null;
                    // A null cm is treated as "no camera". The check below guards every later use
                    // of cm and of activeX.
                    ASDBRemoteObjectWrapper.GetCameraInfo(this.uiaImageArea.SelectAreaInfo.cameraID, ref cm);

                    // カメラInfoが取得できた場合
                    if (cm != null && activeX != null)
                    {
                        // 選択分割領域のストリームモードを取得する
                        StreamType = activeX.ExecStreamType;

                        // 4映像モードフラグが1 かつ マルチセンサーカメラでもレーダーでもない場合
                        if (cm.FourStreamMode == 1
                            && !MultiSensorCameraCommon.IsMultiSensorCamera(cm.DispCatalogName)
                            && !MultiSensorCameraCommon.IsMultiSensorCatalogName(cm.CatalogName)
                            && !RadarCommon.IsMillimeterWaveRadar(cm.DispCatalogName)
                            && !RadarCommon.IsRadarCatalogName(cm.CatalogName))
                        {
                            // FourStreamModeによるストリームモードの補正を行う
                            StreamType = 0;
                        }

                        // ストリームモードが0の場合
                        if (StreamType == 0)
                        {
                            // メニュー使用不可に設定
                            this.cmnStreamControl.Enabled = false;
                            // StreamType is 0 here either because the video control reported 0, or
                            // because the camera has FourStreamMode 1 and is neither a
                            // multi-sensor camera nor a radar by either catalog name. The
                            // drop-down is then disabled, with stream 1 checked and every other
                            // stream item cleared. The privacy guard On/Off check marks are not
                            // reset on this path.
                            this.cmnStreamControl1.Checked = true;
                            this.cmnStreamControl2.Checked = false;
                            this.cmnStreamControl3.Checked = false;
                            this.cmnStreamControl4.Checked = false;
                            this.cmnStreamControlorg.Checked = false;

                            //PrivacyGuardを非表示
                            this.cmnPrivacyGuard.Visible = false;

                            // 処理を抜ける
                            return;
                        }

                        // 選択分割領域のカタログ機能情報を保持用List作成
                        Collection<Logic.Equipments.StreamType> streamTypes;

                        // カタログ機能情報の取得
                        if ("True" == EquipmentManager.Instance.GetEquipmentType(cm.CatalogName, cm.VersionNo).GetInfo("CapabilityInfo"))
                        {
                            // ケーパビリティ情報からストリーム数の取得
                            streamTypes = CapabilityInfoCommon.GetStreamTypes(cm.DispCatalogName, cm.VersionNo);
                        }
                        else
                        {
                            // カタログ機能情報からストリーム数の取得
                            streamTypes = CatalogInfoCommon.GetStreamTypes(cm.CatalogName, cm.VersionNo);
                        }

                        // 選択分割領域のカタログ機能情報
                        // PrivacyGuardが有効の場合
                        if (cm.AIPrivacyGuard >= (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF)
                        {
                            //ユーザーの権限情報をチェック
                            if (PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                            {
                                //権限あり場合
                                this.cmnPrivacyGuard.Visible = true;
                            }
                            else
                            {
                                //権限無い場合
                                this.cmnPrivacyGuard.Visible = false;
                            }

                            // PrivacyGuard有効時の選択可能なストリームモードの配列を取得する
                            streamTypes = new Collection<Logic.Equipments.StreamType>(StreamModeCalculation.GetStreamsAvailableForMosaic());

                            // ストリームコントロールメニューのメニュー名の変更
                            this.cmnStreamControl1.Text = this.LocRM.GetString("LIV_MNU_STREAM1/2");
                            // Under privacy guard, the stream list taken from capability or
                            // catalog info is discarded and replaced by
                            // GetStreamsAvailableForMosaic. Items 1 and 2 share one label, as do 3
                            // and 4, because the check-mark step below keeps only one item of each
                            // pair once a stream is checked.
                            this.cmnStreamControl2.Text = this.LocRM.GetString("LIV_MNU_STREAM1/2");
                            this.cmnStreamControl3.Text = this.LocRM.GetString("LIV_MNU_STREAM3/4");
                            this.cmnStreamControl4.Text = this.LocRM.GetString("LIV_MNU_STREAM3/4");
                        }
                        else
                        {
                            //PrivacyGuardを非表示
                            this.cmnPrivacyGuard.Visible = false;

                            // ストリームコントロールメニューのメニュー名の復元
                            this.cmnStreamControl1.Text = this.LocRM.GetString("LIV_MNU_STREAM1");
                            // Without privacy guard each item gets its own label again. This
                            // undoes paired labels an earlier call may have set, since the same
                            // menu items are reused for every area and camera.
                            this.cmnStreamControl2.Text = this.LocRM.GetString("LIV_MNU_STREAM2");
                            this.cmnStreamControl3.Text = this.LocRM.GetString("LIV_MNU_STREAM3");
                            this.cmnStreamControl4.Text = this.LocRM.GetString("LIV_MNU_STREAM4");
                        }

                        // The drop-down is rebuilt on each pass: it is emptied here and refilled
                        // below only with the streams this camera offers. Items added for a
                        // previously selected camera therefore do not linger.
                        this.cmnStreamControl.DropDownItems.Clear();

                        // メニュー使用可に設定                           
                        this.cmnStreamControl.Enabled = true;

                        // 設定されているストリームに応じてメニューにチェックする
                        this.cmnStreamControl1.Checked = false;
                        // Every stream check mark and both privacy guard choices are cleared
                        // first, so the loop can set the one matching StreamType. If no offered
                        // stream matches, nothing ends up checked.
                        this.cmnStreamControl2.Checked = false;
                        this.cmnStreamControl3.Checked = false;
                        this.cmnStreamControl4.Checked = false;
                        this.cmnStreamControlorg.Checked = false;

                        //プライバシーガード状態変更の場合
                        this.cmnPrivacyGuardOff.Checked = false;
                        this.cmnPrivacyGuardOn.Checked = false;

                        // Items are added in the order the stream list gives them. Any value other
                        // than STREAM1 to STREAM4 falls to default and adds nothing. For example,
                        // a list holding STREAM1 and STREAM3 while the area plays STREAM3 adds
                        // items 1 and 3 and checks item 3.
                        foreach (Logic.Equipments.StreamType streamType in streamTypes)
                        {
                            switch (streamType)
                            {
                                case Logic.Equipments.StreamType.STREAM1:
                                    this.cmnStreamControl.DropDownItems.Add(this.cmnStreamControl1);

                                    // The enum is cast to int and compared with the raw number
                                    // from the video control, so the enum's numeric values must
                                    // match the control's stream numbering for a check mark to
                                    // appear.
                                    if (StreamType == (int)streamType)
                                    {
                                        this.cmnStreamControl1.Checked = true;
                                    }
                                    break;
                                case Logic.Equipments.StreamType.STREAM2:
                                    this.cmnStreamControl.DropDownItems.Add(this.cmnStreamControl2);

                                    if (StreamType == (int)streamType)
                                    {
                                        this.cmnStreamControl2.Checked = true;
                                    }
                                    break;
                                case Logic.Equipments.StreamType.STREAM3:
                                    this.cmnStreamControl.DropDownItems.Add(this.cmnStreamControl3);

                                    if (StreamType == (int)streamType)
                                    {
                                        this.cmnStreamControl3.Checked = true;
                                    }
                                    break;
                                case Logic.Equipments.StreamType.STREAM4:
                                    this.cmnStreamControl.DropDownItems.Add(this.cmnStreamControl4);

                                    if (StreamType == (int)streamType)
                                    {
                                        this.cmnStreamControl4.Checked = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        //PrivacyGuard対応の時、メニューの表示
                        if (cm.AIPrivacyGuard >= (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF
                            && PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                        {
                            // With privacy guard, the checked stream decides which half of each
                            // pair stays. A check on 1 or 3 means guard off and drops items 2 and
                            // 4; a check on 2 or 4 means guard on and drops items 1 and 3.
                            // Contains is tested first because a stream may never have been added.
                            // With nothing checked, both halves stay.
                            if (this.cmnStreamControl1.Checked || this.cmnStreamControl3.Checked)
                            {
                                //プライバシーガードOFF状態
                                this.cmnPrivacyGuardOff.Checked = true;

                                //ストリーム1/2、3/4は非表示
                                if (this.cmnStreamControl.DropDownItems.Contains(this.cmnStreamControl2))
                                {
                                    this.cmnStreamControl.DropDownItems.Remove(this.cmnStreamControl2);
                                }

                                if (this.cmnStreamControl.DropDownItems.Contains(this.cmnStreamControl4))
                                {
                                    this.cmnStreamControl.DropDownItems.Remove(this.cmnStreamControl4);
                                }
                            }
                            else if (this.cmnStreamControl2.Checked || this.cmnStreamControl4.Checked)
                            {
                                //プライバシーガードON状態
                                this.cmnPrivacyGuardOn.Checked = true;

                                //ストリーム1、3は非表示
                                if (this.cmnStreamControl.DropDownItems.Contains(this.cmnStreamControl1))
                                {
                                    this.cmnStreamControl.DropDownItems.Remove(this.cmnStreamControl1);
                                }

                                if (this.cmnStreamControl.DropDownItems.Contains(this.cmnStreamControl3))
                                {
                                    this.cmnStreamControl.DropDownItems.Remove(this.cmnStreamControl3);
                                }
                            }
                        }

                        // On this path cmnStreamControlorg is appended after any removals, so it
                        // ends every rebuilt Live drop-down.
                        this.cmnStreamControl.DropDownItems.Add(this.cmnStreamControlorg);

                        // 処理終了
                        return;
                    }
                }
                else if (this.uiaImageArea.SelectAreaInfo.equipmentType == 0)
                {
                    // 使用不可に設定
                    this.cmnStreamControl.Enabled = false;
                    // Reached when the equipment type is 0 but getTarget is not 2. Streams cannot
                    // be chosen, yet the privacy guard submenu may still be shown for the area's
                    // camera below.
                    this.cmnStreamControl1.Checked = false;
                    this.cmnStreamControl2.Checked = false;
                    this.cmnStreamControl3.Checked = false;
                    this.cmnStreamControl4.Checked = false;
                    this.cmnStreamControlorg.Checked = false;

                    //PrivacyGuardを非表示
                    this.cmnPrivacyGuard.Visible = false;

                    //PrivacyGuard情報を取得
                    this.cmnPrivacyGuardOff.Checked = false;
                    this.cmnPrivacyGuardOn.Checked = false;

                    // 選択分割領域のがカメラInfoを取得する
                    CameraModel cm = null;

                    // 対象カメラの情報を取得          
                    ASDBRemoteObjectWrapper.GetCameraInfo(this.uiaImageArea.SelectAreaInfo.cameraID, ref cm);

                    // The submenu appears only if all three conditions hold: a camera record
                    // exists, its AIPrivacyGuard value is at least ENABLE_PrivacyGuard_OFF, and
                    // the user has the aiPrivacyGuard permission.
                    if (cm != null && cm.AIPrivacyGuard >= (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF
                    && PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                    {
                        //PrivacyGuardメニューを表示
                        this.cmnPrivacyGuard.Visible = true;

                        // Only the exact OFF and ON values set a check mark. Any other qualifying
                        // value shows the submenu with neither choice checked.
                        if (cm.AIPrivacyGuard == (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF)
                        {
                            //プライバシーガードOFF状態
                            this.cmnPrivacyGuardOff.Checked = true;
                        }
                        else if (cm.AIPrivacyGuard == (int)AIPrivacyGuard.ENABLE_PrivacyGuard_ON)
                        {
                            //プライバシーガードON状態
                            this.cmnPrivacyGuardOn.Checked = true;
                        }
                    }
                }
            }
            else if (ImageAreaUC.PlayStateType.Play == this.uiaImageArea.PlayState)
            {
                //通常時はメニューを見えなくする                
                string iconType = null;
                // An equipmentID of 0 (the int default) skips the lookup and leaves iconType null.
                // None of the model lists below match, so the stream menu is disabled.
                if (this.uiaImageArea.SelectAreaInfo.equipmentID != default(int))
                {
                    iconType = EquipmentManager.Instance.GetInfo(this.uiaImageArea.SelectAreaInfo.equipmentID, "IconType", null);
                }

                // NX機の場合
                if (iconType == "NX400" || iconType == "NX200" || iconType == "NX300" || iconType == "NX100")
                {
                    IVideoActiveX activeX = null;
                    // As in the Live branch, a missing video control or camera record leaves the
                    // stream menu untouched for these models.
                    this.uiaImageArea.CheckCroppingAreaEnable(this.uiaImageArea.SelectPositon, out activeX);

                    // 選択分割領域のカメラInfoを取得する
                    CameraModel cm = null;
                    ASDBRemoteObjectWrapper.GetCameraInfo(this.uiaImageArea.SelectAreaInfo.cameraID, ref cm);

                    // カメラInfoが取得できた場合
                    if (cm != null && activeX != null)
                    {
                        // 再生中はストリームメニューを表示する
                        this.cmnStreamControl.DropDownItems.Clear();

                        // Playback offers only streams 1 and 2 plus cmnStreamControlorg, replacing
                        // whatever the Live branch built. Items 3, 4 and cmnStreamControlorg are
                        // unchecked so a Live check mark cannot carry over.
                        this.cmnStreamControl.DropDownItems.AddRange(new ToolStripItem[]{this.cmnStreamControl1, this.cmnStreamControl2, this.cmnStreamControlorg}); 
                        
                        this.cmnStreamControl.Enabled = true;                                   

                        // 設定されているストリームに応じてメニューにチェックする
                        this.cmnStreamControl3.Checked = false;
                        this.cmnStreamControl4.Checked = false;
                        this.cmnStreamControlorg.Checked = false;
                        // A PlayStreamType other than 1 or 2 leaves the stream 1 and 2 check marks
                        // as they were.
                        if (this.uiaImageArea.PlayStreamType == 1)
                        {
                            this.cmnStreamControl1.Checked = true;
                            this.cmnStreamControl2.Checked = false;
                        }
                        else if (this.uiaImageArea.PlayStreamType == 2)
                        {
                            this.cmnStreamControl1.Checked = false;
                            this.cmnStreamControl2.Checked = true;
                        }

                        // ストリームコントロールメニューのメニュー名適用のメニュー名の変更
                        this.cmnStreamControl1.Text = this.LocRM.GetString("PLY_MNU_STREAM1");
                        // Playback labels overwrite the Live labels. The Live branch sets its own
                        // labels again the next time it reaches its label step.
                        this.cmnStreamControl2.Text = this.LocRM.GetString("PLY_MNU_STREAM2");
                    }
                }
                else if (iconType == "NU101" || iconType == "NU201" || iconType == "NU300" || iconType == "NU301" || iconType == "NX210" || iconType == "NX310" || iconType == "NX410" || iconType == "NX510")
                {
                    // ストリームコントロールを非表示
                    this.cmnStreamControl.Enabled = false;
                    // These models get the same disabled, unchecked stream menu as the unlisted
                    // models in the next branch.
                    this.cmnStreamControl1.Checked = false;
                    this.cmnStreamControl2.Checked = false;
                    this.cmnStreamControl3.Checked = false;
                    this.cmnStreamControl4.Checked = false;
                    this.cmnStreamControlorg.Checked = false;
                }
                else
                {
                    // ストリームコントロールを非表示
                    this.cmnStreamControl.Enabled = false;
                    this.cmnStreamControl1.Checked = false;
                    this.cmnStreamControl2.Checked = false;
                    this.cmnStreamControl3.Checked = false;
                    this.cmnStreamControl4.Checked = false;
                    this.cmnStreamControlorg.Checked = false;
                }

                //PrivacyGuard
                this.cmnPrivacyGuard.Visible = false;
                // The privacy guard submenu is reset and rebuilt for every playback area, whatever
                // its model. It uses a separate camera lookup from the NX one above, so it runs
                // even when iconType matched nothing.
                this.cmnPrivacyGuardOff.Checked = false;
                this.cmnPrivacyGuardOn.Checked = false;
                // 選択分割領域のがカメラInfoを取得する
                Logic.DataModel.OperationDataModel.CameraModel cm1 = null;

                // 対象カメラの情報を取得          
                ASDBRemoteObjectWrapper.GetCameraInfo(this.uiaImageArea.SelectAreaInfo.cameraID, ref cm1);

                // Same rule as the Live equipment-type-0 branch. The submenu needs a camera
                // record, an AIPrivacyGuard value of at least ENABLE_PrivacyGuard_OFF and the
                // aiPrivacyGuard permission, and only the exact OFF or ON value gets a check.
                if (cm1 != null && cm1.AIPrivacyGuard >= (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF
                && PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                {
                    //PrivacyGuardメニューを表示
                    this.cmnPrivacyGuard.Visible = true;

                    if (cm1.AIPrivacyGuard == (int)AIPrivacyGuard.ENABLE_PrivacyGuard_OFF)
                    {
                        //プライバシーガードOFF状態
                        this.cmnPrivacyGuardOff.Checked = true;
                    }
                    else if (cm1.AIPrivacyGuard == (int)AIPrivacyGuard.ENABLE_PrivacyGuard_ON)
                    {
                        //プライバシーガードON状態
                        this.cmnPrivacyGuardOn.Checked = true;
                    }
                }
            }
            else if (this.uiaImageArea.PlayState == ImageAreaUC.PlayStateType.PlaySD)
            {
                // ストリームコントロールを非表示
                this.cmnStreamControl.Enabled = false;
                // SD playback never offers stream selection. Here only the submenu is hidden; its
                // On/Off check marks keep their previous values. Any play state other than Live,
                // Play and PlaySD leaves the whole menu as it was.
                this.cmnStreamControl1.Checked = false;
                this.cmnStreamControl2.Checked = false;
                this.cmnStreamControl3.Checked = false;
                this.cmnStreamControl4.Checked = false;
                this.cmnStreamControlorg.Checked = false;

                //PrivacyGuardを非表示
                this.cmnPrivacyGuard.Visible = false;
            }
        }

        /// <summary>
        /// メニュー「静止画保存」リスナー(有線)
        /// 表示された静止画をJpegファイルに保存する
        ///</summary>
        ///<param name="sender">オブジェクト</param>
        ///<param name="e">UIイベント</param>
        private void cmnStillPicturePreservation_Click(object sender, EventArgs e)
        {
            // fileFormat 0 means JPEG and 1 means BMP. It picks the image source, the file name
            // extension, the dialog filter and the encoder used below.
            int fileFormat;
            VideoImage videoImage;

            //BMP画像の保存ができるかを調べる
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageSave") == 0 || this.uiaImageArea.SelectAreaInfo.iconType == "VI" && this.uiaImageArea.SelectAreaInfo.getTarget == 1)
            {
                // JPEG is chosen when the ImageSave registry value is 0, or when the area's
                // iconType is "VI" with getTarget 1. Because && binds tighter than ||, that second
                // case needs both of its conditions and applies whatever the registry says.
                fileFormat = 0;
            }
            else
            {
                fileFormat = 1;
            }

            // 静止画像の保存
            if (fileFormat == 0 || (fileFormat == 1 && CroppingComponent.Instance.CroppingMode != -1))
            {
                // JPEG, or BMP while a cropping mode is active (CroppingMode not -1), takes
                // GetVideoImage. BMP without cropping takes GetVideoDecodeImage instead.
                videoImage = this.uiaImageArea.GetVideoImage(this.uiaImageArea.SelectPositon);
            }
            else
            {
                videoImage = this.uiaImageArea.GetVideoDecodeImage(this.uiaImageArea.SelectPositon);
            }

            // A null image means nothing could be captured. Only the warning at the end is shown:
            // no client is notified, the form stays enabled and no dialog opens.
            if (videoImage != null)
            {
                // 画像の表示日時を取得する
                AsDateTime dt = videoImage.PrintDateTime;

                //未想定画像の場合は新たにAsDateTimeを作成する
                if (dt == null)
                {
                    // An image without a display time falls back to the current time, so a default
                    // file name can still be built.
                    dt = AsDateTime.FromNow();
                }

                //静止画保存が始まったら、パネル押下等を無効化処理通知
                Thread thread = new Thread(() =>
                {
                    // Runs on a new thread so the UI thread does not wait on the client calls.
                    // Each connected client receives enabledFlag false, blocking its panel input
                    // while the save dialog is open. The thread is not joined, so these calls may
                    // still be running when the dialog appears.
                    APLog.SeqArrowLiveIpToOpe("ClFormEnableSetNty");
                    foreach (IClient clientIp in ServerImpl.Clients)
                    {
                        ClFormEnableSetNtyData clientIpParam = new ClFormEnableSetNtyData();
                        clientIpParam.enabledFlag = false;
                        clientIp.ClFormEnableSetNty(clientIpParam);
                    }
                });
                thread.Start();

                //自分自身をフォーカスアクティブにする
                this.Focus();

                //子プロセスを無効にする
                this.Enabled = false;

                //保存先、ファイル名を決定するためのダイアログを表示する
                SaveFileDialog sfd = new SaveFileDialog();

                //ダイアログの初期ディレクトリを決定する
                sfd.InitialDirectory = _saveFileDialogSaveDirectory;

                //ファイル名　"画像の表示日時" + "年月日時分秒.jpg"         
                sfd.FileName = dt.LocalTime.Year.ToString("0000") + dt.LocalTime.Month.ToString("00") + dt.LocalTime.Day.ToString("00") + dt.LocalTime.Hour.ToString("00") + dt.LocalTime.Minute.ToString("00");

                //保存形式によってファイル名を変更する
                if (fileFormat == 0)
                {
                    // The default name is the local display time as a four-digit year followed by
                    // a two-digit month, day, hour, minute and second, plus the format's
                    // extension. For example, a second value of 7 is written as 07.
                    sfd.FileName = sfd.FileName + dt.LocalTime.Second.ToString("00") + ".jpg";
                    sfd.DefaultExt = "jpg";
                    sfd.Filter = this.LocRM.GetString("MF_ETC_FILETYPE") + "|*.jpg";
                }
                else
                {
                    sfd.FileName = sfd.FileName + dt.LocalTime.Second.ToString("00") + ".bmp";
                    sfd.DefaultExt = "bmp";
                    sfd.Filter = this.LocRM.GetString("MF_ETC_BMPFILETYPE") + "|*.bmp";
                }

                //拡張子が無い場合は自動的に拡張子をファイル名に添付する
                sfd.AddExtension = true;

                //既存ファイルと重複している際に警告する
                sfd.OverwritePrompt = true;

                //存在しないパスへの指定ができないようにする
                sfd.CheckPathExists = true;

                // Cancelling skips the save but still falls through to the cleanup below. That
                // cleanup disposes the image and re-enables the form and the clients.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // 初期化
                    bool fileExist = false;
                    try
                    {
                        // The chosen folder becomes the starting folder of the next save dialog,
                        // even if the save itself then fails.
                        _saveFileDialogSaveDirectory = Path.GetDirectoryName(sfd.FileName);

                        //保存先に既にファイルがあるかどうかを取得する
                        fileExist = File.Exists(sfd.FileName);

                        //JPEG形式の場合
                        if (fileFormat == 0)
                        {
                            // Image.Save replaces an existing file. The dialog's overwrite prompt
                            // has already asked the user about that.
                            videoImage.Image.Save(sfd.FileName, ImageFormat.Jpeg);
                        }
                        else
                        {
                            //BMP形式かその他の場合
                            videoImage.Image.Save(sfd.FileName, ImageFormat.Bmp);
                        }

                        //操作ログ
                        OperationLogWriterLap("OPE_LOG_IMG_SAVE", true, true, false, false);
                    }
                    catch (OutOfMemoryException exception)
                    {
                        // 例外発生ログ
                        APLog.PrintEx("TRACE", default(APLog.LogLevel), "OutOfMemoryException発生の為、子プロセス終了 ex=" + exception.ToString());

                        //強制的に終了
                        APLog.Close();
                        // Out of memory closes the log and ends the whole process with exit code
                        // 0. The form and the clients are not re-enabled first.
                        Environment.Exit(0);
                    }
                    catch (Exception exception)
                    {
                        //エラーログを書く
                        APLog.Print("MainForm", APLog.LogLevel.ERR, "mnuStillPicturePreservation_Click ex=" + exception.Message);

                        //ファイルを消す
                        try
                        {
                            // The file is deleted only if it did not exist before this save, so a
                            // failure never deletes a file the user already had. Errors from the
                            // delete itself are ignored before the warning is shown.
                            if (!fileExist)
                            {
                                File.Delete(sfd.FileName);
                            }
                        }
                        catch
                        {
                        }

                        //エラーメッセージを表示する
                        MessageBox.Show(
                            this.LocRM.GetString("MF_MSG_SAVE_ERR"),
                            this.LocRM.GetString("MF_MSG_SAVE_TITLE"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                //使ったダイアログを捨てる
                sfd.Dispose();
                // After this point the image is disposed in every outcome except the out-of-memory
                // exit, so it must not be used again.
                sfd = null;

                //画像をクリアしておく
                videoImage.Image.Dispose();

                //子プロセスを有効にする
                this.Enabled = true;

                //保存が終わったら、パネル押下等を有効化処理通知
                Thread thread2 = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClFormEnableSetNty");
                    foreach (IClient clientIp in ServerImpl.Clients)
                    {
                        ClFormEnableSetNtyData clientIpParam = new ClFormEnableSetNtyData();
                        clientIpParam.enabledFlag = true;
                        clientIp.ClFormEnableSetNty(clientIpParam);
                    }
                });
                // Mirrors the earlier notification with enabledFlag true, again on its own thread
                // that is not joined.
                thread2.Start();
            }
            else
            {
                //取得できない旨をメッセージとして表示する
                MessageBox.Show(
                    this.LocRM.GetString("MF_MSG_IMAGE_GET_ERR"),
                    this.LocRM.GetString("MF_MSG_SAVE_TITLE"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }
        }

        /// <summary>
        /// メニュー「印刷」リスナー(有線)
        /// 表示された静止画をページ単位で印刷する
        /// </summary>
        ///<param name="sender">オブジェクト</param>
        ///<param name="e">UIイベント</param>
        private void cmnPrint_Click(object sender, EventArgs e)
        {
            //プリンタの設定情報を取得する
            PrinterSettings printerSettings = new PrinterSettings();

            VideoImage videoImage;

            // PrinterSettings describes the default printer. Printing proceeds only when that
            // printer is valid and is not a plotter; otherwise the printer error at the end is
            // shown.
            if (printerSettings.IsValid && !printerSettings.IsPlotter)
            {
                 // Printing always uses GetVideoImage, whereas the save command may use the
                 // decoded image.
                 videoImage= this.uiaImageArea.GetVideoImage(this.uiaImageArea.SelectPositon);

                if(videoImage != null)
                {
                    // The time string stays empty when the image has no display time. The print
                    // form then gets an empty string rather than the current time the save command
                    // falls back to.
                    string imageTiem = string.Empty;
                    if(null != videoImage.PrintDateTime)
                    {
                        imageTiem = this._asDateformatter.FormatDateTime(videoImage.PrintDateTime);
                    }
                    //印刷が始まったら、パネル押下等を無効化処理通知
                    Thread thread = new Thread(() =>
                    {
                        // Same disable notification as the save command: every client gets
                        // enabledFlag false from a thread that is not joined.
                        APLog.SeqArrowLiveIpToOpe("ClFormEnableSetNty");
                        foreach (IClient clientIp in ServerImpl.Clients)
                        {
                            ClFormEnableSetNtyData clientIpParam = new ClFormEnableSetNtyData();
                            clientIpParam.enabledFlag = false;
                            clientIp.ClFormEnableSetNty(clientIpParam);
                        }
                    });
                    thread.Start();

                    //自分自身をフォーカスアクティブにする
                    this.Focus();

                    //子プロセスを無効にする
                    this.Enabled = false;

                    // PrintForm is created and shown modally on its own thread rather than on the
                    // UI thread.
                    Thread SendData = new Thread(()=>
                    {
                        // The form receives the image, the area's equipment and camera names and
                        // IDs, the formatted time and the image area's ControlScale. These values
                        // are read on the worker thread when it runs.
                        PrintForm frm = new PrintForm(videoImage.Image, this.uiaImageArea.SelectAreaInfo.equipmentName,
                                                      this.uiaImageArea.SelectAreaInfo.cameraName, imageTiem,uiaImageArea.SelectAreaInfo.equipmentID,uiaImageArea.SelectAreaInfo.cameraID,this.uiaImageArea.ControlScale,false);
                        
                        frm.ShowDialog();
                        // The form is disposed on the thread that created it, once ShowDialog
                        // returns.
                        frm.Dispose();
                    });

                    SendData.Start();
                    // Join blocks the UI thread until the print dialog closes, so this form's
                    // message loop does not run meanwhile. It must stay before the Dispose below,
                    // because the print form holds the image until then.
                    SendData.Join();

                    videoImage.Image.Dispose();

                    //子プロセスを有効にする
                    this.Enabled = true;

                    //印刷が終わったら、パネル押下等を有効化処理通知
                    Thread thread2 = new Thread(() =>
                    {
                        APLog.SeqArrowLiveIpToOpe("ClFormEnableSetNty");
                        foreach (IClient clientIp in ServerImpl.Clients)
                        {
                            ClFormEnableSetNtyData clientIpParam = new ClFormEnableSetNtyData();
                            clientIpParam.enabledFlag = true;
                            clientIp.ClFormEnableSetNty(clientIpParam);
                        }
                    });
                    // Re-enables client input once printing is done, from a thread that is not
                    // joined.
                    thread2.Start();
                }else
                {
                    // Shown when no image could be captured from the selected area. The form and
                    // the clients are left enabled.
                    MessageBox.Show(this.LocRM.GetString("MF_MSG_IMAGE_GET_ERR"), this.LocRM.GetString("MF_MSG_PRINT_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Shown when the default printer is invalid or is a plotter.
                MessageBox.Show(this.LocRM.GetString("PRINT_MSG_IMAGE_ERR"), this.LocRM.GetString("PRINT_MSG_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 子メニュー「等倍」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnElectronicZoom1_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_ZOOM_1", true, true, false, false);

            //メニュー情報を更新する
            this.uiaImageArea.OperatesCameraElectronicZoom(this.uiaImageArea.SelectPositon, ImageAreaUC.ElectronicZoomType.OneTimes);
            // The four zoom items act as a radio group: each handler checks its own item and
            // clears the other three after applying the zoom to the selected area.
            this.cmnElectronicZoom1.Checked = true;
            this.cmnElectronicZoom2.Checked = false;
            this.cmnElectronicZoom4.Checked = false;
            this.cmnElectronicZoom8.Checked = false;

            // 音声抽出表示モードの判定
            if (this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP
                && this._LiveMonitorIPIdx == (int)MonitorControlSAmainformIndexIP.m_formIndex)
            {
                // 音声抽出アイコン表示可否
                bool exAudioEnabled = this.uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);

                // 音声抽出アイコンの常時表示モードの場合
                if (this._exAudioIconAlwaysDispleayMode)
                {
                    // The extraction-audio state is computed only for the IP main form instance
                    // and applied only in always-display mode. Outside that mode this handler
                    // leaves the icon mode unchanged.
                    this.uiaImageArea.SetExtractionAudioMode(exAudioEnabled);
                }
            }
        }

        /// <summary>
        /// 子メニュー「２倍」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnElectronicZoom2_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_ZOOM_2", true, true, false, false);

            // 顔画像マーク削除
            // 顔検出ライセンスが有効 かつ 顔検出オペレートが可能な場合
            if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.FaceDetection) &&
                PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION) &&
                this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP)
            {
                // Face frames are removed before zooming in only if the face detection option is
                // licensed, the user may operate face detection, and this is the IP main form. The
                // 1x handler does not remove them.
                this.uiaImageArea.DeleteFaceFrame();
            }

            //メニュー情報を更新する
            this.uiaImageArea.OperatesCameraElectronicZoom(this.uiaImageArea.SelectPositon, ImageAreaUC.ElectronicZoomType.TwoTimes);
            this.cmnElectronicZoom1.Checked = false;
            this.cmnElectronicZoom2.Checked = true;
            this.cmnElectronicZoom4.Checked = false;
            this.cmnElectronicZoom8.Checked = false;

            // 音声抽出表示モードの判定
            if (this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP
                && this._LiveMonitorIPIdx == (int)MonitorControlSAmainformIndexIP.m_formIndex)
            {
                // 音声抽出アイコン表示可否
                bool exAudioEnabled = this.uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);

                // 音声抽出アイコンの常時表示モードの場合
                if (this._exAudioIconAlwaysDispleayMode)
                {
                    // Same extraction-audio step as the 1x handler, run after the 2x zoom call.
                    this.uiaImageArea.SetExtractionAudioMode(exAudioEnabled);
                }
            }
        }

        /// <summary>
        /// 子メニュー「４倍」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnElectronicZoom4_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_ZOOM_4", true, true, false, false);

            // 顔画像マーク削除
            // 顔検出ライセンスが有効 かつ 顔検出オペレートが可能な場合
            if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.FaceDetection) &&
                PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION) &&
                this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP)
            {
                // Same face-frame removal as the 2x handler, with the same three conditions.
                this.uiaImageArea.DeleteFaceFrame();
            }

            //メニュー情報を更新する
            this.uiaImageArea.OperatesCameraElectronicZoom(this.uiaImageArea.SelectPositon, ImageAreaUC.ElectronicZoomType.FourTimes);
            this.cmnElectronicZoom1.Checked = false;
            this.cmnElectronicZoom2.Checked = false;
            this.cmnElectronicZoom4.Checked = true;
            this.cmnElectronicZoom8.Checked = false;

            // 音声抽出表示モードの判定
            if (this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP
                && this._LiveMonitorIPIdx == (int)MonitorControlSAmainformIndexIP.m_formIndex)
            {
                // 音声抽出アイコン表示可否
                bool exAudioEnabled = this.uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);

                // 音声抽出アイコンの常時表示モードの場合
                if (this._exAudioIconAlwaysDispleayMode)
                {
                    // Same extraction-audio step, run after the 4x zoom call.
                    this.uiaImageArea.SetExtractionAudioMode(exAudioEnabled);
                }
            }
        }

        /// <summary>
        /// 子メニュー「８倍」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnElectronicZoom8_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_ZOOM_8", true, true, false, false);

            // 顔画像マーク削除
            // 顔検出ライセンスが有効 かつ 顔検出オペレートが可能な場合
            if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.FaceDetection) &&
                PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION) &&
                this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP)
            {
                // Same face-frame removal as the 2x handler, done before the 8x zoom is applied.
                this.uiaImageArea.DeleteFaceFrame();
            }

            //メニュー情報を更新する
            this.uiaImageArea.OperatesCameraElectronicZoom(this.uiaImageArea.SelectPositon, ImageAreaUC.ElectronicZoomType.EightTimes);
            this.cmnElectronicZoom1.Checked = false;
            this.cmnElectronicZoom2.Checked = false;
            this.cmnElectronicZoom4.Checked = false;
            this.cmnElectronicZoom8.Checked = true;

            // 音声抽出表示モードの判定
            if (this._LiveMonitorIdx == (int)MonitorControlSAMainformIndexBasic.MianformIndexIP
                && this._LiveMonitorIPIdx == (int)MonitorControlSAmainformIndexIP.m_formIndex)
            {
                // 音声抽出アイコン表示可否
                bool exAudioEnabled = this.uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);

                // 音声抽出アイコンの常時表示モードの場合
                if (this._exAudioIconAlwaysDispleayMode)
                {
                    // Same extraction-audio step, run after the 8x zoom call.
                    this.uiaImageArea.SetExtractionAudioMode(exAudioEnabled);
                }
            }
        }
        /// <summary>
        /// 子メニュー「ストリーム1」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnStreamControl1_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_1", true, true, false, false);

            // In Live this restarts the selected area's live video with STREAM1. In any other
            // state, PlaySD included, it restarts playback from the current play time.
            ImageAreaUC.ImageInfo areaInfo;

            // Live
            if (this.uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                areaInfo = this.uiaImageArea.SelectAreaInfo;

                // areaInfo starts from the selected area's info; only streamType is replaced
                // before StartLiveSingularImage restarts that area.
                areaInfo.streamType = (int)Logic.Equipments.StreamType.STREAM1;

                // 選択領域ストリーム制御
                this.uiaImageArea.StartLiveSingularImage(areaInfo);
            }
            // 再生
            else
            {
                //再生している時間を取得する
                AsDateTime time = this.uiaImageArea.Playtime;

                // With no current play time nothing happens. Otherwise playback stops and resumes
                // at the same time. The last GoToPlay argument is false here and true in the
                // stream 2 handler, and the other stream item's check mark is cleared by hand.
                if (time != null)
                {
                    this.uiaImageArea.StopPlay();
                    this.uiaImageArea.GoToPlay(time, Logic.Equipments.SdSearchStatus.NONE, false);
                    this.cmnStreamControl2.Checked = false;
                }
            }
        }

        /// <summary>
        /// 子メニュー「ストリーム2」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnStreamControl2_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_2", true, true, false, false);

            // Live
            if (this.uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                ImageAreaUC.ImageInfo areaInfo = this.uiaImageArea.SelectAreaInfo;

                areaInfo.streamType = (int)Logic.Equipments.StreamType.STREAM2;

                // 選択領域ストリーム制御
                this.uiaImageArea.StartLiveSingularImage(areaInfo);
            }
            // 再生
            else if (this.uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
            {
                //再生している時間を取得する
                AsDateTime time = this.uiaImageArea.Playtime;

                // Unlike the stream 1 handler, playback is restarted only in the Play state.
                // PlaySD and any other state do nothing.
                if (time != null)
                {
                    this.uiaImageArea.StopPlay();
                    this.uiaImageArea.GoToPlay(time, Logic.Equipments.SdSearchStatus.NONE, true);
                    this.cmnStreamControl1.Checked = false;
                }
            }
        }

        /// <summary>
        /// 子メニュー「ストリーム3」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnStreamControl3_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_3", true, true, false, false);

            // Only ChangeStreamControl's Live branch adds items 3 and 4 to the drop-down, so this
            // handler restarts live video with STREAM3 without checking the play state.
            ImageAreaUC.ImageInfo areaInfo = this.uiaImageArea.SelectAreaInfo;

            areaInfo.streamType = (int)Logic.Equipments.StreamType.STREAM3;

            // 選択領域ストリーム制御
            this.uiaImageArea.StartLiveSingularImage(areaInfo);
        }

        /// <summary>
        /// 子メニュー「ストリーム4」リスナー(有線)
        /// <summary>
        /// <param name="sender">オブジェクト<param>
        /// <param name="e">UIイベント<param>
        private void cmnStreamControl4_Click(object sender, EventArgs e)
        {
            //操作ログ
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_4", true, true, false, false);

            ImageAreaUC.ImageInfo areaInfo = this.uiaImageArea.SelectAreaInfo;

            // Same as the stream 3 handler, with STREAM4 as the requested stream type.
            areaInfo.streamType = (int)Logic.Equipments.StreamType.STREAM4;

            // 選択領域ストリーム制御
            this.uiaImageArea.StartLiveSingularImage(areaInfo);
        }
    }
}
