/*
 * Forwards UI notifications to every IServer registered under this instance's group id, and
 * disposes two event fields. Each public method follows the same shape: it usually calls
 * APLog.SeqArrowOpeToLiveIp(null), logs START, looks up this._grupId in the static serciceDic,
 * calls the matching Sv* method on each server in list order, then logs END. The methods return
 * nothing and throw nothing, because a try/catch logs any failure at ERROR level instead. That
 * includes a group id with no entry in serciceDic. The two dictionaries are static, so every
 * ClientWcfCtrl instance in the process shares them.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
  public partial class ClientWcfCtrl : IDisposable
  {
    /// <summary>
    /// Maps a group id to the servers that receive that group's notifications. Every method here
    /// indexes it with this._grupId, so a group with no entry makes the indexer throw
    /// KeyNotFoundException; the catch then logs it and no server is notified.
    /// </summary>
    private static Dictionary<int, List<IServer>> serciceDic = new Dictionary<int, List<IServer>>();
    /// <summary>
    /// Static, so all instances share these string-keyed queues of actions.
    /// </summary>
    private static Dictionary<string, Queue<Action>> queueDic = new Dictionary<string, Queue<Action>>();

    /// <summary>
    /// Packs the three time values into one SvPlayTimeNtyData and hands that same object to every
    /// server. timeZone and summertime are passed through unchanged.
    /// </summary>
    public void PlayTimeNty(DateTime searchTime, int timeZone, int summertime)
    {
      try
      {
        // Called with null before the START log. GetStatusReq and GetEnhancement are the only
        // methods here that do not make this call.
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        // Throws if _grupId has no entry, which jumps straight to the catch below before any
        // server is called.
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvPlayTimeNtyData svPlayTimeNtyData = new SvPlayTimeNtyData();
        svPlayTimeNtyData.searchTime = searchTime;
        svPlayTimeNtyData.TimeZone = timeZone;
        svPlayTimeNtyData.summertime = summertime;
        // If one server throws, the loop stops there. Servers earlier in the list have already
        // been notified and later ones are skipped.
        foreach (IServer server in servers)
          server.SvPlayTimeNty(svPlayTimeNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        // The method name and ex.Message are joined with no separator, so a failure in this method
        // logs as "PlayTimeNty" followed directly by the message text.
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Sends the caller's SvPlayMultiNtyData to every server in the group.
    /// </summary>
    public void PlayMultiNty(SvPlayMultiNtyData multiData)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvPlayMultiNtyData data = new SvPlayMultiNtyData();
        // Replaces the freshly created instance with the caller's object, so servers receive
        // multiData itself and any later change the caller makes to it is shared.
        data = multiData;
        foreach (IServer server in servers)
          server.SvPlayMultiNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Builds one SvStopAreaNtyData from the equipment id, camera id, error info and reset flag,
    /// and sends it to every server in the group.
    /// </summary>
    public void StopAreaNty(int equipmentID, int cameraID, int networkErrorInfo, bool statusReset)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvStopAreaNtyData svStopAreaNtyData = new SvStopAreaNtyData();
        svStopAreaNtyData.equipmentId = equipmentID;
        svStopAreaNtyData.cameraId = cameraID;
        svStopAreaNtyData.networkErrorInfo = networkErrorInfo;
        svStopAreaNtyData.statusReset = statusReset;
        foreach (IServer server in servers)
          server.SvStopAreaNty(svStopAreaNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Pan, tilt, zoom, area values and the direction string go into the data object. type is not
    /// stored in it and travels as a separate first argument to SvCtrlerPantiltNty.
    /// </summary>
    public void CtrlerPantiltNty(
      SvCtrlerPantiltNtyData.PantiltType type,
      int areaMode,
      int selectArea,
      int pan,
      int tilt,
      int zoom,
      string direct)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvCtrlerPantiltNtyData svCtrlerPantiltNtyData = new SvCtrlerPantiltNtyData();
        svCtrlerPantiltNtyData.areaMode = areaMode;
        svCtrlerPantiltNtyData.selectArea = selectArea;
        svCtrlerPantiltNtyData.pan = pan;
        svCtrlerPantiltNtyData.tilt = tilt;
        svCtrlerPantiltNtyData.zoom = zoom;
        svCtrlerPantiltNtyData.direct = direct;
        foreach (IServer server in servers)
          server.SvCtrlerPantiltNty(type, svCtrlerPantiltNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Sends the play flag and direct step as one SvDirectFirstPlayNtyData to every server in the
    /// group.
    /// </summary>
    public void DirectFirstPlayNty(bool playFlags, int directStep)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvDirectFirstPlayNtyData firstPlayNtyData = new SvDirectFirstPlayNtyData();
        firstPlayNtyData.playFlags = playFlags;
        firstPlayNtyData.directStep = directStep;
        foreach (IServer server in servers)
          server.SvDirectFirstPlayNty(firstPlayNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Wraps the single flag in SvForcusCamExistNtyData before sending it to every server in the
    /// group.
    /// </summary>
    public void ForcusCamExistNty(bool forcusCameraExistFlg)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvForcusCamExistNtyData forcusCamExistNtyData = new SvForcusCamExistNtyData();
        forcusCamExistNtyData.forcusCameraExistFlg = forcusCameraExistFlg;
        foreach (IServer server in servers)
          server.SvForcusCamExistNty(forcusCamExistNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Passes the menu type enum directly, with no data object, to every server in the group.
    /// </summary>
    public void SetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType type)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvSetContextMenuNty(type);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Forwards the caller's object to SvGetStatusNty on every server and skips the
    /// SeqArrowOpeToLiveIp call made by most siblings.
    /// </summary>
    public void GetStatusReq(SvGetStatusReqData data)
    {
      try
      {
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvGetStatusNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Passes the caller's SvAlarmFrameNtyData object unchanged to every server in the group.
    /// </summary>
    public void AlarmFrameNty(SvAlarmFrameNtyData data)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvAlarmFrameNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Passes the caller's SvClearFrameNtyData object unchanged to every server in the group.
    /// </summary>
    public void ClearFrameNty(SvClearFrameNtyData data)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvClearFrameNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// The screen mode integer goes to the servers as is, without being wrapped in a data object.
    /// </summary>
    public void SetSeqModeNty(int screenMode)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvSetSeqModeNty(screenMode);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Like GetStatusReq, it has no SeqArrowOpeToLiveIp call and forwards the caller's object to
    /// SvGetEnhancementNty.
    /// </summary>
    public void GetEnhancement(SvGetEnhancementNtyData data)
    {
      try
      {
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvGetEnhancementNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Sends the scale value unchanged to every server in the group.
    /// </summary>
    public void SetDisplayScaleNty(double scale)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvSetDisplayScaleNty(scale);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// groupId here is the payload value and is separate from this._grupId, which only chooses the
    /// server list. Unlike its siblings, this method notifies just one server.
    /// </summary>
    public void SetStartGroupNty(int groupId, ConstantManager.CallControls callControl)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        SvSetStartGroupNtyData startGroupNtyData = new SvSetStartGroupNtyData();
        startGroupNtyData.groupId = groupId;
        startGroupNtyData.callControl = callControl;
        SvSetStartGroupNtyData nty = startGroupNtyData;
        // Only the first server in the list receives the notification because of the break below.
        // With an empty list nothing is sent, yet END is still logged.
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
        {
          server.SvSetStartGroupNty(nty);
          // Ends the loop after the first call. For a list of three servers, only index 0 is
          // notified.
          break;
        }
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Unlike SetStartGroupNty, sends the sequence id and call control to every server in the
    /// group, not just the first.
    /// </summary>
    public void SetStartSequenceNty(int sequenceId, ConstantManager.CallControls callControl)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        SvSetStartSequenceNtyData startSequenceNtyData = new SvSetStartSequenceNtyData();
        startSequenceNtyData.sequenceId = sequenceId;
        startSequenceNtyData.callControl = callControl;
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvSetStartSequenceNty(startSequenceNtyData);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Passes the audio status enum straight to every server in the group.
    /// </summary>
    public void AudioStopNty(SvAudioStopNtyData.AudioStatus status)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvAudioStopNty(status);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Tells every server in the group whether the menu panel is open, using the bool directly.
    /// </summary>
    public void MenuPanelNty(bool open)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvMenuPanelNty(open);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Carries no payload at all; each server receives a call with no arguments.
    /// </summary>
    public void ChangeIndividualGroupInfoNty()
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        foreach (IServer server in ClientWcfCtrl.serciceDic[this._grupId])
          server.SvChangeIndividualGroupInfoNty();
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// Forwards a new log level to every server in the group.
    /// </summary>
    public void ApLogLevelNty(APLog.LogLevel value)
    {
      try
      {
        APLog.SeqArrowOpeToLiveIp((string) null);
        APLog.Print("WCF →\u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
        List<IServer> servers = ClientWcfCtrl.serciceDic[this._grupId];
        SvApLogLevelNtyData data = new SvApLogLevelNtyData();
        // The enum is cast to its underlying integer, so servers receive a number rather than the
        // enum type.
        data.aploglevel = (int) value;
        foreach (IServer server in servers)
          server.SvApLogLevelNty(data);
        APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
      }
      catch (Exception ex)
      {
        APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
      }
    }

    /// <summary>
    /// With disposing false it returns at once and touches no fields. With true it disposes each
    /// event that is not null and sets the field to null. A second call therefore finds both fields
    /// null and does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposing)
        return;
      if (this._autoEvent != null)
      {
        this._autoEvent.Dispose();
        this._autoEvent = null;
      }
      // This early return skips everything after it when _autoEventForCameraSelect is null, so any
      // cleanup added below would need to go above this check.
      if (this._autoEventForCameraSelect == null)
        return;
      this._autoEventForCameraSelect.Dispose();
      this._autoEventForCameraSelect = null;
    }

    /// <summary>
    /// Runs the managed cleanup path. SuppressFinalize tells the garbage collector no finalizer
    /// needs to run for this object.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
