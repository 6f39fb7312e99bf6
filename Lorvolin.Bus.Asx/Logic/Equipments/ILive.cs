/*
 * Declares live viewing on arrays of video controls: start and stop, each with an overload that
 * shares logon information with other processes through shared memory and a Mutex, plus
 * health-check status input, monitor selection for multi-monitor display, a multi-live control
 * getter and per-camera cipher keys.
 */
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

        /// <summary>
        /// Unlike the shared-memory overload, this one takes no procNo or statusReset.
        /// </summary>
        bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus);

        /// <summary>
        /// ライブを開始する(共有メモリで他プロセスとログオン情報を共有する)
        /// </summary>
        bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST);

        /// <summary>
        /// ライブを停止する(共有メモリで他プロセスとログオン情報を共有する)
        /// </summary>
        bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset);

        /// <summary>
        /// 複数モニタ表示の現在のモニタを設定する
        /// </summary>
        int setASR500CurrentMonitor(IntPtr WindowHandle);

        IVideoActiveX getASR500MultiLiveUC();

        void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey);
    }
}
