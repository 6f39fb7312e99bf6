/*
 * Forwards equipment, external-device, extraction-audio and group-setting operations to the ASDB
 * object held by ASDBRemoteObjectManager.Instance, and gives each of them the same retry wrapper.
 * Every method makes up to ten attempts. Each attempt takes the class-wide _lock and makes one
 * ASDB call, and the int methods return that call's result unchanged. A failed attempt is logged
 * with the full exception text, the thread then sleeps 100 ms outside the lock, and the loop tries
 * again. The tenth failure is rethrown to the caller. The methods hold no state of their own, so
 * _lock is the only thing they share.
 */
#region using
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
#endregion
namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    public static partial class ASDBRemoteObjectWrapper
    {
        /// <summary>
        /// Updates the off-line equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="sch">The sch.</param>
        /// <param name="timeSync">The time sync.</param>
        /// <param name="advDic">The adv dictionary.</param>
        /// <returns></returns>
        public static int UpdateOffLineEquipmentInfo(ref Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equipment, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.ScheduleDataModel sch, Lorvolin.Bus.Asx.Logic.Setting.TimeSyncSettingDataModel timeSync, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advDic)
        {
            // The attempt counter i runs from 0 to 9, which gives ten tries. For example, if the
            // first two calls throw and the third succeeds, two errors are logged, the thread
            // sleeps 200 ms in total, and the third call's int comes back to the caller.
            for (int i = 0; i < 10; ++i)
            {
                // The try encloses the lock, so any exception is caught for a retry. This covers
                // an exception from the ASDB call itself and one raised while reading
                // ASDBRemoteObjectManager.Instance.ASDB.
                try
                {
                    // _lock makes calls through this wrapper run one at a time. The lock sits
                    // inside the try, so it is released before the catch logs and sleeps, and
                    // other threads can reach ASDB during the 100 ms wait.
                    lock (_lock)
                    {
                        // equipment is passed by ref straight through, so anything the ASDB call
                        // stores in it reaches the caller's variable. Returning from inside the
                        // lock block still releases the lock on the way out.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateOffLineEquipmentInfo(ref equipment, sch, timeSync, advDic);
                    }
                }
                catch (Exception ex)
                {
                    // Every exception type is handled the same way. Concatenation uses the
                    // exception's ToString text, which carries its type, message and stack trace,
                    // and that text is written at ERROR level before the retry decision.
                    FW.APLogLib.APLog.PrintEx("ASM300",FW.APLogLib.APLog.LogLevel.ERROR,"ex="+ ex);
                    // On the tenth failure (i == 9) the exception escapes to the caller instead of
                    // a return code. Callers should expect this after about 900 ms of sleeps plus
                    // the time of ten calls.
                    if (i >= 9) throw ex;
                    // The pause happens only between failed attempts, so a call that succeeds the
                    // first time returns with no delay.
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the independent equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <returns></returns>
        public static int UpdateIndependentEquipmentInfo(EquipmentModel equipment)
        {
            // Uses the same ten-try loop with no ref argument. The equipment model is passed as it
            // is, and the ASDB call's int is the result. This overload differs from the one taking
            // cameraId only by that extra ref slot, so the argument list decides which ASDB method
            // is reached.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateIndependentEquipmentInfo(equipment);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the off-line independent equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="advancedDic">The advanced dictionary.</param>
        /// <returns></returns>
        public static int UpdateOffLineIndependentEquipmentInfo(EquipmentModel equipment, Dictionary<int,Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advancedDic)
        {
            // Sends the model and advancedDic, keyed by int, together in one locked call. The loop
            // sends the same dictionary instance on every attempt and does not copy or rebuild it
            // between retries.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateOffLineIndependentEquipmentInfo(equipment, advancedDic);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the independent equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="cameraId">The camera id.</param>
        /// <returns></returns>
        public static int UpdateIndependentEquipmentInfo(EquipmentModel equipment,ref int cameraId)
        {
            // cameraId stays tied to the caller's variable through every attempt. After a
            // successful return it holds whatever the ASDB call last stored there. If the tenth
            // failure is rethrown instead, it holds whatever the failed calls left in it.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        // The ref is forwarded inside the lock, so a value written by ASDB is
                        // already in the caller's variable before the lock is released.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateIndependentEquipmentInfo(equipment, ref cameraId);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the FM server info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="svrInfo">The SVR info.</param>
        /// <returns></returns>
        public static int UpdateFMServerInfo(EquipmentModel equipment, ServerNodeInfoData svrInfo)
        {
            // svrInfo, a ServerNodeInfoData, goes to ASDB with the equipment in a single locked
            // call, never as two separate steps, so one retry always resends both.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateFMServerInfo(equipment, svrInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the POS info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <param name="posLinkageCameraInfo">The pos linkage camera info.</param>
        /// <returns></returns>
        public static int UpdatePOSInfo(EquipmentModel equipment, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.POSLinkageCameraModel> posLinkageCameraInfo)
        {
            // posLinkageCameraInfo maps int keys to POSLinkageCameraModel values. The wrapper
            // neither checks nor filters it, so an empty or null dictionary is forwarded as given.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdatePOSInfo(equipment, posLinkageCameraInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Deletes the equipments info.
        /// </summary>
        /// <param name="equipments">The equipments.</param>
        public static void DeleteEquipmentsInfo(List<EquipmentModel> equipments)
        {
            // Returns nothing, so success shows only as the absence of an exception. The loop ends
            // either through the break after the call or through the rethrow on the tenth failure.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteEquipmentsInfo(equipments);
                    }
                    // Without this break the loop would call DeleteEquipmentsInfo again on every
                    // pass, up to ten times, even after it had succeeded.
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Deletes the equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        public static void DeleteEquipmentInfo(EquipmentModel equipment)
        {
            // Single-model variant of DeleteEquipmentsInfo that uses the same break-on-success
            // loop.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteEquipmentInfo(equipment);
                    }
                    // The break sits outside the lock block, so it runs only after the lock has
                    // been released and only when the call did not throw.
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Deletes the off line equipment info.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        public static void DeleteOffLineEquipmentInfo(EquipmentModel equipment)
        {
            // Forwards one model to DeleteOffLineEquipmentInfo. As with the other void methods, a
            // caller learns of a failure only through the exception thrown after the tenth
            // attempt.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteOffLineEquipmentInfo(equipment);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Confirms the equipment info usage.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <returns></returns>
        public static int ConfirmEquipmentInfoUsage(EquipmentModel equipment)
        {
            // Returns the ASDB int unchanged, and the wrapper attaches no meaning to particular
            // values.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmEquipmentInfoUsage(equipment);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Confirms the camera info usage.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns></returns>
        public static int ConfirmCameraInfoUsage(CameraModel camera)
        {
            // Applies the same retry wrapper to a CameraModel instead of an EquipmentModel, and
            // routes it to ConfirmCameraInfoUsage.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmCameraInfoUsage(camera);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Confirms the camera id list usage.
        /// </summary>
        /// <param name="colCameraId">The col camera id.</param>
        /// <returns></returns>
        public static int ConfirmCameraIdListUsage(Collection<int> colCameraId)
        {
            // colCameraId is a Collection<int> sent whole in one call. An empty collection is not
            // short-circuited here: it still goes to ASDB and can still run the full retry cycle
            // if that call throws.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmCameraIdListUsage(colCameraId);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Confirms the equipment info usage from part.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <returns></returns>
        public static int ConfirmEquipmentInfoUsageFromPart(EquipmentModel equipment)
        {
            // Counterpart of ConfirmEquipmentInfoUsage that calls
            // ConfirmEquipmentInfoUsageFromPart. The two share the retry wrapper but reach
            // different ASDB methods with the same argument.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmEquipmentInfoUsageFromPart(equipment);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Deletes the camera id list usage from table.
        /// </summary>
        /// <param name="colCameraId">The col camera id.</param>
        public static void DeleteCameraIdListUsageFromTable(Collection<int> colCameraId)
        {
            // Being void, it leaves the loop by break rather than return. It takes the same
            // Collection<int> shape as ConfirmCameraIdListUsage, so a caller can pass one list to
            // both.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteCameraIdListUsageFromTable(colCameraId);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        #region ExtDevice
        /// <summary>
        /// Gets the ex device setting.
        /// </summary>
        /// <param name="ExDeviceInfo">The ex device info.</param>
        /// <returns></returns>
        public static int GetExDeviceSetting(ref Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            // ExDeviceInfo is passed by ref, so a setting the ASDB call assigns lands in the
            // caller's variable. The int result is returned separately.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExDeviceSetting(ref ExDeviceInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets the ex device setting.
        /// </summary>
        /// <param name="ExDeviceInfo">The ex device info.</param>
        /// <returns></returns>
        public static int SetExDeviceSetting(Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            // Write counterpart of GetExDeviceSetting. The argument is not passed by ref, so the
            // caller's variable is never reassigned here.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetExDeviceSetting(ExDeviceInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the ex device linkage.
        /// </summary>
        /// <param name="exDeviceLinkageInfo">The ex device linkage info.</param>
        /// <returns></returns>
        public static int GetExDeviceLinkage(ref List<Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel> exDeviceLinkageInfo)
        {
            // exDeviceLinkageInfo is a ref List, so the callee can replace the caller's list
            // object entirely, not only fill the existing one.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExDeviceLinkage(ref exDeviceLinkageInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets the ex device linkage.
        /// </summary>
        /// <param name="exDeviceLinkageInfo">The ex device linkage info.</param>
        /// <param name="updateFlg">if set to <c>true</c> [update FLG].</param>
        /// <param name="duplicationID">The duplication ID.</param>
        /// <returns></returns>
        public static int SetExDeviceLinkage(Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel exDeviceLinkageInfo, bool updateFlg, ref int duplicationID)
        {
            // Mixes inputs with an output. exDeviceLinkageInfo and updateFlg go in as plain
            // arguments, while duplicationID is a ref slot through which ASDB can hand back an int
            // alongside the return code.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetExDeviceLinkage(exDeviceLinkageInfo, updateFlg, ref duplicationID);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Deletes the ex device linkage.
        /// </summary>
        /// <param name="idList">The id list.</param>
        public static void DeleteExDeviceLinkage(Collection<int> idList)
        {
            // Sends idList to DeleteExDeviceLinkage in one call, with no loop over the ids. A
            // throw therefore retries the whole list, not the single id that failed.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteExDeviceLinkage(idList);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Deletes the ex device linkage from equipment.
        /// </summary>
        public static void DeleteExDeviceLinkageFromEquipment()
        {
            // Takes no arguments, so every retry repeats exactly the same request.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteExDeviceLinkageFromEquipment();
                    }
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Deletes the ex device linkage from category ID.
        /// </summary>
        /// <param name="idList">The id list.</param>
        public static void DeleteExDeviceLinkageFromCategoryID(Collection<int> idList)
        {
            // Has the same Collection<int> shape as DeleteExDeviceLinkage but is routed to
            // DeleteExDeviceLinkageFromCategoryID. The wrapper does not check which kind of id the
            // list holds.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteExDeviceLinkageFromCategoryID(idList);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        #endregion
        
        #region ExtractionAudio
        /// <summary>
        /// Gets the extraction audio info.
        /// </summary>
        /// <param name="exAudioInfo">The ex audio info.</param>
        /// <returns></returns>
        public static int GetExtractionAudioInfo(ref Dictionary<int, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.ExtractionAudioModel>> exAudioInfo)
        {
            // exAudioInfo is a ref to a two-level dictionary, with outer and inner levels both
            // keyed by int and ExtractionAudioModel values. Because it is ref, ASDB can assign a
            // new outer dictionary to the caller's variable.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExtractionAudioInfo(ref exAudioInfo);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }


        /// <summary>
        /// Deletes the extraction audio info.
        /// </summary>
        /// <param name="groupSettingModel">The group setting model.</param>
        /// <returns></returns>
        public static int DeleteExtractionAudioInfo(Collection<GroupSettingModel> groupSettingModel)
        {
            // Unlike the void delete methods, this one returns the ASDB int, so it leaves the loop
            // through return rather than break.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteExtractionAudioInfo(groupSettingModel);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks the extraction audio info.
        /// </summary>
        /// <param name="grpSeqId">The group seq id.</param>
        /// <param name="groupSettingModel">The group setting model.</param>
        /// <returns></returns>
        public static int CheckExtractionAudioInfo(int grpSeqId, Collection<GroupSettingModel> groupSettingModel)
        {
            // grpSeqId and the group list are forwarded together unchanged. The wrapper does not
            // check whether grpSeqId matches any entry in groupSettingModel.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckExtractionAudioInfo(grpSeqId, groupSettingModel);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }


        #endregion ExtractionAudio

        #region Right Setting
        /// <summary>
        /// Gets the group setting.
        /// </summary>
        /// <param name="groupData">The group data.</param>
        /// <returns></returns>
        public static int GetGroupSetting(ref Collection<GroupSettingModel> groupData)
        {
            // groupData is a ref Collection, so the ASDB call can hand a different collection
            // object back to the caller's variable.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetGroupSetting(ref groupData);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;

        }

        /// <summary>
        /// Adds the group setting.
        /// </summary>
        /// <param name="groupData">The group data.</param>
        /// <returns></returns>
        public static int AddGroupSetting(GroupSettingModel groupData)
        {
            // Sends one GroupSettingModel and passes the returned int back without inspecting it.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.AddGroupSetting(groupData);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;

        }

        /// <summary>
        /// Confirms the sequence usage.
        /// </summary>
        /// <param name="cameraGroupSeq">The camera group seq.</param>
        /// <returns></returns>
        public static int ConfirmSequenceUsage(Collection<int> cameraGroupSeq)
        {
            // cameraGroupSeq is a Collection<int> forwarded whole. ConfirmUserUsage and
            // ConfirmSystemSettingUsage below take the same parameter shape, so one list can be
            // checked against all three.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmSequenceUsage(cameraGroupSeq);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Updates the group setting.
        /// </summary>
        /// <param name="groupData">The group data.</param>
        /// <returns></returns>
        public static int UpdateGroupSetting(GroupSettingModel groupData)
        {
            // Update counterpart of AddGroupSetting, with the same single-model argument and
            // pass-through int.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateGroupSetting(groupData);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;

        }

        /// <summary>
        /// Confirms the user usage.
        /// </summary>
        /// <param name="cameraGroupSeq">The camera group seq.</param>
        /// <returns></returns>
        public static int ConfirmUserUsage(Collection<int> cameraGroupSeq)
        {
            // Routes cameraGroupSeq to ConfirmUserUsage under the same lock and retry rules,
            // returning the ASDB result as it is.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmUserUsage(cameraGroupSeq);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;

        }

        /// <summary>
        /// Confirms the system setting usage.
        /// </summary>
        /// <param name="cameraGroupSeq">The camera group seq.</param>
        /// <returns></returns>
        public static int ConfirmSystemSettingUsage(Collection<int> cameraGroupSeq)
        {
            // Last of the usage checks. Its result, like the others', comes straight from the ASDB
            // call made inside the lock.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmSystemSettingUsage(cameraGroupSeq);
                    }
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.PrintEx("ASM300", FW.APLogLib.APLog.LogLevel.ERROR, "ex=" + ex);
                    if (i >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;

        }
        #endregion Right Setting
    }
}
