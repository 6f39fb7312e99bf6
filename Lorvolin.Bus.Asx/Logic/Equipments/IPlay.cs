/*
 * Declares playback control for arrays of video controls: start, stop, pause, forward and backward
 * play at normal, fast, direct-step and frame speeds, skips and time jumps, seeking to a date or
 * the latest recording, and recovery playback. Most operations come in two overloads, one of which
 * adds a SharedMemoryName, a Mutex and an area or process number, as the shared-memory overloads
 * in ILive do. All return bool except SkipBlackImage, and StepUp and StepDown take no arguments.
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
    /// 再生 の機能を提供するインターフェース
    /// </summary>
    public interface IPlay
    {
        /// <summary>
        /// Here the shared-memory overload puts screenNumber before the shared-memory arguments,
        /// but BackFramePlay, BackPlay and FramePlay put it after them, so check argument order
        /// when switching overloads.
        /// </summary>
        bool BackFastPlay(IVideoActiveX[] activeX, int screenNumber);

        bool BackFastPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex);

        bool BackFramePlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber);

        bool BackFramePlay(IVideoActiveX[] activeX, int screenNumber);

        /// <summary>
        /// The shared-memory Jump and BackJump take a required st2 flag, while GoToDate, GoToLast,
        /// StartPlay and StartRecoveryPlay default st2 to false.
        /// </summary>
        bool BackJump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, int sdStream, int sdDstType, bool st2);

        bool BackJump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType);

        bool BackPlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber);

        bool BackPlay(IVideoActiveX[] activeX, int screenNumber);

        bool BackSkip(IVideoActiveX[] activeX, int screenNumber);

        bool BackSkip(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex);

        bool DirectBackFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber);

        bool DirectBackFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex);

        /// <summary>
        /// sdStream and sdDstType appear on both overloads of DirectFastPlay, FastPlay, Jump,
        /// BackJump and GoToDate but only on the shared-memory StartPlay; the other operations omit
        /// them.
        /// </summary>
        bool DirectFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType);

        bool DirectFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, int sdStream, int sdDstType);

        bool FastPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType);

        bool FastPlay(IVideoActiveX[] activeX, int screenNumber, int sdStream, int sdDstType);

        bool FramePlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber);

        bool FramePlay(IVideoActiveX[] activeX, int screenNumber);

        bool GoToDate(IVideoActiveX[] activeX, AsDateTime asDateTime, SdSearchStatus sdSearch, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType, bool st2 = false);

        bool GoToDate(IVideoActiveX[] activeX, AsDateTime asDateTime, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType);

        bool GoToLast(IVideoActiveX[] activeX, int screenNumber);

        bool GoToLast(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool st2 = false);

        bool Jump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, int sdStream, int sdDstType, bool st2);

        bool Jump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType);

        bool Pause(IVideoActiveX[] activeX, int screenNumber);

        bool Pause(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex);

        bool Skip(IVideoActiveX[] activeX, int screenNumber);

        bool Skip(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex);

        /// <summary>
        /// SkipBlackImage takes no screen number or shared-memory arguments and returns nothing.
        /// </summary>
        void SkipBlackImage(IVideoActiveX[] activeX);

        bool StartPlay(IVideoActiveX[] activeX, int screenNumber);

        bool StartPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType, bool st2 = false);

        /// <summary>
        /// StartRecoveryPlay exists only in the shared-memory form.
        /// </summary>
        bool StartRecoveryPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool st2 = false);

        /// <summary>
        /// StepUp and StepDown take no controls or screen number, so whatever they change is held
        /// by the implementation.
        /// </summary>
        bool StepDown();

        bool StepUp();

        /// <summary>
        /// StopPlay takes a NetworkErrorStatus, and its shared-memory overload takes procNo rather
        /// than areaNo, like the shared-memory StopLive.
        /// </summary>
        bool StopPlay(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, int screenNumber);

        bool StopPlay(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, int screenNumber);
    }
}
