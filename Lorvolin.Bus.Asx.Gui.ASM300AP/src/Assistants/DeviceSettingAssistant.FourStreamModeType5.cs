/*
 * Turns a camera's four-stream mode number into the image-mode, image-pattern and layout entries
 * of the SetData CGI request. The image mode comes from the caller's SetData values, and the other
 * two come from a fixed table keyed by the mode number. An unknown mode is logged and the method
 * returns without writing anything. The three entries go into the inner dictionary stored under
 * Camera_Setting_Setdata_Cgi, so that entry must already exist in dicCgiList.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// アシスタントクラス.
    /// </summary>
    public static partial class DeviceSettingAssistant
    {
        #region Public Method

        /// <summary>
        /// CreateCGIParameterFourStreamModeType5.
        /// </summary>
        /// <param name="dicCgiList">CGI command dataset.</param>
        /// <param name="setDataDic">SetData.cgi command dataset.</param>
        /// <param name="camData">camera device data.</param>
        public static void CreateCGIParameterFourStreamModeType5(
            Dictionary<string, Dictionary<string, string>> dicCgiList,
            Dictionary<string, string> setDataDic,
            AdvancedSettingViewModel camData)
        {
            // Falls back to "12_5m" when setDataDic is null or has no IMAGESELECT key.
            var imageSelect = setDataDic != null && setDataDic.ContainsKey("IMAGESELECT") ? setDataDic["IMAGESELECT"] : "12_5m";
            string imagePattern;
            string layout;
            // Every known mode picks a pattern and a layout; only modes 4 and 8 use the wall
            // layout, and all the others use ceiling.
            switch (camData.FourStreamMode)
            {
                case 1:
                    imagePattern = "fisheye";
                    layout = "ceiling";
                    break;

                case 11:
                    imagePattern = "double_f_1";
                    layout = "ceiling";
                    break;

                case 2:
                    imagePattern = "double_f_4";
                    layout = "ceiling";
                    break;

                case 3:
                    imagePattern = "double_2_f";
                    layout = "ceiling";
                    break;

                case 12:
                    imagePattern = "double_3_f";
                    layout = "ceiling";
                    break;

                case 4:
                    imagePattern = "double_1_f";
                    layout = "wall";
                    break;

                case 5:
                    imagePattern = "ptz_1";
                    layout = "ceiling";
                    break;

                case 6:
                    imagePattern = "ptz_4";
                    layout = "ceiling";
                    break;

                case 7:
                    imagePattern = "wpanorama";
                    layout = "ceiling";
                    break;

                case 10:
                    imagePattern = "corridor";
                    layout = "ceiling";
                    break;

                case 8:
                    imagePattern = "panorama";
                    layout = "wall";
                    break;

                case 9:
                    imagePattern = "4stream";
                    layout = "ceiling";
                    break;

                case 13:
                    imagePattern = "4stream_r16_9";
                    layout = "ceiling";
                    break;

                default:
                    // The method logs at Debug level and returns before anything is added, so
                    // dicCgiList is left unchanged for an unrecognised mode.
                    FW.APLogLib.APLog.PrintEx(
                        "ASM300",
                        FW.APLogLib.APLog.LogLevel.Debug,
                        string.Format("Bad parameter for [FourStreamMode] property.", camData.FourStreamMode));
                    return;
            }

            // The indexer throws KeyNotFoundException if dicCgiList has no SetData entry.
            var setData = dicCgiList[Camera_Setting_Setdata_Cgi];
            // Dictionary.Add throws ArgumentException if a key is already present, so this can run
            // only once for a given SetData dictionary.
            setData.Add("IMG_MODE", imageSelect);
            setData.Add("IMG_PATTERN", imagePattern);
            setData.Add("LAYOUT", layout);
        }
        #endregion
    }
}
