/*
 * Clears, configures and registers camera and locale settings in a recorder property set held by a
 * RecorderBinModel. Values go into BinProperties through SetValue, and most methods then write the
 * whole set back to BinFilePath with BinFileReader.Save. Time zone, date format and language are
 * stored as table indices, and the table or target property is chosen by substring tests on the
 * model name, with ND4 always tested first. EntryCamera_ND4 first calls GetOptionStr to work out a
 * camera type suffix, then passes that suffix and converted model data into the ND4 registration
 * properties. Each SetValue result and each Save result is logged at ERROR level but never acted
 * on.
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using APLogLib = Lorvolin.Bus.Asx.FW.APLogLib;
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// Delete a Camera From Recorder
        /// </summary>
        /// <param name="chIndex">camera channel index</param>
        /// <returns></returns>
        public Boolean DeleteCamera_NV3(int chIndex, RecorderBinModel recProp)
        {
            // Resets one camera slot by writing blank or fixed values into each per-channel camera
            // property listed below, then saves the property set. A failed SetValue does not stop
            // the later writes or the save, because its result is only logged.
            int result = 0;            
            // Indexes at or beyond CRYPTSIZ return true with nothing written and nothing saved.
            // For example, if CRYPTSIZ were 16, chIndex 16 would return here. Only the upper bound
            // is tested.
            if (chIndex > (CRYPTSIZ - 1))
            {
                return true;
            }

            // An exception from any write or from the save is caught and logged by its message
            // alone. The method then falls through and still returns true, so the return value
            // never tells a caller whether the slot was cleared.
            try
            {
                int ivalue = 0;
                // Stream type is cleared to 0 first. Each later step follows the same pattern: one
                // SetValue, then one log line carrying the property name, value, channel and
                // result code.
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraStreamType, chIndex, ivalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraStreamType).ToString() + " = " + ivalue.ToString() + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                string svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMaker, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMaker).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraDispCatalogName, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraDispCatalogName).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraIP, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraIP).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                // The MAC slot takes the result of ConvertMAC.ToByteArry rather than the string
                // itself, unlike the string slots above.
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMacAddress, chIndex, AdminConsole.AcCommon.ConvertMAC.ToByteArry(svalue));
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMacAddress).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraUser, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraUser).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());

                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraPassword, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraPassword).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                // Input fps is set to 80 instead of being cleared to 0. This is the only non-blank
                // value written by the delete.
                int cvalue = 80;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraInputfps, chIndex, cvalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraInputfps).ToString() + " = " + cvalue.ToString() + " : " + chIndex.ToString() + " : Result = " + result.ToString());

                // Save receives the whole BinProperties object together with the file type and
                // BinFilePath, not just this channel's values. Its boolean result is logged and
                // then dropped.
                Boolean recombResult = recProp.BinFileReader.Save((int)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN, recProp.BinFilePath, recProp.BinProperties);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcFileIO.DataFileCtrl.FileType)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN).ToString() + " : " + chIndex.ToString() + " : " + recombResult.ToString());
            }
            catch (Exception e)
            {
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, e.Message);
            }

            // Reached both after a normal run and after a logged exception, so true carries no
            // information.
            return true;
        }
        /// <summary>
        /// Delete a Camera From Recorder
        /// </summary>
        /// <param name="chIndex">camera channel index</param>
        /// <returns></returns>
        public Boolean DeleteCamera_NX4(int chIndex, RecorderBinModel recProp, int maxCh)
        {
            // Runs the same clearing sequence as DeleteCamera_NV3. The difference is that the
            // upper bound on chIndex comes from the maxCh argument rather than CRYPTSIZ, so the
            // caller supplies the recorder's slot count.
            int result = 0;
            // chIndex equal to or above maxCh returns true with nothing written. For example,
            // maxCh 8 accepts 0 through 7, and maxCh 0 rejects every non-negative index.
            if (chIndex > maxCh - 1)
            {   
                return true;
            }

            // As in DeleteCamera_NV3, an exception anywhere in this block skips the remaining
            // writes and the save, but is still reported to the caller as true.
            try
            {
                int ivalue = 0;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraStreamType, chIndex, ivalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraStreamType).ToString() + " = " + ivalue.ToString() + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                string svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMaker, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMaker).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());

                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraDispCatalogName, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraDispCatalogName).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraIP, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraIP).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                // The MAC value goes through ConvertMAC.ToByteArry before SetValue, the same way
                // as in DeleteCamera_NV3.
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMacAddress, chIndex, AdminConsole.AcCommon.ConvertMAC.ToByteArry(svalue));
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraMacAddress).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraUser, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraUser).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());

                svalue = string.Empty;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraPassword, chIndex, svalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraPassword).ToString() + " = " + svalue + " : " + chIndex.ToString() + " : Result = " + result.ToString());


                // Input fps again gets 80 while every other slot touched here is blanked.
                int cvalue = 80;
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraInputfps, chIndex, cvalue);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regCameraInputfps).ToString() + " = " + cvalue.ToString() + " : " + chIndex.ToString() + " : Result = " + result.ToString());

                // The file is saved even if some SetValue calls above returned failure codes. Only
                // an exception skips this save.
                Boolean recombResult = recProp.BinFileReader.Save((int)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN, recProp.BinFilePath, recProp.BinProperties);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcFileIO.DataFileCtrl.FileType)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN).ToString() + " : " + chIndex.ToString() + " : " + recombResult.ToString());
            }
            catch (Exception e)
            {
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, e.Message);
            }

            // Always true, whether the bound check, the writes or the save succeeded.
            return true;
        }

        /// <summary>
        /// Set Recorder Tiimezone information
        /// </summary>
        /// <param name="totalHours"></param>
        /// <param name="modelName"></param>
        public void setTimezoneInfo(double totalHours, string modelName, RecorderBinModel recorderBinInfo)
        {
            // Maps a UTC offset in hours to a recorder table index, writes it to one property
            // chosen by model name, then saves. There is no try/catch, so exceptions from SetValue
            // or Save reach the caller, and a null modelName throws at the Contains call.
            var recProperties = recorderBinInfo.BinProperties;
            int result = 0;
            // Every branch below assigns idNo, so this initial 0 never reaches SetValue.
            int idNo = 0;

            // This is a case-sensitive substring test. Names containing ND4 use the first table
            // and the daylight1Time property; every other model uses the second table and
            // selectedTimeZone.
            if (modelName.Contains("ND4"))
            {
                // TimeDiffGMT
                if (totalHours == -12)
                {
                    // Offsets are compared with ==, so only exact doubles such as -3.5 or 5.75 hit
                    // a branch. A value that came out as 5.7499999 after arithmetic falls through
                    // to the final else.
                    idNo = 0;
                }
                else if (totalHours == -11)
                {
                    idNo = 1;
                }
                else if (totalHours == -10)
                {
                    idNo = 2;
                }
                else if (totalHours == -9)
                {
                    idNo = 3;
                }
                else if (totalHours == -8)
                {
                    idNo = 4;
                }
                else if (totalHours == -7)
                {
                    idNo = 5;
                }
                else if (totalHours == -6)
                {
                    idNo = 6;
                }
                else if (totalHours == -5)
                {
                    idNo = 7;
                }
                else if (totalHours == -4.5)
                {
                    // Here -4.5 and -4 both yield 8. As a result, from -4 upward each ND4 index is
                    // one less than the index the other table gives; for example, +9 gives 27 here
                    // and 28 in the second table.
                    idNo = 8;
                }
                else if (totalHours == -4)
                {
                    idNo = 8;
                }
                else if (totalHours == -3.5)
                {
                    idNo = 9;
                }
                else if (totalHours == -3)
                {
                    idNo = 10;
                }
                else if (totalHours == -2)
                {
                    idNo = 11;
                }
                else if (totalHours == -1)
                {
                    idNo = 12;
                }
                else if (totalHours == 0)
                {
                    idNo = 13;
                }
                else if (totalHours == 1)
                {
                    idNo = 14;
                }
                else if (totalHours == 2)
                {
                    idNo = 15;
                }
                else if (totalHours == 3)
                {
                    idNo = 16;
                }
                else if (totalHours == 3.5)
                {
                    idNo = 17;
                }
                else if (totalHours == 4)
                {
                    idNo = 18;
                }
                else if (totalHours == 4.5)
                {
                    idNo = 19;
                }
                else if (totalHours == 5)
                {
                    idNo = 20;
                }
                else if (totalHours == 5.5)
                {
                    idNo = 21;
                }
                else if (totalHours == 5.75)
                {
                    // 5.75 is exactly representable as a double, so an offset computed as 5 + 45.0
                    // / 60.0 compares equal here.
                    idNo = 22;
                }
                else if (totalHours == 6)
                {
                    idNo = 23;
                }
                else if (totalHours == 6.5)
                {
                    idNo = 24;
                }
                else if (totalHours == 7)
                {
                    idNo = 25;
                }
                else if (totalHours == 8)
                {
                    idNo = 26;
                }
                else if (totalHours == 9)
                {
                    idNo = 27;
                }
                else if (totalHours == 9.5)
                {
                    idNo = 28;
                }
                else if (totalHours == 10)
                {
                    idNo = 29;
                }
                else if (totalHours == 11)
                {
                    idNo = 30;
                }
                else if (totalHours == 12)
                {
                    idNo = 31;
                }
                else if (totalHours == 13)
                {
                    idNo = 32;
                }
                else
                {
                    // Any unlisted offset, such as 14 or 5.25, falls back to 13, the index that
                    // offset 0 gets. The value is silently replaced, not rejected.
                    idNo = 13;
                }
                // The ND4 index is written with the SetValue overload that takes no channel
                // argument, unlike the per-camera writes elsewhere in this class.
                result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.daylight1Time, idNo);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.daylight1Time).ToString() + " : Result = " + result.ToString());
            }
            else
            {
                // This table runs from 0 for -12 to 33 for +13, with one index per listed offset
                // and separate entries for -4.5 and -4.
                if (totalHours == -12)
                {
                    idNo = 0;
                }
                else if (totalHours == -11)
                {
                    idNo = 1;
                }
                else if (totalHours == -10)
                {
                    idNo = 2;
                }
                else if (totalHours == -9)
                {
                    idNo = 3;
                }
                else if (totalHours == -8)
                {
                    idNo = 4;
                }
                else if (totalHours == -7)
                {
                    idNo = 5;
                }
                else if (totalHours == -6)
                {
                    idNo = 6;
                }
                else if (totalHours == -5)
                {
                    idNo = 7;
                }
                else if (totalHours == -4.5)
                {
                    idNo = 8;
                }
                else if (totalHours == -4)
                {
                    idNo = 9;
                }
                else if (totalHours == -3.5)
                {
                    idNo = 10;
                }
                else if (totalHours == -3)
                {
                    idNo = 11;
                }
                else if (totalHours == -2)
                {
                    idNo = 12;
                }
                else if (totalHours == -1)
                {
                    idNo = 13;
                }
                else if (totalHours == 0)
                {
                    // Offset 0 maps to 14, the same value the fallback below uses.
                    idNo = 14;
                }
                else if (totalHours == 1)
                {
                    idNo = 15;
                }
                else if (totalHours == 2)
                {
                    idNo = 16;
                }
                else if (totalHours == 3)
                {
                    idNo = 17;
                }
                else if (totalHours == 3.5)
                {
                    idNo = 18;
                }
                else if (totalHours == 4)
                {
                    idNo = 19;
                }
                else if (totalHours == 4.5)
                {
                    idNo = 20;
                }
                else if (totalHours == 5)
                {
                    idNo = 21;
                }
                else if (totalHours == 5.5)
                {
                    idNo = 22;
                }
                else if (totalHours == 5.75)
                {
                    idNo = 23;
                }
                else if (totalHours == 6)
                {
                    idNo = 24;
                }
                else if (totalHours == 6.5)
                {
                    idNo = 25;
                }
                else if (totalHours == 7)
                {
                    idNo = 26;
                }
                else if (totalHours == 8)
                {
                    idNo = 27;
                }
                else if (totalHours == 9)
                {
                    idNo = 28;
                }
                else if (totalHours == 9.5)
                {
                    idNo = 29;
                }
                else if (totalHours == 10)
                {
                    idNo = 30;
                }
                else if (totalHours == 11)
                {
                    idNo = 31;
                }
                else if (totalHours == 12)
                {
                    idNo = 32;
                }
                else if (totalHours == 13)
                {
                    idNo = 33;
                }
                else
                {
                    // Unlisted offsets fall back to 14, the offset 0 index of this table.
                    idNo = 14;
                }
                // Models without ND4 in their name store the index under selectedTimeZone instead
                // of daylight1Time.
                result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.selectedTimeZone, idNo);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.selectedTimeZone).ToString() + " : Result = " + result.ToString());
            }

            // Save runs after either branch. Its result is only logged and the method returns
            // nothing, so callers cannot learn whether the file was written.
            Boolean recombResult = recorderBinInfo.BinFileReader.Save((int)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN, recorderBinInfo.BinFilePath, recorderBinInfo.BinProperties);
            APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcFileIO.DataFileCtrl.FileType)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN).ToString() + " : " + recombResult.ToString());
        }
        public void setDateFormat(FW.DateLib.AsDateFormat dateFormat, int timeFormat, string modelName, RecorderBinModel recorderBinInfo)
        {
            // Translates a date format enum value and a 12/24-hour flag into stored numbers,
            // writes them as displayDateFormat and displayTimeFormat, then saves. The model name
            // only affects the date mapping; the time mapping is the same for all models.
            var recProperties = recorderBinInfo.BinProperties;
            int result = 0;
            // A format not named in the switch below leaves dateIdNo at 0, the same index that
            // MMDDYYYY gets.
            int dateIdNo = 0;
            int timeIdNo = 0;

            // ND4 is matched as a case-sensitive substring, as in setTimezoneInfo.
            if (modelName.Contains("ND4"))
            {
                // dateFormat
                switch (dateFormat)
                {
                    case FW.DateLib.AsDateFormat.MMDDYYYY:
                        dateIdNo = 0;
                        break;
                    case FW.DateLib.AsDateFormat.YYYYMMDD:
                        dateIdNo = 1;
                        break;
                    case FW.DateLib.AsDateFormat.DDMMYYYY:
                        dateIdNo = 2;
                        break;
                    // On ND4 the two JP formats reuse plain-format indices: JP_YYYYMMDD shares 1
                    // with YYYYMMDD, and JP_MMDDYYYY shares 2 with DDMMYYYY.
                    case FW.DateLib.AsDateFormat.JP_YYYYMMDD:
                        dateIdNo = 1;
                        break;
                    case FW.DateLib.AsDateFormat.JP_MMDDYYYY:
                        dateIdNo = 2;
                        break;
                }
            }
            else
            {
                // dateFormat
                switch (dateFormat)
                {
                    case FW.DateLib.AsDateFormat.MMDDYYYY:
                        dateIdNo = 0;
                        break;
                    case FW.DateLib.AsDateFormat.YYYYMMDD:
                        dateIdNo = 1;
                        break;
                    case FW.DateLib.AsDateFormat.DDMMYYYY:
                        dateIdNo = 2;
                        break;
                    // Other models have their own indices 3 and 4 for the JP formats. The same
                    // enum value can therefore store different numbers per model; for example,
                    // JP_MMDDYYYY stores 2 on ND4 and 4 here.
                    case FW.DateLib.AsDateFormat.JP_YYYYMMDD:
                        dateIdNo = 3;
                        break;
                    case FW.DateLib.AsDateFormat.JP_MMDDYYYY:
                        dateIdNo = 4;
                        break;
                }
            }

            // timeIdNo
            if (timeFormat == 0)
            {
                // The stored value is the hour count itself, 12 or 24, not a 0/1 index. Only
                // timeFormat 0 selects 12; any other value, including a negative one, selects 24.
                timeIdNo = 12;
            }
            else
            {
                timeIdNo = 24;
            }

            // downdataDateFormat
            result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.displayDateFormat, dateIdNo);
            APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.displayDateFormat).ToString() + " : Result = " + result.ToString());

            // downdataTimeFormat
            result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.displayTimeFormat, timeIdNo);
            APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.displayTimeFormat).ToString() + " : Result = " + result.ToString());

            // The file is saved regardless of the two SetValue results, which are only logged.
            Boolean recombResult = recorderBinInfo.BinFileReader.Save((int)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN, recorderBinInfo.BinFilePath, recorderBinInfo.BinProperties);
            APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcFileIO.DataFileCtrl.FileType)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN).ToString() + " : " + recombResult.ToString());
        }
        public void SetLanguage(string targetLang, string modelName, RecorderBinModel recorderBinInfo)
        {
            // langId starts at 2, the value "en" gets. Any code not listed below, such as "EN" or
            // "en-US", is therefore written as English.
            int langId = 2;
            // A switch on a string uses exact, case-sensitive equality. A null targetLang matches
            // no case and keeps the default 2.
            switch (targetLang)
            {
                case "ja":
                    langId = 1;
                    break;
                case "en":
                    langId = 2;
                    break;
                case "de":
                    langId = 5;
                    break;
                case "es":
                    langId = 4;
                    break;
                case "fr":
                    langId = 3;
                    break;
                case "it":
                    langId = 6;
                    break;
                case "ru":
                    langId = 7;
                    break;
                // Only the exact tag zh-CN maps to 8; other Chinese tags fall to the default.
                case "zh-CN":
                    langId = 8;
                    break;
                default:
                    break;
            }

            var recProperties = recorderBinInfo.BinProperties;
            int result = 0;
            
            // ND4 is tested first, so a name containing ND4 and also one of the codes below takes
            // the viewerLang path.
            if (modelName.Contains("ND4"))
            {
                result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.viewerLang, langId);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.viewerLang).ToString() + " : Result = " + result.ToString());

            }
            else if (modelName.Contains("NV2") ||
                     modelName.Contains("NV3") ||
                     modelName.Contains("NX5") ||
                     modelName.Contains("NX4") ||
                     modelName.Contains("NX2") ||
                     modelName.Contains("NX3") ||
                     modelName.Contains("NX1") ||
                     modelName.Contains("NU1") ||
                     modelName.Contains("NU2") ||
                     modelName.Contains("NU3")
                     )
            {
                // The listed model families store the same langId under selectedLangID instead of
                // viewerLang.
                result = recProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.selectedLangID, langId);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.selectedLangID).ToString() + " : Result = " + result.ToString());

            }

            // Save runs even when the model name matched neither branch and nothing was written by
            // this call.
            Boolean recombResult = recorderBinInfo.BinFileReader.Save((int)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN, recorderBinInfo.BinFilePath, recorderBinInfo.BinProperties);
            APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcFileIO.DataFileCtrl.FileType)AdminConsole.AcFileIO.DataFileCtrl.FileType.FILETYPE_RECORDER_BIN).ToString() + " : " + recombResult.ToString());
        }

        private string GetOptionStr(int chIndex, int recorderModelID, string cameraDispCatalogName, 
                                    string version, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel.ImagePatternType fourStreamMode, 
                                    int encChannel, int recCamID, RecorderBinModel recProp)
        {
            // Works out a type suffix such as (FE) or (4PTZ) for a camera. It normalises the
            // catalog name, searches the camera data for the recorder model and version, picks the
            // entry whose ModelID equals recCamID, and returns the last camType tag found in that
            // entry's ModelName. It returns an empty string when nothing matches or when any
            // exception occurs.
            String retVal = string.Empty;

            try
            {
                // Array order matters, because the loop at the end keeps overwriting retVal, so a
                // later tag wins over an earlier one. Combined tags such as (FE+DP) do not contain
                // (DP), because of the opening parenthesis, so they do not also match the single
                // tags.
                string[] camType = { "(R48)", "(DP)", "(P)", "(FE)", "(4PTZ)", "(1PTZ)", "(FE+DP)", "(FE+P)", "(FE+4PTZ)", "(FE+1PTZ)", "(COR)", "(FE+COR)" };
                string tempModelName = cameraDispCatalogName;

                // The prefix tests run in sequence on the already-shortened name, and Replace
                // removes every occurrence, not just the leading one. For example, WV-ABC-WV-1
                // becomes ABC-1, while **-WV-X only loses **- because the WV- test has already
                // run, leaving WV-X.
                if (tempModelName.StartsWith("DG-"))
                {
                    tempModelName = tempModelName.Replace("DG-", "");
                }
                if (tempModelName.StartsWith("WV-"))
                {
                    tempModelName = tempModelName.Replace("WV-", "");
                }
                if (tempModelName.StartsWith("WJ-"))
                {
                    tempModelName = tempModelName.Replace("WJ-", "");
                }
                if (tempModelName.StartsWith("BB-"))
                {
                    tempModelName = tempModelName.Replace("BB-", "");
                }
                if (tempModelName.StartsWith("RP-"))
                {
                    tempModelName = tempModelName.Replace("RP-", "");
                }
                if (tempModelName.StartsWith("**-"))
                {
                    tempModelName = tempModelName.Replace("**-", "");
                }
                // This Replace removes every asterisk in the name, not just the first character.
                if (tempModelName.StartsWith("*"))
                {
                    tempModelName = tempModelName.Replace("*", "");
                }

                // Pattern2 and Pattern6 always append the encoder channel, so ABC with encChannel
                // 3 becomes ABC-3. Other patterns append it only to names containing GXE5.
                switch (fourStreamMode)
                {
                    // Two Stream
                    case Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel.ImagePatternType.Pattern2:
                    // Four Stream Configuration
                    case Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel.ImagePatternType.Pattern6:
                        tempModelName = tempModelName + "-" + encChannel.ToString();
                        break;

                    default:
                        if (tempModelName.Contains("GXE5"))
                        {
                            tempModelName = tempModelName + "-" + encChannel.ToString();
                        }

                        break;
                }

                // This runs after the channel suffix is added, so any "garsaVik" name collapses to
                // plain "garsaVik" and the suffix is dropped.
                if (tempModelName.Contains("garsaVik"))
                {
                    tempModelName = "garsaVik";
                }

                // Camera data is loaded on each call from the recorder model ID and version, and
                // SearchCameraData narrows it using the normalised name.
                SettingCameraData setCamData = new SettingCameraData();
                var cameraData = setCamData.GetCameraData(recorderModelID, version).SearchCameraData(tempModelName);
                String impliedName = string.Empty;
                // The first entry whose ModelID equals recCamID supplies impliedName. If none
                // matches, impliedName stays empty and the tag loop leaves retVal empty.
                foreach (var data in cameraData)
                {
                    if (recCamID == data.ModelID)
                    {
                        impliedName = data.ModelName;
                        break;
                    }
                }

                foreach (var opt in camType)
                {
                    // For example, an impliedName ending in (FE+P) matches only (FE+P), because
                    // (P) and (FE) each need their own parentheses, so retVal becomes (FE+P).
                    if (impliedName.Length > 0 && impliedName.Contains(opt))
                    {
                        retVal = opt;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a null cameraDispCatalogName reaching StartsWith, is
                // logged and turned into an empty suffix instead of being rethrown.
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, e.Message);
                return string.Empty;
            }

            return retVal;
        }
        public void EntryCamera_ND4(Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.EquipmentSettingType equipmentSettingType, string recCameraTitle, DataModel.OperationDataModel.CameraModel camData, RecorderBinModel recProp, FW.Common.ConstantManager.DestinationType desitination, int recLinkedCameraCh, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel.ImagePatternType imagePattern, string version)
        {
            // Registers one camera in an ND4 property set. It reads the slot's current model ID
            // and IP, converts the camera data, writes the ND4 registration properties, then calls
            // AdjustRegCamSetting with both the old and new values. Nothing is saved to disk here,
            // so the writes stay in recProp.BinProperties. ChannelId is 1-based and slots are
            // 0-based, so ChannelId 1 writes slot 0.
            int cam = camData.ChannelId - 1;
            int recCamID = 0;
            String preCameraIP = string.Empty;

            // These two reads must happen before the SetValue calls below overwrite
            // ndRegCameraModel and ndRegCameraIP, because the previous values are passed to
            // AdjustRegCamSetting at the end.
            recProp.BinProperties.GetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraModel, cam, ref recCamID);
            recProp.BinProperties.GetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraIP, cam, ref preCameraIP);
            
            // The adjusted name feeds both GetOptionStr and GetConvertedData, so the suffix lookup
            // and the conversion see the same name. The same model ID 20000 is also passed to
            // both.
            String adjustedModelName = ConvAsmToSetbin.AdjustModelNameForRegistCamera(equipmentSettingType, camData.DispCatalogName, imagePattern, camData.EncChannelId, true);
            // recCamID is the model ID stored in the slot before this call, so GetOptionStr
            // derives the suffix from that stored camera entry.
            String camType = GetOptionStr(cam, 20000, adjustedModelName, version, imagePattern, camData.EncChannelId, recCamID, recProp);

            int modelID;
            int comType;
            String modelName;
            int impliedID;
            // When the conversion returns false, no property is touched and the method returns
            // with nothing logged.
            if (ConvAsmToSetbin.GetConvertedData(camData.CompressType, 20000, adjustedModelName, camData.VersionNo, version, imagePattern, camData.EncChannelId, desitination, 1, camType, out comType, out modelID, out modelName, out impliedID))
            {
                int result = 0;
                // Regestration Camera ID No
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraModel, cam, modelID);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraModel).ToString() + " = " + modelID.ToString() + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Register Camera Maker
                // convert MakerNO in Bin interpretation
                int convertMakerNo = recProp.BinProperties.ConvertCamIfNo(modelID);
                // The maker number is derived from the converted model ID through ConvertCamIfNo,
                // so it always matches the model just written.
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraMaker, cam, convertMakerNo);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraMaker).ToString() + " = " + convertMakerNo.ToString() + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Regestration Camera Name
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraName, cam, recCameraTitle);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraName).ToString() + " = " + recCameraTitle + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Register Camera IP 
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraIP, cam, camData.IPAddress);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraIP).ToString() + " = " + camData.IPAddress + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Register Camera Port No
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraIDNo, cam, camData.HttpPortNo);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraIDNo).ToString() + " = " + camData.HttpPortNo.ToString() + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Register Camera User ID
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraUser, cam, camData.CameraLogId);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraUser).ToString() + " = " + camData.CameraLogId + " : " + cam.ToString() + " : Result = " + result.ToString());

                // Register Camera Password
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraPassword, cam, camData.CameraLogPass);
                // Unlike the other log lines, this one records the property name, channel and
                // result but not the value written.
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.ndRegCameraPassword).ToString() + " : " + cam.ToString() + " : Result = " + result.ToString());

                // The linked channel number is written as the caller passed it, with no range
                // check in this method.
                result = recProp.BinProperties.SetValue((int)AdminConsole.AcDocument.RecProperties.PropRecKind.regLinkedCameraCh, cam, recLinkedCameraCh);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, ((AdminConsole.AcDocument.RecProperties.PropRecKind)AdminConsole.AcDocument.RecProperties.PropRecKind.regLinkedCameraCh).ToString() + " = " + recLinkedCameraCh.ToString() + " : " + cam.ToString() + " : Result = " + result.ToString());

                // This call comes last, so the new model ID and IP sit beside the values read at
                // the start. Its result is logged like the others and not acted on.
                result = recProp.BinProperties.AdjustRegCamSetting(cam, modelID, camData.IPAddress, recCamID, preCameraIP);
                APLogLib.APLog.PrintEx("Setting", APLogLib.APLog.LogLevel.ERROR, "AdjustRegCamSetting = " + cam.ToString() + ", " + modelID.ToString() + ", " + camData.IPAddress + ", " + recCamID.ToString() + ", " + preCameraIP + " : Result = " + result.ToString());
            }
        }
    }
}
