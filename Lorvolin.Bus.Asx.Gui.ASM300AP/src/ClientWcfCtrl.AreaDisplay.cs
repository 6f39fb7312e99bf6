/*
 * Broadcasts display and device notifications to every IServer registered in the static serciceDic
 * under this instance's _grupId, covering area selection, group and sequence changes, monitor
 * checks, layout, alarm reset, still pictures, wiper, white LED, glass heater, radar, video clear,
 * HDD commands and camera text. Each method follows the same path: it calls
 * APLog.SeqArrowOpeToLiveIp, logs START, reads the server list, packs its arguments into a
 * matching Sv…Data object (a few pass a raw value instead), calls the matching Sv… method on each
 * server in list order, and logs END. Any exception is caught, logged at ERROR level and not
 * rethrown, so callers cannot tell from the return whether delivery succeeded. Because serciceDic
 * is static, every ClientWcfCtrl instance that shares a group id notifies the same servers.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class ClientWcfCtrl : IDisposable
    {
        /// <summary>
        /// Sends the area mode and selected area to all servers of this group in one
        /// SvAreaChangeNtyData, for example AreaChangeNty(2, 5) delivers areaMode = 2 and
        /// selectArea = 5.
        /// </summary>
        public void AreaChangeNty(int areaMode, int selectArea)
        {
            try
            {
                // Called before the START log in every method here, so it runs even when the
                // lookup or a server call later fails.
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // If the lookup throws, for example because no list is stored for _grupId, the
                // catch below logs the error and no server is notified.
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // The data object is built once and the same instance is handed to every server in
                // the loop.
                var data = new SvAreaChangeNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };

                // Servers are called one after another in list order; if one throws, the loop
                // stops, later servers are not notified, and the END line is skipped. An empty
                // list makes no calls but still logs START and END.
                foreach (var item in serciveList)
                {
                    item.SvAreaChangeNty(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                // The exception message is appended directly after the method name, and the
                // exception is swallowed so the caller returns normally.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }

        /// <summary>
        /// エリア選択変更通知(PTZ指定)
        /// </summary>
        /// <param name="areaMode"></param>
        /// <param name="selectArea"></param>
        public void AreaChange4PtzNty(int areaMode, int selectArea, int ptzNumber)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // Same as AreaChangeNty but also carries ptzNumber, which goes straight into the
                // data object unchanged.
                var data = new SvAreaChange4PtzNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea,
                    ptzNumber = ptzNumber
                };

                foreach (var item in serciveList)
                {
                    item.SvAreaChange4PtzNty(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }


        /// <summary>
        /// Forwards the sequence number as groupSeq in SvGroupChangeNtyData; no range check is done
        /// here.
        /// </summary>
        public void GroupChangeNty(int seq)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvGroupChangeNtyData
                {
                    groupSeq = seq,
                };

                foreach (var item in serciveList)
                {
                    item.SvGroupChangeNty(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }

        /// <summary>
        /// Only seq is stored in the data object; the sequence type travels as a separate argument
        /// after the data in each server call.
        /// </summary>
        public void SequenceNty(SvSequenceNtyData.SequenceType type, int seq)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // SequenceSeq is the only field set here, so the type is never copied into the
                // data object.
                var data = new SvSequenceNtyData
                {
                    SequenceSeq = seq,
                };

                foreach (var item in serciveList)
                {
                    item.SvSequenceNty(data, type);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }

        /// <summary>
        /// Sends a monitor-check value with its type; unlike SequenceNty, the type comes first and
        /// the data second in the server call.
        /// </summary>
        public void MoniCheckNty(SvMoniCheckNtyData.MoniCheckType type, int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvMoniCheckNtyData
                {
                    val = value
                };

                foreach (var item in serciveList)
                {
                    item.SvMoniCheckNty(type, data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }


        /// <summary>
        /// Copies the flag into statusIndication and sends it to each server of the group.
        /// </summary>
        public void CamDateChangeNty(bool flg)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvCamDateChangeNtyData
                {
                    statusIndication = flg
                };

                foreach (var item in serciveList)
                {
                    item.SvCamDateChangeNty(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }

        /// <summary>
        /// Passes the int straight to each server with no data wrapper.
        /// </summary>
        public void FullScreenNty(int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];
                foreach (var item in serciveList)
                {
                    item.SvFullScreenNty(value);
                }
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

            // END is logged after the try block, so it appears even when an error was logged; a
            // START and END pair in the log does not mean every server was notified.
            APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
        }


        /// <summary>
        /// Wraps the value in SvVideoOffNtyData and passes the off type as a separate first
        /// argument.
        /// </summary>
        public void VideoOffNty(SvVideoOffNtyData.VideoOffType type, int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvVideoOffNtyData
                {
                    val = value
                };

                foreach (var item in serciveList)
                {
                    item.SvVideoOffNty(type, data);
                }
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

            // As in FullScreenNty, END is printed whether or not the loop completed.
            APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
        }


        /// <summary>
        /// 全表示サイズ変更通知
        /// </summary>
        /// <param name="value">ztAnymode</param>
        public void CamLayoutNty(int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];
                // The layout value is passed unchanged to each server; nothing here checks it
                // against any set of allowed modes.
                foreach (var item in serciveList)
                {
                    item.SvCamLayoutNty(value);
                }
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

            // END is outside the try, so it follows the ERROR line when a failure occurs.
            APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
        }


        /// <summary>
        /// アラーム通報解除通知
        /// </summary>
        /// <param name="monitaStateType"></param>
        /// <param name="mode"></param>
        public void AlarmAutoRetNty(int monitaStateType, int mode)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // The argument order is swapped in the data: AlarmAutoRetNty(1, 2) sends
                // monitaStateType = 1 and areaMode = 2, so callers must pass the state type first
                // and the mode second.
                var data = new SvAlarmAutoRetNtyData
                {
                    areaMode = mode,
                    monitaStateType = monitaStateType
                };

                foreach (var item in serciveList)
                {
                    item.SvAlarmAutoRetNty(data);
                }

            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

            // Printed after the catch, so it runs on both the success and failure paths.
            APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
        }


        /// <summary>
        /// cu defaults to false, so a call with only type and saveType sends cu = false.
        /// </summary>
        public void StillPictureNty(SvStillPictureNtyData.PicutureType type, int saveType, bool cu = false)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // saveType and cu go into the data; the picture type is passed separately in the
                // server call.
                var data = new SvStillPictureNtyData
                {
                    saveType = saveType,
                    cu = cu
                };

                foreach (var item in serciveList)
                {
                    item.SvStillPictureNty(type, data);
                }
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

            APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary>
        /// Carries area mode, selected area and wiper type, with the wiper operation type passed as
        /// a separate first argument.
        /// </summary>
        public void WiperNty(SvWiperNtyData.Type type, int areaMode, int selectArea, int wiperType)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvWiperNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea,
                    wiperType = wiperType
                };

                foreach (var item in serciveList)
                {
                    item.SvWiperNty(type, data);
                }

                // Logged only when every server call returned without throwing.
                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

        }

        /// <summary>
        /// Sends a white LED command for an area to every server of the group.
        /// </summary>
        public void WhiteLedNty(SvWhiteLedNtyData.Type type, int areaMode, int selectArea, WhiteLedCtrlType whiteLedType)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // The enum is cast to its underlying int because the data field is an int, so the
                // receiver sees only the numeric value, not the enum name.
                var data = new SvWhiteLedNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea,
                    whiteLedType = (int)whiteLedType
                };

                foreach (var item in serciveList)
                {
                    item.SvWhiteLedNty(type, data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

        }

        /// <summary>
        /// Minutes are forwarded as given; zero or negative values are not filtered here.
        /// </summary>
        public void GlassHeaterNty(SvGlassHeaterNtyData.Type type, int areaMode, int selectArea, int minutes)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvGlassHeaterNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea,
                    minutes = minutes
                };

                foreach (var item in serciveList)
                {
                    // Each server gets the same data object and type; a throw from one server
                    // stops delivery to the rest.
                    item.SvGlassHeaterNty(type, data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }
        
        #region レーダー
        /// <summary>
        /// Sends a radar transmit notification for the selected area, with the transmit type passed
        /// separately from the data.
        /// </summary>
        public void RadarTransmitNty(SvRadarTransmitNtyData.Type type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvRadarTransmitNtyData
                {
                    areaMode = areaMode,
                    selectArea = selectArea
                };

                foreach (var item in serciveList)
                {
                    item.SvRadarTransmitNty(type, data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }

        }

        #endregion

        /// <summary>
        /// value defaults to 0, so VideoClearNty() sends val = 0.
        /// </summary>
        public void VideoClearNty(int value = 0)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                var data = new SvVideoClearNtyData
                {
                    val = value
                };

                foreach (var item in serciveList)
                {
                    // Every server of the group receives the same SvVideoClearNtyData instance.
                    item.SvVideoClearNty(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }


        /// <summary>
        /// Passes the visibility flag directly to each server without a data wrapper.
        /// </summary>
        public void AreaRefleshNty(bool visible)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                foreach (var item in serciveList)
                {
                    item.SvAreaRefleshNty(visible);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }


        /// <summary>
        /// Only the pointer value is stored in IParam; nothing in this method reads, copies or
        /// frees the memory it refers to.
        /// </summary>
        public void HddCommandNty(SvHddCommandNtyData.CommandType type, IntPtr iptr)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // The command type is not stored in the data and is passed as the first argument
                // of each server call.
                var data = new SvHddCommandNtyData
                {
                    IParam = iptr
                };

                foreach (var item in serciveList)
                {
                    // Servers are called in list order; an exception ends the loop and the error
                    // is logged without the END line.
                    item.SvHddCommandNty(type, data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }

        /// <summary>
        ///  カメラ名一文字表示 cwLiveControlFormUnitV4.cs VCCAMTEXT参照
        /// </summary>
        /// <param name="value"></param>
        public void CamTextReq(int value)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                List<IServer> serciveList = ClientWcfCtrl.serciceDic[_grupId];

                // The value is wrapped in SvCamTextReqData and sent unchanged; no range or meaning
                // check is done here.
                var data = new SvCamTextReqData
                {
                    val = value
                };

                foreach (var item in serciveList)
                {
                    // Unlike the other methods in this class, this one calls a request method
                    // (SvCamTextReq) rather than a notification, but it still returns nothing and
                    // ignores any result.
                    item.SvCamTextReq(data);
                }

                APLog.Print("WCF   　", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception err)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + err.Message);
            }
        }
    }
}
