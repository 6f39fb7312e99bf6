/*
 * Builds the CGI parameter sets sent to a device. They are held as a dictionary from an entry key
 * to a name-to-value map, which every method here edits in place and none returns. The per-channel
 * builder walks the advanced-setting tree nodes and writes each channel's title and JPEG snapshot
 * keys into shared entries. It also gives each encoder channel its own copy of the motion-area
 * template and removes that template at the end. The four FourStreamMode builders turn the
 * selected mode, and in some cases the stream resolution or compression settings, into image mode,
 * pattern and layout strings. They need their target entry to exist beforehand and throw on keys
 * already present, so calling one twice on the same entry throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel;
using DeviceEditorDataModel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// This fills dicCGI with the title, encoder motion-area and JPEG snapshot parameters for
        /// every channel node. Existing entries are reused and extended.
        /// </summary>
        public static void CreateCgiListForEachChannel(DeviceEditorDataModel.EquipmentSettingType equipmentSettingType
            , ObservableCollection<ViewModel.AdvancedSettingTreeNodeViewModel> nodes, Dictionary<string, Dictionary<string, string>> dicCGI)
        {
            // Nodes are handled one at a time and share only dicCGI, so their order matters only
            // for duplicates. If two nodes carry the same channel number, the later title replaces
            // the earlier one, while a repeated JPEG key or encoder-area entry makes Add throw.
            foreach (var item in nodes)
            {
                // Multi-sensor cameras and millimetre-wave radars get no per-channel title or JPEG
                // parameters from this method.
                if (item.ModelName.IsMultiSensorCamera() || item.ModelName.IsMillimeterWaveRadar())
                    continue;

                // Encoders number their inputs with EncChannelId, while cameras use ChannelId. The
                // chosen number selects both the key suffix and the encoder area entry.
                int currentCh = 0;
                // For example, an encoder node with EncChannelId 3 goes to case 3 and writes
                // cam_title3, the Encoder3 area copy and the _ch3 JPEG keys, whatever its
                // ChannelId is.
                if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder)
                {
                    currentCh = item.CamModel.EncChannelId;
                }
                else
                {
                    // For cameras and any other setting type, ChannelId picks the case. The area
                    // branch inside each case is then skipped, because it requires the Encoder
                    // type.
                    currentCh = item.CamModel.ChannelId;
                }

                // The Basic entry is created on demand and shared by every channel, so the title
                // keys of all channels end up in one parameter list.
                if (!dicCGI.ContainsKey(Camera_Setting_Basic_Cgi))
                {
                    dicCGI.Add(Camera_Setting_Basic_Cgi, new Dictionary<string, string>());
                }

                // currentCam is the same AdvancedViewModel that the title and VmdAlarm reads reach
                // through item.AdvancedViewModel. It only gives the JPEG reads a shorter name.
                var currentCam = item.AdvancedViewModel;
                // The four cases share one shape and differ only in the title key, the encoder
                // area constant, the "ch" value and the JPEG key suffix, so a change to one
                // channel's handling has to be made in all four.
                switch (currentCh)
                {
                    case 1: //ch1
                        // Removing before adding overwrites a title that is already there, and
                        // Remove on a missing key does nothing. Channel 1 uses the unsuffixed key,
                        // and channels 2 to 4 append their number.
                        dicCGI[Camera_Setting_Basic_Cgi].Remove("cam_title");
                        // Because the Remove above clears the key, this Add cannot throw, even
                        // when dicCGI already held a title from an earlier call.
                        dicCGI[Camera_Setting_Basic_Cgi].Add("cam_title", item.AdvancedViewModel.CameraTitle);

                        if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder &&
                            dicCGI.ContainsKey(Camera_Setting_Vmdarea_Cgi))
                        {
                            // The copy constructor gives each channel its own dictionary, so the
                            // "ch" and "area1_state" edits below do not leak into the shared
                            // template or into the other channels. Add throws if the same channel
                            // number appears twice in nodes.
                            dicCGI.Add(Camera_Setting_Vmdarea_Encoder1_Cgi,
                                new Dictionary<string, string>(dicCGI[Camera_Setting_Vmdarea_Cgi]));
                            // The "ch" key is added without a Remove first, so the template must
                            // not already contain "ch", or Add throws. The value is the channel
                            // number as a string.
                            dicCGI[Camera_Setting_Vmdarea_Encoder1_Cgi].Add("ch", "1");
                            // The template may already carry area1_state. It is replaced here with
                            // this channel's own VmdAlarm, where only a value of 1 maps to
                            // "enable".
                            dicCGI[Camera_Setting_Vmdarea_Encoder1_Cgi].Remove("area1_state");
                            dicCGI[Camera_Setting_Vmdarea_Encoder1_Cgi].Add("area1_state",
                                item.AdvancedViewModel.VmdAlarm == 1 ? "enable" : "disable");
                        }

                        // All channels share one JPEG entry and differ only by key suffix, for
                        // example "jpeg_resolution" for channel 1 and "jpeg_resolution_ch2" for
                        // channel 2.
                        if (!dicCGI.ContainsKey(Camera_Setting_SetJpeg_Each_Channel))
                        {
                            // Whichever channel is processed first creates the JPEG entry, and
                            // later channels find it and add to the same map.
                            dicCGI.Add(Camera_Setting_SetJpeg_Each_Channel, new Dictionary<string, string>());
                        }

                        // The value is written only when an item is selected, so a channel without
                        // a selection leaves the key out. Unlike the title, Add is used here, so
                        // the key must not already be present.
                        if (currentCam.JpegResolutionItem != null)
                        {
                            // The null check looks at the selected item, while the value handed to
                            // ConvertCGIParamJpegResolution comes from JpegResolution.
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_resolution", ConvertCGIParamJpegResolution(currentCam.JpegResolution));
                        }

                        // This follows the same rule as the resolution: no selected item means no
                        // jpeg_interval key.
                        if (currentCam.GetJpegImageUpdateSpeedItem != null)
                        {
                            // As with the resolution, the presence test uses
                            // GetJpegImageUpdateSpeedItem, while the converted value comes from
                            // GetJpegImageUpdateSpeed.
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_interval", ConvertCGIParamJpegImageUpdateSpeed(currentCam.GetJpegImageUpdateSpeed));
                        }
                        // break leaves only the switch, and the foreach then moves on to the next
                        // node.
                        break;

                    // Channel 2 repeats the channel 1 steps with suffixed keys: cam_title2, the
                    // Encoder2 area entry with ch set to "2", and jpeg_resolution_ch2 and
                    // jpeg_interval_ch2.
                    case 2: //ch2
                        dicCGI[Camera_Setting_Basic_Cgi].Remove("cam_title2");
                        dicCGI[Camera_Setting_Basic_Cgi].Add("cam_title2", item.AdvancedViewModel.CameraTitle);

                        if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder &&
                            dicCGI.ContainsKey(Camera_Setting_Vmdarea_Cgi))
                        {
                            // The template is still present here because it is removed only after
                            // the loop. Channel 2 therefore copies the same untouched template
                            // values that channel 1 copied, not channel 1's edited copy.
                            dicCGI.Add(Camera_Setting_Vmdarea_Encoder2_Cgi,
                                new Dictionary<string, string>(dicCGI[Camera_Setting_Vmdarea_Cgi]));
                            dicCGI[Camera_Setting_Vmdarea_Encoder2_Cgi].Add("ch", "2");
                            dicCGI[Camera_Setting_Vmdarea_Encoder2_Cgi].Remove("area1_state");
                            dicCGI[Camera_Setting_Vmdarea_Encoder2_Cgi].Add("area1_state",
                                item.AdvancedViewModel.VmdAlarm == 1 ? "enable" : "disable");
                        }

                        // If channel 2 is the first node in the list, the JPEG entry is created
                        // here instead of in case 1.
                        if (!dicCGI.ContainsKey(Camera_Setting_SetJpeg_Each_Channel))
                        {
                            dicCGI.Add(Camera_Setting_SetJpeg_Each_Channel, new Dictionary<string, string>());
                        }

                        if (currentCam.JpegResolutionItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_resolution_ch2", ConvertCGIParamJpegResolution(currentCam.JpegResolution));
                        }

                        if (currentCam.GetJpegImageUpdateSpeedItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_interval_ch2", ConvertCGIParamJpegImageUpdateSpeed(currentCam.GetJpegImageUpdateSpeed));
                        }
                        break;


                    // Channel 3 follows the same steps with the suffix 3 and the Encoder3 area
                    // constant.
                    case 3: //ch3
                        dicCGI[Camera_Setting_Basic_Cgi].Remove("cam_title3");
                        dicCGI[Camera_Setting_Basic_Cgi].Add("cam_title3", item.AdvancedViewModel.CameraTitle);

                        if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder &&
                            dicCGI.ContainsKey(Camera_Setting_Vmdarea_Cgi))
                        {
                            // Adding a per-channel area entry throws if dicCGI already holds that
                            // key, for example from an earlier call on the same dictionary.
                            dicCGI.Add(Camera_Setting_Vmdarea_Encoder3_Cgi,
                                new Dictionary<string, string>(dicCGI[Camera_Setting_Vmdarea_Cgi]));
                            dicCGI[Camera_Setting_Vmdarea_Encoder3_Cgi].Add("ch", "3");
                            dicCGI[Camera_Setting_Vmdarea_Encoder3_Cgi].Remove("area1_state");
                            dicCGI[Camera_Setting_Vmdarea_Encoder3_Cgi].Add("area1_state",
                                item.AdvancedViewModel.VmdAlarm == 1 ? "enable" : "disable");
                        }

                        if (!dicCGI.ContainsKey(Camera_Setting_SetJpeg_Each_Channel))
                        {
                            dicCGI.Add(Camera_Setting_SetJpeg_Each_Channel, new Dictionary<string, string>());
                        }

                        if (currentCam.JpegResolutionItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_resolution_ch3", ConvertCGIParamJpegResolution(currentCam.JpegResolution));
                        }

                        if (currentCam.GetJpegImageUpdateSpeedItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_interval_ch3", ConvertCGIParamJpegImageUpdateSpeed(currentCam.GetJpegImageUpdateSpeed));
                        }
                        break;

                    // Channel 4 is the last numbered case. Any higher number falls to the default
                    // branch and writes no per-channel keys.
                    case 4: //ch4
                        dicCGI[Camera_Setting_Basic_Cgi].Remove("cam_title4");
                        dicCGI[Camera_Setting_Basic_Cgi].Add("cam_title4", item.AdvancedViewModel.CameraTitle);

                        if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder &&
                            dicCGI.ContainsKey(Camera_Setting_Vmdarea_Cgi))
                        {
                            // Like the other channels, this copy is independent, so setting ch to
                            // "4" and area1_state here leaves the other three copies unchanged.
                            dicCGI.Add(Camera_Setting_Vmdarea_Encoder4_Cgi,
                                new Dictionary<string, string>(dicCGI[Camera_Setting_Vmdarea_Cgi]));
                            dicCGI[Camera_Setting_Vmdarea_Encoder4_Cgi].Add("ch", "4");
                            dicCGI[Camera_Setting_Vmdarea_Encoder4_Cgi].Remove("area1_state");
                            dicCGI[Camera_Setting_Vmdarea_Encoder4_Cgi].Add("area1_state",
                                item.AdvancedViewModel.VmdAlarm == 1 ? "enable" : "disable");
                        }

                        // A single camera set to channel 4 still gets a JPEG entry of its own
                        // here, because the entry is created by whichever channel comes first.
                        if (!dicCGI.ContainsKey(Camera_Setting_SetJpeg_Each_Channel))
                        {
                            dicCGI.Add(Camera_Setting_SetJpeg_Each_Channel, new Dictionary<string, string>());
                        }

                        if (currentCam.JpegResolutionItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_resolution_ch4", ConvertCGIParamJpegResolution(currentCam.JpegResolution));
                        }

                        if (currentCam.GetJpegImageUpdateSpeedItem != null)
                        {
                            dicCGI[Camera_Setting_SetJpeg_Each_Channel]
                                .Add("jpeg_interval_ch4", ConvertCGIParamJpegImageUpdateSpeed(currentCam.GetJpegImageUpdateSpeed));
                        }
                        break;
                    default:
                        // Channel numbers outside 1 to 4, such as 0, are skipped. The Basic entry
                        // created above still stays in dicCGI.
                        continue;
                }

            }

            // For cameras the template entry stays in dicCGI, since neither the copies nor this
            // removal apply to them. With the Encoder type and an empty node list, the template is
            // still removed, and no copies exist.
            if (equipmentSettingType == DeviceEditorDataModel.EquipmentSettingType.Encoder &&
                dicCGI.ContainsKey(Camera_Setting_Vmdarea_Cgi))
            {
                // This must stay after the loop. Every encoder channel copies its area settings
                // from this shared entry, so it can only be removed once all copies are made.
                // Removing it means only the per-channel copies are sent.
                dicCGI.Remove(Camera_Setting_Vmdarea_Cgi);
            }
        }

        /// <summary>
        /// Each FourStreamMode case writes IMG_MODE, IMG_PATTERN and LAYOUT into the Setdata entry.
        /// That entry must already exist in dicCgiList, or the indexer throws. None of the three
        /// keys may be present yet, because Add throws on a duplicate key.
        /// </summary>
        public static void CreateCGIParameterFourStreamModeType1(Dictionary<string, Dictionary<string, string>> dicCgiList, DeviceEditorDataModel.AdvancedSettingViewModel camData)
        {
            // Every case below writes IMG_MODE, IMG_PATTERN and LAYOUT, in that order, into the
            // same Setdata map. For example, mode 4 with Stream1Resolution 202 gives 4m,
            // double_1_f and wall, and mode 6 gives 9m, ptz_4 and ceiling.
            switch (camData.FourStreamMode)
            {
                // Only modes 1 to 4 depend on Stream1Resolution. Only 202 selects "4m", while 201,
                // 204 and any other value fall back to "9m".
                case 1:
                    // Mode 1 always pairs the fisheye pattern with a ceiling layout, and only
                    // IMG_MODE comes from this nested switch.
                    switch (camData.Stream1Resolution)
                    {
                        case 201:
                        case 204:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "fisheye");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        case 202:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "4m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "fisheye");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        default:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "fisheye");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;
                    }                    
                    // This break ends the outer FourStreamMode switch, since the inner break only
                    // left the resolution switch.
                    break;

                case 2:
                    // Mode 2 keeps the double_f_4 pattern and ceiling layout for every resolution
                    // value.
                    switch (camData.Stream1Resolution)
                    {
                        case 201:
                        case 204:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_f_4");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        case 202:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "4m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_f_4");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        default:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_f_4");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;
                    }                    
                    break;

                case 3:
                    // Mode 3 keeps the double_2_f pattern and ceiling layout for every resolution,
                    // so for example 204 gives 9m, double_2_f and ceiling.
                    switch (camData.Stream1Resolution)
                    {
                        case 201:
                        case 204:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_2_f");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        case 202:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "4m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_2_f");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        default:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_2_f");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                            break;
                    }
                    break;

                case 4:
                    // Mode 4 is the only resolution-dependent mode with a wall layout, and it
                    // sends wall for every resolution value.
                    switch (camData.Stream1Resolution)
                    {
                        case 201:
                        case 204:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_1_f");
                            // The double_1_f pattern and the panorama pattern (mode 8) are the
                            // only ones sent with a wall layout. Every other pattern uses the
                            // ceiling layout.
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                            break;

                        case 202:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "4m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_1_f");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                            break;

                        default:
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_1_f");
                            dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                            break;
                    }                    
                    break;

                // Modes 5 and above ignore the resolution and always use "9m".
                case 5:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "ptz_1");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                // Modes 5 and 6 differ only in the PTZ pattern, ptz_1 against ptz_4.
                case 6:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "ptz_4");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                // Mode 7 sends the wide panorama pattern with a ceiling layout, whereas mode 8
                // pairs panorama with a wall layout.
                case 7:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "wpanorama");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 8:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "panorama");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                    break;
                // Modes 9 and 13 send identical parameters.
                case 9:
                case 13:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "9m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "4stream");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                // An unknown mode only logs a warning and adds nothing, so the request goes out
                // without an image pattern or layout.
                default:
                    // Modes such as 0, 10, 11 and 12 all end here. The warning is logged under the
                    // ASM300 tag at WARN level, and Setdata keeps only what it held before the
                    // call.
                    APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.WARN, string.Format("Bad parameter for [FourStreamMode] property.", camData.FourStreamMode));
                    break;
            }
        }

        /// <summary>
        /// This writes only IMG_PATTERN and LAYOUT, never IMG_MODE, and it writes them into the
        /// ImageMode entry rather than Setdata. That entry must already exist, and neither key may
        /// be present yet.
        /// </summary>
        public static void CreateCGIParameterFourStreamModeType2(Dictionary<string, Dictionary<string, string>> dicCgiList, DeviceEditorDataModel.AdvancedSettingViewModel camData)
        {
            // Compared with Type1, this variant leaves IMG_MODE out and reads the resolution only
            // in modes 7 and 8. In mode 1 it depends on CompressionTechnology and JpegResolution
            // instead.
            switch (camData.FourStreamMode)
            {
                case 1:
                    // "3m_fisheye" is chosen only when CompressionTechnology is 1 and
                    // JpegResolution is 5. Every other combination sends "1.3m_fisheye".
                    if (camData.CompressionTechnology != 1)
                    {
                        // For example, CompressionTechnology 0 with JpegResolution 5 still lands
                        // here and sends 1.3m_fisheye.
                        dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "1.3m_fisheye");
                        dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    }
                    else
                    {
                        // With CompressionTechnology 1, JpegResolution 5 gives 3m_fisheye, and any
                        // other value, such as 4, gives 1.3m_fisheye. Both use the ceiling layout.
                        if (camData.JpegResolution == 5)
                        {
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "3m_fisheye");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                        }
                        else
                        {
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "1.3m_fisheye");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                        }
                    }
                    break;

                // Modes 2 to 6 map to fixed patterns and layouts that match Type1's, and mode 4 is
                // the only one of them with a wall layout.
                case 2:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "double_f_4");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 3:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "double_2_f");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 4:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "double_1_f");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "wall");
                    break;

                case 5:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "ptz_1");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 6:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "ptz_4");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 7:
                    // Only Stream1Resolution 103 selects the "1m_" pattern variant. The values
                    // 101, 102, 104 and any other value use the plain pattern.
                    switch (camData.Stream1Resolution)
                    {
                        case 101:
                        case 102:
                        case 104:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "wpanorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        case 103:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "1m_wpanorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                            break;

                        default:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "wpanorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                            break;
                    }
                    break;

                case 8:
                    // The same resolution rule applies as in mode 7, but with the panorama pattern
                    // and a wall layout.
                    switch (camData.Stream1Resolution)
                    {
                        case 101:
                        case 102:
                        case 104:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "panorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "wall");
                            break;

                        case 103:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "1m_panorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "wall");
                            break;

                        default:
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "panorama");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "wall");
                            break;
                    }
                    break;

                // Modes 9 and 13 send the same 4stream pattern with a ceiling layout, which
                // matches Type1 without its IMG_MODE.
                case 9:
                case 13:
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("IMG_PATTERN", "4stream");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("LAYOUT", "ceiling");
                    break;

                default:
                    // As in Type1, an unhandled mode such as 0 or 10 only logs a warning, so the
                    // ImageMode entry gets neither IMG_PATTERN nor LAYOUT.
                    APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.WARN, string.Format("Bad parameter for [FourStreamMode] property.", camData.FourStreamMode));
                    break;
            }
        }

        /// <summary>
        /// Only modes 1, 9 and 13 are handled here. Any other mode falls into the warning branch
        /// and adds nothing. The keys are lower-case and go into the ImageMode entry.
        /// </summary>
        public static void CreateCGIParameterFourStreamModeType3(Dictionary<string, Dictionary<string, string>> dicCgiList, DeviceEditorDataModel.AdvancedSettingViewModel camData)
        {
            // Every handled branch writes all three keys together. After a handled mode the
            // ImageMode entry therefore holds img_mode, imgratio and img_fps, and none of them may
            // be present beforehand.
            switch (camData.FourStreamMode)
            {
                case 1:
                    // Each Stream1Resolution group fixes mode, ratio and frame rate together. For
                    // example, 7 gives 12m at 4:3 and 15 fps, while 106 and unlisted values give
                    // 8m_15 at 16:9 and 30 fps.
                    switch (camData.Stream1Resolution)
                    {
                        case 7:
                            //img_mode:12m, imgratio:4_3, img_fps:15
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "12m");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "4_3");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "15");
                            break;

                        case 106:
                            //img_mode:8m_15,imgratio:16_9,img_fps:30
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "8m_15");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "16_9");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "30");
                            break;

                        // For example, Stream1Resolution 4 sends 5m at 4_3 and 30 fps. This is the
                        // only 4_3 group besides 7, which runs at 15 fps.
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            //img_mode:5m,imgratio:4_3,img_fps:30
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "5m");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "4_3");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "30");
                            break;

                        // Values 103 to 105 stay at 16_9 but drop to 4m. The values 101 and 102
                        // are not listed, so they get 8m_15 from the default branch.
                        case 103:
                        case 104:
                        case 105:
                            //img_mode:4m,imgratio:16_9,img_fps:30
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "4m");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "16_9");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "30");
                            break;

                        default:
                            //img_mode:8m_15,imgratio:16_9,img_fps:30
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "8m_15");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "16_9");
                            dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "30");
                            break;
                    }
                    break;

                // The crop mode is sent regardless of resolution.
                case 9:
                case 13:
                    //img_mode:crop,imgratio:16_9,img_fps:30
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_mode", "crop");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("imgratio", "16_9");
                    dicCgiList[Camera_Setting_ImageMode_Cgi].Add("img_fps", "30");
                    break;

                // With a mode such as 5, the ImageMode entry is left exactly as the caller built
                // it, and only the warning is logged.
                default:
                    APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.WARN, string.Format("Bad parameter for [FourStreamMode] property.", camData.FourStreamMode));
                    break;
            }
        }

        /// <summary>
        /// IMG_MODE is always "5m" here, whatever the resolution. Only the pattern and layout vary
        /// with FourStreamMode.
        /// </summary>
        public static void CreateCGIParameterFourStreamModeType4(Dictionary<string, Dictionary<string, string>> dicCgiList, DeviceEditorDataModel.AdvancedSettingViewModel camData)
        {
            // Each mode's pattern and layout match Type1's choices. For example, mode 4 gives 5m,
            // double_1_f and wall, and mode 8 gives 5m, panorama and wall.
            switch (camData.FourStreamMode)
            {
                // Unlike Type1, mode 1 here does not read Stream1Resolution, so its IMG_MODE stays
                // at 5m.
                case 1:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "fisheye");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 2:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_f_4");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 3:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_2_f");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                // Modes 4 and 8 are the only cases in this variant that send LAYOUT wall.
                case 4:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "double_1_f");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                    break;

                case 5:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "ptz_1");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 6:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "ptz_4");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                // Mode 7 pairs wpanorama with a ceiling layout. Type2 switches this to
                // 1m_wpanorama for resolution 103, but this variant does not read the resolution.
                case 7:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "wpanorama");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                case 8:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "panorama");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "wall");
                    break;

                // Modes 9 and 13 share one branch, as they do in the other three variants.
                case 9:
                case 13:
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_MODE", "5m");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("IMG_PATTERN", "4stream");
                    dicCgiList[Camera_Setting_Setdata_Cgi].Add("LAYOUT", "ceiling");
                    break;

                default:
                    // An unhandled mode, such as 0 or 12, writes nothing to Setdata, and logging
                    // the warning is its only effect.
                    APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.WARN, string.Format("Bad parameter for [FourStreamMode] property.", camData.FourStreamMode));
                    break;
            }
        }
    }
}
