/*
 * Handles a node dropped onto the registration tree of the camera register control. The node is
 * taken from the drag data and checked by type, against its parent and against the nodes already
 * registered. An accepted node is registered if needed and marked as checked. Its advanced view
 * model is then refreshed: search and catalog names, compression choices, stream 1 to 4
 * resolutions, image rotation and audio recording items, mostly derived from the parent recorder's
 * model ID. The drag source held in the TreeView's Tag is cleared before any of this, and a
 * rejected drop undoes its background change. Errors in the refresh are logged as warnings; any
 * other error goes to dropCatchMethod.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public partial class AdvancedSettingInnerCameraRegister : UserControl
    {
        /// <summary>
        /// Static and not readonly, so all instances of the control share this one value and an
        /// assignment from any instance changes it for all.
        /// </summary>
        private static double MINIMUM_DRAGDISTANCE = 10;

        /// <summary>
        /// Only three paths stop early: the drag data is not a tree node, the node type is not
        /// accepted, or the node breaks the parent rules. Every other drop ends with
        /// SetCameraTreeNodeState, even when the settings refresh inside the inner try fails.
        /// </summary>
        private void RegistTree_Drop( object sender, DragEventArgs e )
        {
            try
            {
                // Returning here leaves the drag source untouched, because the Tag lookup below
                // has not run yet.
                if( !e.Data.GetDataPresent( typeof( AdvancedSettingTreeNodeViewModel ) ) ) { return; }

                // Despite its name, this holds the dragged node taken from the drag payload, not
                // the tree item under the pointer.
                var dropTarget = (AdvancedSettingTreeNodeViewModel)e.Data.GetData( typeof( AdvancedSettingTreeNodeViewModel ) );

                // DragDrop時にドラッグ元ノードの情報を保持しておくITreeDragAwareインスタンスを取得
                var dragNodeSource = ( ( TreeView )sender ).Tag as ITreeDragAware;
                // This runs before the type filter, so the drag source is cleared for every
                // tree-node drop, accepted or not.
                dragNodeSource.DropNodeFromClearance();

                // Only Child, Camera and CaptureDevice nodes go on to registration; every other type
                // ends here after the drag source has been cleared.
                if( dropTarget.EquipmentType != EquipmentSettingType.Child &&
                    dropTarget.EquipmentType != EquipmentSettingType.Camera &&
                    dropTarget.EquipmentType != EquipmentSettingType.CaptureDevice )
                {
                    return;
                }
                // １ｓｔキーを使っている場合また親機器と同一機種以外は無効とする
                if( ( dropTarget.Parent.NodeID > 0 && dropTarget.Parent.DispCatalogName != dropTarget.DispCatalogName ) ||
                    ( RegistTreeNodes.Any( data => data.NodeID == _allDeviceDic[dropTarget.NodeID].Parent.NodeID ) ) )
                {
                    // This is the rejection path. For example, a parent with NodeID 5 and catalog
                    // "A" holding a child with catalog "B" is refused. A node is also refused when
                    // a registered node already has the NodeID of its parent in _allDeviceDic. The
                    // node is marked, a message is shown, the drag background is restored and the
                    // buttons are reset, with nothing registered.
                    DeviceSettingRegisterPopup.Instance.CreateUnRequsetMark( dropTarget );
                    DeviceSettingRegisterPopup.Instance.CreateMessagePopup();
                    dragNodeSource.AbortDragingBackgroundChange();
                    SetInnerButtonStateByAll();
                    return;
                }
                // A node that is already registered skips Register but still goes through the
                // settings refresh below.
                if( !dropTarget.IsRegisted )
                {
                    if( RegistTreeNodes.Count == 0 )
                    {
                        // The argument is false only for the first registration into an empty
                        // RegistTreeNodes list.
                        Register( false );
                    }
                    else
                    {
                        Register( true );
                    }
                }
                // TreeViewNodeを親機器の子にする
                dropTarget.IsChecked = true;
                // Failures in this block are only logged as a warning, so SetCameraTreeNodeState
                // below still runs after a partial refresh.
                try
                {
                    // 選択された機器が子機器の場合親機器を検索
                    var parentNode = dropTarget.Parent.NodeID > 0 ? dropTarget.Parent : dropTarget;
                    /*Upon dropping the camera into the parent node and un bind the eqt with ivm, 
                     * if we try to drag another camera and register ,the parent server info is coming
                     * same as the previous eqt bind, so storing the current parent info for Registetree closing*/
                    dropTarget.AdvancedViewModel.ParentDeviceInfo = (EquipmentSettingDataModel)parentNode;
                    // This ID is taken from the parent's recorder catalog name. It drives the
                    // GXE100 check, the compression and resolution lists, and the audio items; an
                    // ID of 0 clears the audio list.
                    var recorderModelId = DeviceSettingAssistant.GetRecorderModelIDForSetBin( parentNode.RecorderInfo.DispCatalogName );

                    // IDCダウンロード
                    if( parentNode.EquipmentType == EquipmentSettingType.Recorder && dropTarget.EquipmentType == EquipmentSettingType.Camera &&
                        dropTarget.IsRegisted == false )
                    {
                        // Skips the GXE100 camera family unless the recorder model ID is 20000, so
                        // for that family on other recorders SearchModelName keeps its earlier
                        // value and later lookups use it.
                        // A camera dropped again after its removal already carries the suffix
                        // (and, below, so may its catalog name), so it is not appended twice.
                        if( ( recorderModelId == 20000 || !dropTarget.CamModel.DispCatalogName.Contains( "GXE100" ) ) &&
                            !dropTarget.AdvancedViewModel.SearchModelName.EndsWith( "-" + dropTarget.CamModel.EncChannelId ) )
                        {
                            // For example, catalog "ABC" on channel 2 gives "ABC-2". The EndsWith
                            // check above stops a repeat drop from turning this into "ABC-2-2".
                            dropTarget.AdvancedViewModel.SearchModelName = dropTarget.CamModel.DispCatalogName + "-" + dropTarget.CamModel.EncChannelId;
                        }
                    }
                    if( ( parentNode.EquipmentType == EquipmentSettingType.Recorder ) && ( dropTarget.IsRegisted == false ) )
                    {
                        if( dropTarget.AdvancedViewModel.FourStreamMode == 0 || dropTarget.AdvancedViewModel.FourStreamMode == 9 || dropTarget.AdvancedViewModel.FourStreamMode == 13 )
                        {
                            // For a recorder parent and an unregistered node, only FourStreamMode
                            // 0, 9 or 13 copies the search name into the catalog name. In the
                            // skipped GXE100 case, the name copied is the older SearchModelName.
                            dropTarget.CamModel.DispCatalogName = dropTarget.AdvancedViewModel.SearchModelName;
                        }
                    }
                    #region 解像度取得
                    // Capture devices take the else branch, which clears both choice lists and
                    // writes the fixed values 1 and 4.
                    if( dropTarget.EquipmentType != EquipmentSettingType.CaptureDevice )
                    {
                        var width = 0;
                        var height = 0;

                        // 解像度
                        var resolution = CameraSettingManager.Instance.GetResolutionByID( dropTarget.AdvancedViewModel.Stream1Resolution );
                        // If the lookup fails, width and height stay 0 and are passed to
                        // GetCamInfo as they are.
                        if( resolution != null )
                        {
                            width = resolution.width;
                            height = resolution.height;
                        }

                        var camInfo =
                            CameraSettingManager.Instance.GetCamInfo( dropTarget.AdvancedViewModel.SearchModelName, dropTarget.AdvancedViewModel.CompressionTechnology,
                                width, height ,dropTarget.AdvancedViewModel.SmartCoding, 
                                dropTarget.AdvancedViewModel.BaseModelName);
                        // Narrowing needs all three conditions: camera info was found, the search
                        // name is not a RecCapability name, and the base name is one.
                        if( camInfo != null &&
                            !RecCapabilityInfoManager.Instance.IsRecCapabilityName( dropTarget.AdvancedViewModel.SearchModelName ) &&
                            RecCapabilityInfoManager.Instance.IsRecCapabilityName( dropTarget.AdvancedViewModel.BaseModelName ) )
                        {
                            // RecCapabilityインスタンス生成用のカメラ情報が存在する場合、カメラ情報の間引き処理を行う
                            // RecCapability非対応のカメラを従属CHにつけた場合を抑止
                            APLog.PrintEx( "ASM300", APLog.LogLevel.DEBUG, "RecCapability対応カメラ間引き SearchModelName=" + dropTarget.AdvancedViewModel.SearchModelName + ", BaseModelName=" + dropTarget.AdvancedViewModel.BaseModelName + "　" );
                            // isRadar becomes true only for a millimeter wave radar model with a
                            // DeviceInfo channel above 0 that IsRadarCh accepts. Otherwise the
                            // frame rates are narrowed as for a camera, as the log line below
                            // states.
                            bool isRadar = false;
                            if( RadarCommon.IsMillimeterWaveRadar( dropTarget.AdvancedViewModel.SearchModelName ) )
                            {                                
                                if( dropTarget.AdvancedViewModel.DeviceInfo != null && dropTarget.AdvancedViewModel.DeviceInfo.EncChannelId > 0)
                                {
                                    isRadar = RadarCommon.IsRadarCh( dropTarget.AdvancedViewModel.DeviceInfo.EncChannelId );
                                    APLog.PrintEx( "ASM300", APLog.LogLevel.DEBUG, string.Format( "レーダーCH={0}", isRadar ) );
                                }
                                else
                                {
                                    APLog.PrintEx( "ASM300", APLog.LogLevel.DEBUG, "レーダーだがCH不明な為、カメラ用フレームレートを作成" );
                                }
                            }
                            // Rate, quality and resolution lists are each replaced with the
                            // narrowed result for the search model. The camInfo.resolution list
                            // produced here feeds the stream 1 resolution lookup below.
                            camInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList( dropTarget.AdvancedViewModel.SearchModelName, camInfo.rate, isRadar );
                            camInfo.quality = CapabilityInfoCommon.NarrowDownQualityList( dropTarget.AdvancedViewModel.SearchModelName, camInfo.quality );
                            camInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList( dropTarget.AdvancedViewModel.SearchModelName, camInfo.resolution
                                                                                              , dropTarget.AdvancedViewModel.CompressionTechnology, 1, "" );
                        }
                        #region Compression
                        // 機器の圧縮技術を更新
                        var compressType = dropTarget.AdvancedViewModel.CompressionTechnology;
                        // GetCompressType returns the choice list and may adjust compressType
                        // through ref. The adjusted value is written back before the resolution
                        // steps, which read CompressionTechnology through a byte cast to
                        // CompressType.
                        dropTarget.AdvancedViewModel.CompressionTechnologyItem =
                            DeviceSettingAssistant.GetCompressType( dropTarget.AdvancedViewModel.SearchModelName, recorderModelId,
                                parentNode.RecorderInfo.VersionNo, parentNode.RecorderInfo.DispCatalogName, parentNode.OffLineFlag,
                                ref compressType, dropTarget.AdvancedViewModel.DeviceInfo );
                        dropTarget.AdvancedViewModel.CompressionTechnology = compressType;
                        #endregion

                        #region ImagePattern
                        // This image mode is computed once and passed to every stream resolution
                        // lookup that follows.
                        var setDataImageMode = DeviceSettingAssistant.GetSetDataImageMode( dropTarget.AdvancedViewModel.SearchModelName, dropTarget.SetDataDic,
                            dropTarget.AdvancedViewModel.FourStreamMode, dropTarget.AdvancedViewModel.FourStreamModeDefault );
                        #endregion

                        #region Resolution
                        // 機器の解像度を更新
                        var resolutionID = dropTarget.AdvancedViewModel.Stream1Resolution;
                        // This depends on ParentDeviceInfo assigned above, so that assignment must
                        // stay before this step. The ref resolutionID may be changed to fit the
                        // new list, and it is stored back on the next line.
                        dropTarget.AdvancedViewModel.Stream1ResolutionItem =
                            DeviceSettingAssistant.GetMpegH264Resolution( dropTarget.AdvancedViewModel.SearchModelName, ( CompressType )( byte )dropTarget.AdvancedViewModel.CompressionTechnology,
                                0, 0,
                                dropTarget.AdvancedViewModel, dropTarget.AdvancedViewModel.ParentDeviceInfo.Version, dropTarget.AdvancedViewModel.ParentDeviceInfo.OffLineFlag, recorderModelId,
                                ref resolutionID, camInfo == null ? null : camInfo.resolution, dropTarget.AdvancedViewModel.BaseModelName, setDataImageMode );
                        dropTarget.AdvancedViewModel.Stream1Resolution = resolutionID;
                        // One variable serves streams 2 to 4. Each list call may overwrite it
                        // through ref, and each table call then uses the value from its own
                        // stream's list call.
                        var resolutionReferenceInterval = 0;
                        // Streams 2 to 4 are rebuilt only when their item list already exists.
                        // Each list is keyed on the updated Stream1Resolution and the stream index
                        // 2, 3 or 4.
                        if( dropTarget.AdvancedViewModel.Stream2ResolutionItem != null )
                        {
                            var resolutionListInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern( dropTarget.AdvancedViewModel.SearchModelName, ( CompressType )( byte )dropTarget.AdvancedViewModel.CompressionTechnology, 0, 0, dropTarget.AdvancedViewModel, recorderModelId, dropTarget.AdvancedViewModel.Stream1Resolution, ref resolutionReferenceInterval, dropTarget.AdvancedViewModel.BaseModelName, 2, setDataImageMode );

                            var resolutionid = dropTarget.AdvancedViewModel.Stream2Resolution;
                            // The flag is true only when both Stream1Resolution and FourStreamMode
                            // still equal their defaults. It goes in with this stream's default
                            // resolution, and resolutionid may be adjusted through ref.
                            dropTarget.AdvancedViewModel.Stream2ResolutionItem =
                                DeviceSettingAssistant.GetResolutionTableImagePattern( resolutionListInfo.resolutionlist,
                                (dropTarget.AdvancedViewModel.Stream1Resolution == dropTarget.AdvancedViewModel.Stream1ResolutionDefault && dropTarget.AdvancedViewModel.FourStreamMode == dropTarget.AdvancedViewModel.FourStreamModeDefault),
                                    dropTarget.AdvancedViewModel.Stream2ResolutionDefault, resolutionReferenceInterval, ref resolutionid );
                            dropTarget.AdvancedViewModel.Stream2Resolution = resolutionid;
                        }
                        if( dropTarget.AdvancedViewModel.Stream3ResolutionItem != null )
                        {
                            var resolutionListInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern( dropTarget.AdvancedViewModel.SearchModelName, ( CompressType )( byte )dropTarget.AdvancedViewModel.CompressionTechnology, 0, 0, dropTarget.AdvancedViewModel, recorderModelId, dropTarget.AdvancedViewModel.Stream1Resolution, ref resolutionReferenceInterval, dropTarget.AdvancedViewModel.BaseModelName, 3, setDataImageMode );

                            var resolutionid = dropTarget.AdvancedViewModel.Stream3Resolution;
                            dropTarget.AdvancedViewModel.Stream3ResolutionItem =
                                DeviceSettingAssistant.GetResolutionTableImagePattern( resolutionListInfo.resolutionlist,
                                (dropTarget.AdvancedViewModel.Stream1Resolution == dropTarget.AdvancedViewModel.Stream1ResolutionDefault && dropTarget.AdvancedViewModel.FourStreamMode == dropTarget.AdvancedViewModel.FourStreamModeDefault),
                                    dropTarget.AdvancedViewModel.Stream3ResolutionDefault, resolutionReferenceInterval, ref resolutionid );
                            dropTarget.AdvancedViewModel.Stream3Resolution = resolutionid;
                        }
                        if( dropTarget.AdvancedViewModel.Stream4ResolutionItem != null )
                        {
                            var resolutionListInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern( dropTarget.AdvancedViewModel.SearchModelName, ( CompressType )( byte )dropTarget.AdvancedViewModel.CompressionTechnology, 0, 0, dropTarget.AdvancedViewModel, recorderModelId, dropTarget.AdvancedViewModel.Stream1Resolution, ref resolutionReferenceInterval, dropTarget.AdvancedViewModel.BaseModelName, 4, setDataImageMode );

                            var resolutionid = dropTarget.AdvancedViewModel.Stream4Resolution;
                            dropTarget.AdvancedViewModel.Stream4ResolutionItem =
                                DeviceSettingAssistant.GetResolutionTableImagePattern( resolutionListInfo.resolutionlist,
                                (dropTarget.AdvancedViewModel.Stream1Resolution == dropTarget.AdvancedViewModel.Stream1ResolutionDefault && dropTarget.AdvancedViewModel.FourStreamMode == dropTarget.AdvancedViewModel.FourStreamModeDefault),
                                    dropTarget.AdvancedViewModel.Stream4ResolutionDefault, resolutionReferenceInterval, ref resolutionid );
                            dropTarget.AdvancedViewModel.Stream4Resolution = resolutionid;
                        }
                        if( dropTarget.AdvancedViewModel.ImageRotationItem != null )
                        {
                            // The current rotation is saved, and the property is set to -1 while
                            // the list is replaced. The saved value, possibly adjusted through ref
                            // for the new Stream1Resolution, is then written back.
                            var imageRoation = dropTarget.AdvancedViewModel.ImageRotation;
                            dropTarget.AdvancedViewModel.ImageRotation = -1;
                            dropTarget.AdvancedViewModel.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems( dropTarget.AdvancedViewModel.Stream1Resolution, ref imageRoation );
                            dropTarget.AdvancedViewModel.ImageRotation = imageRoation;
                        }
                        #endregion
                        #region 録音対応の変更により
                        // A recorder model ID of 0 leaves no audio choices. Any other ID rebuilds
                        // the list and resets the selection to 0.
                        if (recorderModelId == 0)
                        {
                            dropTarget.AdvancedViewModel.AudioRecordingItem = null;
                        }
                        else
                        {
                            dropTarget.AdvancedViewModel.AudioRecordingItem = DeviceSettingAssistant.CreateAudioRecordingItems(false, recorderModelId);
                            dropTarget.AdvancedViewModel.AudioRecording = 0;
                        }
                        #endregion
                    }
                    else
                    {
                        // キャプチャデバイスの場合は解像度と圧縮技術の選択肢をNULLにする
                        dropTarget.AdvancedViewModel.Stream1ResolutionItem = null;
                        dropTarget.AdvancedViewModel.Stream1Resolution = 1;
                        dropTarget.AdvancedViewModel.CompressionTechnologyItem = null;
                        dropTarget.AdvancedViewModel.CompressionTechnology = 4;
                    }
                    #endregion
                }
                catch( Exception ex )
                {
                    // The whole exception is logged as a warning, and processing goes on to the
                    // tree state update.
                    APLog.Print( "ASM300", APLog.LogLevel.WARNING, "RegistTree_Drop : error = " + ex );
                }

                // Runs after every drop that passed the checks, including ones whose settings
                // refresh threw.
                SetCameraTreeNodeState();
            }
            catch( Exception ex )
            {
                // Errors outside the inner block, such as in the checks or in
                // SetCameraTreeNodeState, are passed here with this method's name.
                dropCatchMethod(MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
    }
}
