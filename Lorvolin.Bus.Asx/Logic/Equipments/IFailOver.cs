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
    /// フェールオーバー の機能を提供するインターフェース
    /// </summary>
    public interface IFailOver
    {
        /// <summary>フェールオーバー情報を取得します。</summary>
        FailOverInfoData GetInfo();
    }
}
