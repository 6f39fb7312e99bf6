using System;
using System.Drawing;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ライブ の機能を提供するインターフェース
    /// </summary>
    public interface ILive
    {
        void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult);

        bool StartLive(IVideoActiveX[] activeX, int screenNumber);

        bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus);

        IVideoActiveX getASR500MultiLiveUC();

        void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey);
    }
}
