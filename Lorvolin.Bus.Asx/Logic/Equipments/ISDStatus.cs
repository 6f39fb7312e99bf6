/*
 * Declares a getter and setter for an integer SD status keyed by stream number.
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
    /// SD状態 の機能を提供するインターフェース
    /// </summary>
    public interface ISDStatus
    {
        int GetSDStatus(int streamNo);

        void SetSDStatus(int streamNo, int SDStatus);
    }
}
