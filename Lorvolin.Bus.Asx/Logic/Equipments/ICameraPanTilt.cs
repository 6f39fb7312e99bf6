/*
 * Declares camera movement commands: pad-style start and end, eight direction steps, a move to a
 * clicked screen point, and drag-to-zoom, plus a separate group of Asr500 standby calls.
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
    /// カメラ制御(PanTilt) の機能を提供するインターフェース
    /// </summary>
    public interface ICameraPanTilt
    {
        /// <summary>
        /// The Asr500 calls form their own group: this check and the standby end take no channel,
        /// and only the standby call takes one.
        /// </summary>
        bool Asr500PanTiltOpenCheck();

        void Asr500PanTiltStandby(int chNo);

        void Asr500PanTiltStandbyEnd();

        /// <summary>
        /// パン・チルト(パッド操作の開始)
        /// </summary>
        void Start(int chNo, int coordinatesX, int coordinatesY, int fourPtzNo);

        /// <summary>
        /// パン・チルト(下)
        /// </summary>
        void Down(int chNo, int fourPtzNo);

        /// <summary>
        /// 画面クリック位置へのパン・チルト
        /// </summary>
        void ScreenPt(int chNo, int coordinatesX, int coordinatesY, int coordinatesX_org, int coordinatesY_org, int fourPtzNo);

        /// <summary>
        /// Takes a start point (sx, sy) and an end point (ex, ey), and unlike the direction
        /// commands it has no fourPtzNo.
        /// </summary>
        void DragAndZoom(int chNo, int sx, int sy, int ex, int ey);

        /// <summary>
        /// End and PtPadEnd take only the channel.
        /// </summary>
        void End(int chNo);

        /// <summary>
        /// Each of the eight direction commands takes a fourPtzNo along with the channel.
        /// </summary>
        void Left(int chNo, int fourPtzNo);

        void LeftDown(int chNo, int fourPtzNo);

        void LeftUp(int chNo, int fourPtzNo);

        void PtPadEnd(int chNo);

        void Right(int chNo, int fourPtzNo);

        void RightDown(int chNo, int fourPtzNo);

        void RightUp(int chNo, int fourPtzNo);

        void Up(int chNo, int fourPtzNo);
    }
}
