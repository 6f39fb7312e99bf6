/*
 * Fans out camera-control, image, alarm, area and playback notifications from the GUI to a list of
 * IServer proxies held in serciceDic under this client's _grupId. Each method follows the same
 * sequence: call APLog.SeqArrowOpeToLiveIp(null), log START, look up the proxy list, fill a
 * request object from its arguments, call the matching Sv method on each proxy in list order, then
 * log END. Every method catches any exception, logs it at FATAL and returns normally, so callers
 * are never told that a send failed. Only JudgeImaegReq returns a value; the rest are
 * fire-and-forget.
 */
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class ClientWcfCtrl : IDisposable
    {
        /// <summary>
        /// 画像送信通知を送ります
        /// </summary>
        /// <param name="type">送信タイプを指定して下さい</param>
        public void ImageSendNty(SvImageSendNtyData.SendType type)
        {
            // Any exception from the lookup or from a proxy call ends the loop at once, so proxies
            // after the failing one get no notification for this call. The exception is logged and
            // swallowed rather than rethrown.
            try
            {
                // Each sender in this file makes this call first, before the START line, so the
                // sequence log is written even when the send later fails.
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // The list is read again on every call, so proxies added to or removed from
                // serciceDic under this group take effect on the next notification. An empty list
                // sends nothing, but START and END are still logged.
                foreach(IServer serciceProxy in serciceDic[this._grupId])
				{
                    // The send type is passed straight through with no request object; each proxy
                    // is called synchronously, so a slow proxy delays the ones after it.
                    serciceProxy.SvImageSendNty(type);
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // The method name and ex.Message are joined with no separator: a message "Timeout"
                // from this method is logged as "ImageSendNtyTimeout".
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);                     
            }           
        }

        /// <summary>
        /// 終了通知を送ります
        /// </summary>
        public void CloseNty()
        {
            try
            {
                // Like every sender here, the sequence call comes before the START log line.
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");               
                // CloseNty carries no payload; each proxy in the group just receives SvCloseNty.
                foreach (IServer serciceProxy in serciceDic[this._grupId])
                {
                    serciceProxy.SvCloseNty();
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a close that fails partway leaves later proxies
                // without the close notification.
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }


        /// <summary>
        /// エリアクリア通知を送ります
        /// </summary>      
        public void AreaClearSearchNty(int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // The list is fetched before the request object is built; if the group key lookup
                // throws, no data object is created and nothing is sent.
                List<IServer> sl = serciceDic[this._grupId];

                // A single request object is built once and the same instance is handed to every
                // proxy in the loop.
                SvAreaClearSearchNtyData svData = new SvAreaClearSearchNtyData();

                svData.areaMode = areaMode;
                svData.selectArea = selectArea;

                foreach (IServer serciceProxy in sl)
                {
                    // Each proxy is notified in list order; a throw here skips the remaining
                    // proxies.
                    serciceProxy.SvAreaClearSearchNty(svData);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// LIVEAL実行通知を送ります
        /// </summary>
        public void LiveAlarmExecNty(int areaMode, int dispScrNo, int equipmentID ,int cameraID, string message, int mode)
        {
            try
            {
                // The alarm text is rewritten by AlarmLinkageManager using mode before anything is
                // logged or sent; mode is used only here and is not placed in svData. If this
                // conversion throws, neither START nor any send happens.
                message = AlarmLinkageManager.Instance.GetFaceAlarmName(message, mode);

                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
              
                // The list lookup happens after the message conversion, so a conversion failure
                // never touches the proxies.
                List<IServer> sl = serciceDic[this._grupId];
                SvLiveAlarmExecNtyData svData = new SvLiveAlarmExecNtyData();

                svData.areaMode = areaMode;
                svData.dispScrNo = dispScrNo;
                svData.equipmentID = equipmentID;
                svData.cameraID = cameraID;
                // The converted text, not the caller's original message, is what the proxies
                // receive.
                svData.message = message;

                foreach (IServer serciceProxy in sl)
                {
                    // All proxies get the same svData instance with the converted message.
                    serciceProxy.SvLiveAlarmExecNty(svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 画像照会通知を送ります
        /// </summary>
        public void ImageInfoNty(SvImageInfoNtyData infoData)
        {
            try
            {
                // Sequence log comes first, as in the other senders.
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                SvImageInfoNtyData svData = new SvImageInfoNtyData();
                // After this assignment svData is the caller's infoData, so proxies receive
                // exactly the object passed in, with no fields filled or changed here.
                svData = infoData;

                foreach (var serciceProxy in sl)
                {
                    // Each proxy is given the caller's infoData in turn.
                    serciceProxy.SvImageInfoNty(svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
       
        /// <summary>
        /// ズーム通知を送ります
        /// </summary>
        /// <param name="type">ズーム操作</param>
        public void CamZoomNty(SvCamZoomNtyData.ZoomType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // The zoom operation travels as a separate argument; svData carries only the area
                // selection.
                SvCamZoomNtyData svData = new SvCamZoomNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;

                foreach (var serciceProxy in sl)
                {
                    // type and svData are passed side by side to each proxy.
                    serciceProxy.SvCamZoomNty(type ,svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        
        /// <summary>
        /// フォーカス通知を送ります
        /// </summary>
        /// <param name="type">フォーカス操作</param>      
        public void CamFocusNty(SvCamFocusNtyData.FocusType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // As with zoom, the focus operation is passed separately from the area fields in
                // svData.
                SvCamFocusNtyData svData = new SvCamFocusNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;

                foreach (IServer serciceProxy in sl)
                {
                    // Each proxy receives the same type and svData pair.
                    serciceProxy.SvCamFocusNty(type, svData);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
       
        /// <summary>
        /// パン・チルト通知(オートムーブ)を送ります
        /// </summary>
        /// <param name="type">オートムーブ</param>
        public void CamAutoMoveNty(SvCamAutoMoveNtyData.MoveType type, int areaMode, int selectArea, bool cu = false)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // The move type is passed separately; svData carries the area selection and the cu
                // flag.
                SvCamAutoMoveNtyData svData = new SvCamAutoMoveNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                // cu defaults to false when the caller omits it and is forwarded unchanged.
                svData.cu = cu;

                foreach (var serciceProxy in sl)
                {
                    serciceProxy.SvCamAutoMoveNty(type, svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        
        /// <summary>
        /// 輝度通知を送ります
        /// </summary>
        /// <param name="type">輝度</param>
        public void CamLumiNty(SvCamLumiNtyData.LumiType type, int areaMode, int selectArea)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // The luminance operation is passed separately from the area fields.
                SvCamLumiNtyData svData = new SvCamLumiNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;

                foreach (var serciceProxy in sl)
                {
                    serciceProxy.SvCamLumiNty(type, svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// プリセットリクエストを送ります
        /// </summary>
        /// <param name="type">プリセット</param>              
        public void CamPresetReq(SvCamPresetReqData.PresetType type, int areaMode, int selectArea,
            int presetId, bool returnFlag = false, string presetName = "")
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // One request object holds the area, preset id, return flag and name for all
                // proxies.
                SvCamPresetReqData svData = new SvCamPresetReqData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                svData.presetId = presetId;
                // returnFlag defaults to false and presetName to an empty string when omitted;
                // both are copied as given.
                svData.returnFlag = returnFlag;
                svData.presetName = presetName;

                foreach (var serciceProxy in sl)
                {
                    // The preset type goes alongside svData to each proxy.
                    serciceProxy.SvCamPresetReq(type , svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 補助メニュー通知を送ります
        /// </summary>
        /// <param name="type">補助通知</param>              
        public void CamAuxNty(SvCamAuxNtyData.AuxType type, int areaMode, int selectArea, int auxtId)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                SvCamAuxNtyData svData = new SvCamAuxNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                // auxtId is copied unchanged into the request alongside the area selection.
                svData.auxtId = auxtId;

                foreach (var serciceProxy in sl)
                {
                    serciceProxy.SvCamAuxNty(type , svData);
                }


                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }


        /// <summary>
        /// パンチルト通知を送ります
        /// </summary>
        /// <param name="type">パンチルト操作</param>              
        public void CamPantiltNty(SvCamPantiltNtyData.PantiltPantiltType type, int areaMode, int selectArea,
        int panTiltX, int panTiltY)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                SvCamPantiltNtyData svData = new SvCamPantiltNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                // X and Y take the caller's panTiltX and panTiltY as given; no range check or
                // scaling is done here.
                svData.X = panTiltX;
                svData.Y = panTiltY;

                foreach (var serciceProxy in sl)
                {
                    // The pan-tilt operation type goes alongside svData to each proxy.
                    serciceProxy.SvCamPantiltNty(type, svData);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// カメラ制御判定画像要求
        /// </summary>
        public SvJudgeImaegReqDataRes JudgeImaegReq(int areaMode, int selectArea)
        {
            // Stays null unless some proxy answers with result true, so null means no success or
            // an early exception.
            SvJudgeImaegReqDataRes ret = null;
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                SvJudgeImaegReqData svData = new SvJudgeImaegReqData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;

                foreach (var serciceProxy in sl)
                {
                    // Unlike the other senders, each proxy's reply is read.
                    SvJudgeImaegReqDataRes dataRes = serciceProxy.SvJudgeImaegReq(svData);
                    // A later successful reply overwrites an earlier one: replies false, true,
                    // true from three proxies return the third proxy's reply.
                    if(dataRes.result)
                    {
                        ret = dataRes;
                    }
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
            // If a proxy throws after an earlier success, that earlier reply is still returned,
            // because ret is only replaced on a true result.
            return ret;
        }

        /// <summary>
        /// カメラ制御判定画像通知
        /// </summary>
        public void CamCtlJudgeImaegNty(ClCamCtlJudgeImaegNtyData.MethodType type, int areaMode, int selectArea, bool cu = false)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                // The method type is passed separately; svData carries the area and cu, which
                // defaults to false.
                SvCamCtlJudgeImaegNtyData svData = new SvCamCtlJudgeImaegNtyData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                svData.cu = cu;

                foreach (var serciceProxy in sl)
                {
                    // Each proxy receives the same type and svData pair.
                    serciceProxy.SvCamCtlJudgeImaegNty(type, svData);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 画面分割数変更通知を送ります
        /// </summary>
        public void ChangeRaiseNumberOfAreaNty(int areaMode, int selectArea, ConstantManager.CallControls callControl, int relatedOperation = -1)
        {
            try
            {
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                List<IServer> sl = serciceDic[this._grupId];
                SvChangeRaiseNumberOfAreaData svData = new SvChangeRaiseNumberOfAreaData();
                svData.areaMode = areaMode;
                svData.selectArea = selectArea;
                svData.callControl = callControl;
                // relatedOperation defaults to -1 when omitted and is forwarded as given, along
                // with callControl.
                svData.relatedOperation = relatedOperation;

                foreach (var serciceProxy in sl)
                {
                    // All proxies get the same svData instance.
                    serciceProxy.SvChangeRaiseNumberOfAreaNty(svData);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// カメラ制御テキスト通知を送ります
        /// </summary>
        public void CamTextNty(string text)
        {
            try
            {

                // The text is forwarded as given, with no request object and no check for null or
                // empty.
                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                foreach (IServer serciceProxy in serciceDic[this._grupId])
                {
                    // Each proxy in the group receives the same text string.
                    serciceProxy.SvCamTextNty(text);
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// Forwards a search-playback notification of the given type to every proxy in the group,
        /// passing the caller's data object and the goToLast flag (false by default) unchanged,
        /// with the same log-and-swallow error handling as the other senders.
        /// </summary>
        public void SearchPlayNty(SvSearchPlayNtyData.SearchPlayType type, SvSearchPlayNtyData data, bool goToLast = false)
        {
            try
            {

                APLog.SeqArrowOpeToLiveIp(null);
                APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                foreach (IServer serciceProxy in serciceDic[this._grupId])
                {
                    // data is not copied or filled here; every proxy receives the caller's
                    // instance together with type and goToLast.
                    serciceProxy.SvSearchPlayNty(type, data, goToLast);
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // As elsewhere, the failure is only logged and the caller sees a normal return.
                APLog.Print("WCF", APLog.LogLevel.FATAL, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

    }



}
