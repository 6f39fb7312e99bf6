/*
 * Reports whether live-monitor operation is enabled: only the four ASR530_LIVE app types can
 * return true, and only when the INI value LiveMonitorPTZEnable is nonzero.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using LogicMain = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC
    {
        public bool GetLiveMonitorOperation()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "GetLiveMonitorOperation()");
            bool retVal = false;
            if ((_monitor == LogicMain.AppType.ASR530_LIVE_0 ) ||
                (_monitor == LogicMain.AppType.ASR530_LIVE_1) ||
                (_monitor == LogicMain.AppType.ASR530_LIVE_2) ||
                (_monitor == LogicMain.AppType.ASR530_LIVE_3))
            {
                // Any nonzero INI value counts as enabled; other app types return false without
                // reading it.
                if (ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0)
                {
                    retVal = true;
                }
            }
            return retVal;
        }
    }
}
