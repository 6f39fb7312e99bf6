/*
 * Declares five white LED commands that each take only a channel number: plain on and off, and
 * three sync variants named high, middle and low.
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
    /// カメラ制御(WhiteLed) の機能を提供するインターフェース
    /// </summary>
    public interface ICameraWhiteLed
    {
        void WhiteLedOff(int chNo);

        void WhiteLedOn(int chNo);

        void WhiteLedSyncHigh(int chNo);

        void WhiteLedSyncLow(int chNo);

        void WhiteLedSyncMiddle(int chNo);
    }
}
