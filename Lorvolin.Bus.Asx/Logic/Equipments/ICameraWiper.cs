/*
 * Declares five wiper commands that each take only a channel number: one shot, with washer,
 * continuous start at high or low, and End.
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
    /// カメラ制御(Wiper) の機能を提供するインターフェース
    /// </summary>
    public interface ICameraWiper
    {
        void End(int chNo);

        void OneShot(int chNo);

        void StartContinuousHigh(int chNo);

        void StartContinuousLow(int chNo);

        void WithWasher(int chNo);
    }
}
