/*
 * Declares zoom commands; Tele, Wide and Reset take a channel number plus a fourPtzNo argument,
 * while End takes the channel number alone.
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
    /// カメラ制御(Zoom) の機能を提供するインターフェース
    /// </summary>
    public interface ICameraZoom
    {
        void End(int chNo);

        void Reset(int chNo, int fourPtzNo);

        void Tele(int chNo, int fourPtzNo);

        void Wide(int chNo, int fourPtzNo);
    }
}
