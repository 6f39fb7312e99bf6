/*
 * Declares forced stop for an array of video controls, given a NetworkErrorStatus and returning a
 * bool; the second overload also shares logon information with other processes through named
 * shared memory, a process number and a Mutex.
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
    /// 強制停止 の機能を提供するインターフェース
    /// </summary>
    public interface IForcedStop
    {
        bool ForcedStop(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus);

        /// <summary>
        /// 強制停止する(共有メモリで他プロセスとログオン情報を共有する)
        /// </summary>
        bool ForcedStop(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int procNo, System.Threading.Mutex memMutex, NetworkErrorStatus networkErrorStatus);
    }
}
