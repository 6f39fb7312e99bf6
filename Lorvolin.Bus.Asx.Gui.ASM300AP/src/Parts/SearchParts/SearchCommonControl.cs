/*
 * Helpers shared by the search screens: they fill hour and minute combo boxes for a time range,
 * turn stored result values into display text, copy search results into a caller's collection, and
 * start playback of the row selected in a result grid. Playback builds an ImageInfo from the
 * selected SearchListViewItemViewModel and hands it to a caller-supplied StartPlayEvent delegate.
 * Equipment and camera names are resolved through dictionaries that the caller owns and passes in,
 * which act as caches, so a repeated ID skips the permission query and the database call. Each
 * lookup first asks PermissionController whether its info command may run, and returns -1 or an
 * empty string when the command is refused or the lookup fails. SetDisplaySearchHour depends on
 * the hour lists that SetMarkAtDateTime builds being in hour order.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

#endregion

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    #region SearchCommonControl

    /// <summary>
    /// åãñ˘ìxåüçıÇÃã§í ÉRÉìÉgÉçÅ[Éã
    /// </summary>
    public class SearchCommonControl
    {
        #region AM,PM

        /// <summary>
        /// Prefixes for the 12-hour labels built in SetMarkAtDateTime; for example, hour 0 becomes
        /// "AM 12" and hour 13 becomes "PM 1".
        /// </summary>
        private const string AM = "AM";
        private const string PM = "PM";
        /// <summary>
        /// Command names passed to PermissionController.QueryCommand; a lookup continues only when
        /// the returned command status is ExecNormally.
        /// </summary>
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";
        private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";
        /// <summary>
        /// Written into ImageInfo.type when SetOneStrokePlayImageInfo builds a playback target from
        /// a search row, even though that ImageInfo sets isLive to false.
        /// </summary>
        public const string COMMAND_TYPE_LIVE = "NW";

        #endregion

        #region SearchTab

        /// <summary>
        /// Key passed to EquipmentManager.GetInfo to read the equipment's icon type into
        /// ImageInfo.iconType.
        /// </summary>
        public const string ICON_TYPE = "IconType";

        #endregion

        #region enum

        /// <summary>
        /// åüçıÇÃéÌóﬁÇä«óùÇ∑ÇÈâÒãìóp
        /// </summary>
        public enum KindOfSearch
        {
            /// <summary>
            /// ê›íËÇ»Çµ
            /// </summary>
            None = 0,
            /// <summary>
            /// ÉCÉxÉìÉgåüçı
            /// </summary>
            Event = 1,
            /// <summary>
            /// VMDåüçı
            /// </summary>
            Vmd = 2,
            /// <summary>
            /// ÉTÉÄÉlÉCÉãåüçı
            /// </summary>
            Thum = 3
        }

        #endregion

        #region delegate

        /// <summary>
        /// çƒê∂ÉCÉxÉìÉgëŒâûópÉfÉäÉQÅ[Ég
        /// </summary>
        /// <param name="imageinfo">âÊëúèÓïÒ</param>
        /// <param name="playTime">çƒê∂ìxÇÃéûçèóp</param>
        /// <param name="sdSearchStatus">SDåüçı</param>
        /// <param name="writeLog">ÉçÉOèëÇ´çûÇﬁÇ©ÇÃîªíË</param>
        /// <param name="callControl">åƒÇ—èoÇµå≥</param>
        public delegate void StartPlayEvent(ImageInfo imageinfo, AsDateTime playTime, SdSearchStatus sdSearchStatus, bool writeLog, ConstantManager.CallControls callControl, bool goToLast = false);
        /// <summary>
        /// ÇªÇÃëºÇÃâÊëúçƒê∂Ç‚Ç∑Ç◊Çƒí‚é~ÉCÉxÉìÉgãNìÆópÉfÉäÉQÅ[Ég
        /// </summary>
        public delegate void StopElseImageAreaEvent();

        #endregion

        /// <summary>
        /// åüçıçƒêîÇì¸ÇÍÇÈç\ë¢ëÃ
        /// </summary>
        public struct ResearchInfomation
        {
            /// <summary>
            /// åüçıâ∫Éäÿó¶Ç≈Ç‡égópÇ∑ÇÈÉCÉxÉìÉgÉçÉOåüçıÇÃç\ë¢ëÃ
            /// </summary>
            public RECEventSearchPart.EventSearchUnit eventSearchUnit;

            /// <summary>
            /// â∫Éäÿó¶éûÇÃBifï\é¶ï£ÇIDóﬂÇﬂópÇÃCollection
            /// </summary>
            public Collection<int> groupSeqNo;

            /// <summary>
            /// â∫Éäÿó¶éûÇÃBifï\é¶ï£ÇIDóﬂÇﬂópÇÃCollection
            /// </summary>
            public Collection<int> mapSeqNo;

            /// <summary>
            /// ÉCÉxÉìÉgåüçıÇÃåüçıèåèÇìfÇÒÇæçƒÉCÉxÉìÉgåüçıÉNÉâÉXëŒä€ópÇÃÉCÉxÉìÉgåüçıèåèÅBÅB
            /// </summary>
            public SearchCondition eventSearchCondition;

            /// <summary>
            /// ÉCÉxÉìÉgåüçıÇÃåüçıëŒè€ènóÒÇìfÇÒÇæçƒÉCÉxÉìÉgåüçıÉNÉâÉXëŒä€ópÇÃÉCÉxÉìÉgåüçıëŒè€ènóÒÅBÅB
            /// </summary>
            public SearchTargetEquipmentInfoCollection eventSearchTargetCollection;

            /// <summary>
            /// VMDåüçıÇÃåüçıèåèÇìfÇÒÇæèåèÉëÉXÉgÉäÅ[É~ÉìÉO
            /// </summary>
            public SearchCondition vmdSearchCondition;

            /// <summary>
            /// VMDåüçıÇÃåüçıëŒè€ènóÒÇìfÇÒÇæèåèÉëÉXÉgÉäÅ[É~ÉìÉO
            /// </summary>
            public SearchTargetEquipmentInfoCollection vmdSearchTargetCollection;

            /// <summary>
            /// ÉTÉÄÉlÉCÉãåüçıÇÃåüçıèåèÇìfÇÒÇæçƒÉTÉÄÉlÉCÉãåüçıÉNÉâÉXëŒä€ópÇÃÉTÉÄÉlÉCÉãåüçıèåèÅBÅB
            /// </summary>
            public SearchCondition thumbnailSearchCondition;

            /// <summary>
            /// ÉTÉÄÉlÉCÉãåüçıÇÃåüçıëŒè€ènóÒÇìfÇÒÇæçƒÉTÉÄÉlÉCÉãåüçıÉNÉâÉXëŒä€ópÇÃÉTÉÄÉlÉCÉãåüçıëŒè€ènóÒÅBÅB
            /// </summary>
            public SearchTargetEquipmentInfoCollection thumbnailSearchTargetCollection;

            /// <summary>
            /// åüçıÇÃéÌóﬁ
            /// </summary>
            public KindOfSearch searchType;
            /// <summary>
            /// ÉnÉCÉâÉ[ÉLÅ[
            /// </summary>
            public Collection<int> selectedHierarchy;
        }

        /// <summary>
        /// åüçıÇÃãﬂìô
        /// </summary>
        /// <param name="cb">ò^âÊéûäyïœçXóp</param>
        /// <param name="dt">ÉfÅ[É^éûçè</param>
        public void SetDisplaySearchHour(ComboBox cb, DateTime dt)
        {
            // Selects the item whose index equals the hour. This assumes the box was filled by
            // SetMarkAtDateTime, whose 24 hour entries are in hour order in both notations, so
            // index 13 shows "13" or "PM 1". DateTime.Hour is always 0 to 23, so one case always
            // matches.
            switch (Convert.ToInt32(dt.Hour))
            {
                // Example: a time of 00:45 selects index 0, which shows "0" in 24-hour mode or "AM
                // 12" in 12-hour mode.
                case 0:
                    cb.SelectedIndex = 0;
                    break;
                case 1:
                    cb.SelectedIndex = 1;
                    break;
                case 2:
                    cb.SelectedIndex = 2;
                    break;
                case 3:
                    cb.SelectedIndex = 3;
                    break;
                case 4:
                    cb.SelectedIndex = 4;
                    break;
                case 5:
                    cb.SelectedIndex = 5;
                    break;
                case 6:
                    cb.SelectedIndex = 6;
                    break;
                case 7:
                    cb.SelectedIndex = 7;
                    break;
                case 8:
                    cb.SelectedIndex = 8;
                    break;
                case 9:
                    cb.SelectedIndex = 9;
                    break;
                case 10:
                    cb.SelectedIndex = 10;
                    break;
                case 11:
                    cb.SelectedIndex = 11;
                    break;
                case 12:
                    cb.SelectedIndex = 12;
                    break;
                case 13:
                    cb.SelectedIndex = 13;
                    break;
                case 14:
                    cb.SelectedIndex = 14;
                    break;
                case 15:
                    cb.SelectedIndex = 15;
                    break;
                case 16:
                    cb.SelectedIndex = 16;
                    break;
                case 17:
                    cb.SelectedIndex = 17;
                    break;
                case 18:
                    cb.SelectedIndex = 18;
                    break;
                case 19:
                    cb.SelectedIndex = 19;
                    break;
                case 20:
                    cb.SelectedIndex = 20;
                    break;
                case 21:
                    cb.SelectedIndex = 21;
                    break;
                case 22:
                    cb.SelectedIndex = 22;
                    break;
                // Example: 23:10 selects the last of the 24 entries, which shows "23" or "PM 11".
                case 23:
                    cb.SelectedIndex = 23;
                    break;
            }
        }

        /// <summary>
        /// ê›íËÉ^ÉCÉÄÇÇÕÇ›ï£Ç¢í√éûÉ^ÉCÉ~ÉìÉOÉAÉåÉCç¿ïWä%Ç©ÇÁêÊÇ…çXêVÇ∑ÇÈÉÅÉ\ÉbÉh
        /// </summary>
        /// <param name="StartHourCmbBox"></param>
        /// <param name="EndHourCmbBox"></param>
        /// <param name="StartTimeCmbBox"></param>
        /// <param name="EndTimeCmbBox"></param>
        public void SetMarkAtDateTime(ComboBox StartHourCmbBox, ComboBox EndHourCmbBox, ComboBox StartTimeCmbBox, ComboBox EndTimeCmbBox)
        {

            // Each box is optional. A null argument is skipped here and in every add loop below,
            // so a caller can fill only the hour pair or only the minute pair. Clearing first
            // means a repeated call rebuilds the lists instead of adding a second set of 24 or 60
            // entries.
            if (null != StartHourCmbBox)
            {
                StartHourCmbBox.Items.Clear();
            }
            if (null != EndHourCmbBox)
            {
                EndHourCmbBox.Items.Clear();
            }
            if (null != StartTimeCmbBox)
            {
                StartTimeCmbBox.Items.Clear();
            }
            if (null != EndTimeCmbBox)
            {
                EndTimeCmbBox.Items.Clear();
            }

            // The registry setting picks the label style. When it is true, hours are added as ints
            // 0 to 23; otherwise they are added as "AM"/"PM" strings. In both cases each hour box
            // gets exactly 24 items in hour order, which lets SetDisplaySearchHour select by
            // index.
            if (RegistryAssistant.Instance.TimeNotation)
            {
                // Items here are boxed ints, while the other branch adds strings. Code that reads
                // SelectedItem must therefore handle both types, whereas SelectedIndex means the
                // same hour in either mode.
                for (var i = 0; i < 24; i++)
                {
                    if (null != StartHourCmbBox)
                    {
                        StartHourCmbBox.Items.Add(i);
                    }
                    if (null != EndHourCmbBox)
                    {
                        EndHourCmbBox.Items.Add(i);
                    }
                }
            }
            else
            {
                // Converts the 24-hour clock to 12-hour labels: hour 0 becomes "AM 12", hours 1 to
                // 11 keep their number with AM, hour 12 is "PM 12", and hours 13 to 23 lose twelve
                // and take PM.
                for (var i = 0; i < 24; i++)
                {
                    switch (i)
                    {
                        // Midnight is shown as 12, not 0, in 12-hour notation.
                        case 0:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(AM + " 12");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(AM + " 12");
                                }

                            }
                            break;
                        // The loop value is appended as it is, with no leading zero; for example,
                        // i = 7 gives "AM 7".
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(AM + " " + i);
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(AM + " " + i);
                                }

                            }
                            break;
                        // Noon is labeled "PM 12", so the PM half begins at index 12.
                        case 12:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 12");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 12");
                                }

                            }
                            break;
                        // From here on each case writes i minus twelve as a literal; for example,
                        // 13 gives "PM 1" and 18 gives "PM 6".
                        case 13:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 1");

                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 1");
                                }

                            }
                            break;
                        case 14:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 2");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 2");
                                }

                            }
                            break;
                        case 15:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 3");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 3");
                                }

                            }
                            break;
                        case 16:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 4");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 4");
                                }

                            }
                            break;
                        case 17:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 5");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 5");
                                }

                            }
                            break;
                        case 18:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 6");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 6");
                                }

                            }
                            break;
                        case 19:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 7");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 7");
                                }

                            }
                            break;
                        case 20:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 8");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 8");
                                }

                            }
                            break;
                        case 21:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 9");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 9");
                                }

                            }
                            break;
                        case 22:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 10");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 10");
                                }

                            }
                            break;
                        // Last hour entry: 23 gives "PM 11", completing 24 items at indices 0 to
                        // 23.
                        case 23:
                            {
                                if (null != StartHourCmbBox)
                                {
                                    StartHourCmbBox.Items.Add(PM + " 11");
                                }
                                if (null != EndHourCmbBox)
                                {
                                    EndHourCmbBox.Items.Add(PM + " 11");
                                }

                            }
                            break;
                    }
                }
            }

            // Minute boxes get 60 entries whatever the time notation, so the item index equals the
            // minute.
            for (var i = 0; i < 60; i++)
            {
                // Minutes 0 to 9 are added as two-character strings "00" to "09", while 10 to 59
                // are added as ints, so one list holds mixed item types. For example, index 5
                // holds the string "05" and index 45 holds the int 45.
                if (i < 10)
                {
                    if (null != StartTimeCmbBox)
                    {
                        StartTimeCmbBox.Items.Add("0" + i);
                    }
                    if (null != EndTimeCmbBox)
                    {
                        EndTimeCmbBox.Items.Add("0" + i);
                    }
                }
                else
                {
                    if (null != StartTimeCmbBox)
                    {
                        StartTimeCmbBox.Items.Add(i);
                    }
                    if (null != EndTimeCmbBox)
                    {
                        EndTimeCmbBox.Items.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// í∑âüÇµÇ‡ÇµÇ≠ÇÕSDÉJÅ[ÉhƒÿÂª∞ƒÇ≈é¿çsÇ≥ÇÍÇÈçƒê∂
        /// </summary>
        /// <param name="SearchListDataGrid"></param>
        /// <param name="StartPlay"></param>
        /// <param name="EquipmentNameDictionary"></param>
        /// <param name="CameraNameDictionary"></param>
        public void SetOneStrokePlayImageInfo(DataGrid SearchListDataGrid, StartPlayEvent StartPlay, Dictionary<int, string> EquipmentNameDictionary, Dictionary<int, string> CameraNameDictionary)
        {
            // Needs a selected row of type SearchListViewItemViewModel. An empty selection leaves
            // viewItem null, so the first member access below throws; a row of another type makes
            // the cast throw.
            SearchListViewItemViewModel viewItem = (SearchListViewItemViewModel)SearchListDataGrid.SelectedItem;

            // Builds the playback target from the row. The equipment and camera names come from
            // the cached lookups ("" on failure), and the equipment type comes from an uncached
            // database lookup (-1 on failure). streamType is 2 only when the row's stream text
            // equals REC_SEARCH_STREAM2, the same text GetSearchStreamType produces for stream 2;
            // any other text gives 1.
            ImageInfo imageInfo = new ImageInfo
            {
                equipmentID = viewItem.EquipmentID,
                equipmentName = this.GetEquipmentName(viewItem.EquipmentID, EquipmentNameDictionary),
                equipmentType = this.GetEquipmentType(viewItem.EquipmentID),
                cameraCH = viewItem.ChannelId,
                cameraID = viewItem.CameraID,
                cameraName = this.GetCameraName(viewItem.CameraID, CameraNameDictionary),
                type = COMMAND_TYPE_LIVE,
                iconType = EquipmentManager.Instance.GetInfo(viewItem.EquipmentID, ICON_TYPE, null),
                additionImageInfo =
                {
                    alarmMessage = ""
                },
                getTarget = 0,
                streamType = viewItem.Stream.Equals(Properties.MainAPResource.REC_SEARCH_STREAM2) ? 2 : 1,
                isLive = false
            };
            // Logs the play operation with the equipment and camera IDs before playback starts.
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EVENT_SERCH_PLAY", imageInfo.equipmentID, imageInfo.cameraID,false,false,true);


            // Only an event name exactly equal to "SD" selects SdMode; any other name, including a
            // different case such as "sd", selects VmdMode.
            SdSearchStatus searchMode = viewItem.EventName.Equals("SD") ? SdSearchStatus.SdMode : SdSearchStatus.VmdMode;
            // Converts the row's DateTime into an AsDateTime for that equipment, which is the time
            // playback starts from.
            AsDateTime resultTime = EquipmentManager.ToAsDateTime(imageInfo.equipmentID, viewItem.DateTime);
            // Passes writeLog as false and marks the caller as FromSearch. goToLast keeps its
            // default of false.
            StartPlay(imageInfo, resultTime, searchMode, false, ConstantManager.CallControls.FromSearch);
        }


        /// <summary>
        /// ãLã^ëïíu(équ)ÇÃê›îıÇÃéÊìæ
        /// </summary>
        /// <param name="equipmentId">ãLã^ëïíuÉxÅ[ÉXîzâwIDpart1(équ)</param>
        /// <returns>ÉxÅ[ÉXîzâw</returns>
        public int GetEquipmentType(int equipmentId)
        {
            // Checks permission first. When the command is refused or no command info comes back,
            // the method returns -1 without touching the database. Unlike the name lookups,
            // nothing is cached here, so each call queries again.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out var commandInfo);
            if (null == commandInfo || CommandStatus.ExecNormally != commandInfo.CommandStatus)
            {
                return -1;
            }
            EquipmentModel model = null;
            // An equipment ID of 0 skips the database lookup and falls through to -1.
            if (0 != equipmentId)
            {
                int errCode = ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref model);

                // Any nonzero error code falls through to -1, so -1 covers refused permission, ID
                // 0 and failed lookups alike.
                if (errCode == 0)
                {
                    return model.EquipmentType;
                }
            }

            return -1;
        }

        /// <summary>
        /// ãLã^ëïíu(équ)ñºÇÃéÊìæ
        /// </summary>
        /// <param name="equipmentId">ãLã^ëïíuÉåÉRÅ[ÉhIDpart1(équ)</param>
        /// <param name="EquipmentNameDictionary"></param>
        /// <returns>ãLã^ëïíuÉåÉRÅ[ÉhÉxÅ[ÉXñº</returns>
        public string GetEquipmentName(int equipmentId, Dictionary<int, string> EquipmentNameDictionary)
        {
            // A cache hit returns before the permission query, so a name cached earlier is still
            // returned even if the command would now be refused.
            if (EquipmentNameDictionary.ContainsKey(equipmentId))
            {
                return EquipmentNameDictionary[equipmentId];
            }
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out var commandInfo);
            if (null == commandInfo || CommandStatus.ExecNormally != commandInfo.CommandStatus)
            {
                // A refused command gives "" and nothing is cached, so the next call for the same
                // ID asks for permission again.
                return "";
            }
            EquipmentModel model = null;
            // Unlike GetEquipmentType and GetCameraName, this method does not filter out ID 0
            // before the database lookup.
            int errCode = ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref model);
            if (errCode == 0)
            {
                // Only a successful lookup is cached. The ContainsKey check above keeps Add from
                // meeting an existing key, as long as the dictionary is not filled from another
                // thread in between.
                EquipmentNameDictionary.Add(equipmentId, model.EquipmentName);
                return model.EquipmentName;
            }

            return "";

        }

        /// <summary>
        /// ÉJÉÅÉâÉxÅ[ÉXñºÇÃéÊìæ
        /// </summary>
        /// <param name="cameraId">ÉJÉÅÉâIDpart2(camera)</param>
        /// <param name="CameraNameDictionary"></param>
        /// <returns>ÉJÉÅÉâÉåÉRÅ[ÉhÉxÅ[ÉXñº</returns>
        public string GetCameraName(int cameraId, Dictionary<int, string> CameraNameDictionary)
        {
            // Same cache-first order as GetEquipmentName: a hit skips both the permission query
            // and the camera lookup.
            if (CameraNameDictionary.ContainsKey(cameraId))
            {
                return CameraNameDictionary[cameraId];
            }

            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out var commandInfo);
            if (null == commandInfo || CommandStatus.ExecNormally != commandInfo.CommandStatus)
            {
                return "";
            }
            CameraModel cameraInfo = null;
            // A camera ID of 0 returns "" and is never cached, so each such call repeats the
            // permission query.
            if (0 != cameraId)
            {
                int errCode = ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraInfo);
                if (errCode == 0)
                {
                    // Stores the name only after errCode 0, so failed IDs are retried on the next
                    // call.
                    CameraNameDictionary.Add(cameraId, cameraInfo.CameraName);
                    return cameraInfo.CameraName;
                }
            }

            return "";
        }

        /// <summary>
        /// åüçıåãâ ÉIÉuÉWÉFÉNÉgÇÃéÊìæ
        /// </summary>
        /// <param name="searchManager"></param>
        /// <param name="TempSearchResultItems"></param>
        public void GetSearchResult(Lorvolin.Bus.Asx.Gui.GuiLib.SearchManager searchManager, Lorvolin.Bus.Asx.Logic.Equipments.SearchResultCollection TempSearchResultItems)
        {
            // åãâ ÇÃéÊìæ
            var searchResult = searchManager.GetSearchResult(0);
            // The result set is fetched before the lock is taken, so the lock covers only the
            // copy. Other code that touches TempSearchResultItems must lock the same object for
            // the lock to keep them apart.
            lock (TempSearchResultItems)
            {
                // Appends without clearing, so calling this twice for the same search adds every
                // result twice.
                foreach (var resultItem in searchResult)
                {
                    TempSearchResultItems.Add(resultItem);
                }
            }
        }



        /// <summary>
        /// êî éöÇÉeÉLÉXÉgÇ…ïœä∑éÊìæ
        /// </summary>
        /// <param name="textExistence">èdÇ»ÇËó  0Å@ÇÃèÍçá  ÇÃÇ›ÅA"êî éöÇ»ÇµÅ@(êî éöÇÃÅiÌJÁ)Å@á~"</param>
        /// <returns></returns>
        public string GetSearchTextExistence(int textExistence)
        {
            // 0 maps to the "none" resource text and 1 to the "have" resource text. 2 and every
            // other value give an empty string, so the cell shows nothing.
            switch (textExistence)
            {
                case 0:
                    return MainAPResource.MF_SEARCH_TEXT_NONE;
                case 1:
                    return MainAPResource.MF_SEARCH_TEXT_HAVE;
                case 2:
                    return ""; //çƒÉCÉxÉìÉgÇÕï\é¶ÇµÇ»Ç¢ÅB
                default:
                    return "";
            }
        }

        /// <summary>
        /// stream(1Å`2)ÇÉeÉLÉXÉgÇ…ïœä∑éÊìæ
        /// </summary>
        /// <param name="stream">stream(1Å`2)</param>
        /// <returns></returns>
        public string GetSearchStreamType(int stream)
        {
            // 1 and 2 map to the stream resource texts, and 0 or any other value gives "". The
            // stream-2 text is what SetOneStrokePlayImageInfo compares against when it chooses
            // streamType 2.
            switch (stream)
            {
                case 0:
                    return "";
                case 1:
                    return MainAPResource.REC_SEARCH_STREAM1;
                case 2:
                    return MainAPResource.REC_SEARCH_STREAM2;
                default:
                    return "";
            }
        }
        /// <summary>
        /// ãÛï∂éöóÒíuä∑ópÇÃåæót
        /// </summary>
        private readonly OperationContentData _commonData = new OperationContentData();
        #endregion
    }
}
