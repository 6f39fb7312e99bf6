/*
 * Declares automatic movement commands for a camera channel.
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
    /// カメラ制御(AutoPan) の機能を提供するインターフェース
    /// </summary>
    public interface ICameraAutoPan
    {
        /// <summary>
        /// AutoPan, End and PresetSequence take a fourPtzNo along with the channel; AutoSort,
        /// AutoTrack and Patrol take only the channel.
        /// </summary>
        void AutoPan(int chNo, int fourPtzNo);

        void AutoSort(int chNo);

        void AutoTrack(int chNo);

        void End(int chNo,int fourPtzNo);

        /// <summary>
        /// Takes a center point and a resolution, and the point is read relative to that
        /// resolution.
        /// </summary>
        void ManualLockOn(int chNo, int center_x, int center_y, int resolution);

        void Patrol(int chNo);

        /// <summary>
        /// Adds a patrol number to the channel, unlike Patrol.
        /// </summary>
        void PatrolExtend(int chNo, int patrolNo);

        void PresetSequence(int chNo,int fourPtzNo);
    }
}
