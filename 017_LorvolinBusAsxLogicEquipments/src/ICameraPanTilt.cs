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
        bool Asr500PanTiltOpenCheck();

        void Asr500PanTiltStandby(int chNo);

        void Asr500PanTiltStandbyEnd();

        void DragAndZoom(int chNo, int sx, int sy, int ex, int ey);

        void End(int chNo);

        /// <summary>
        /// 下方向へパン・チルトする
        /// </summary>
        void Down(int chNo, int fourPtzNo);

        /// <summary>
        /// 指定座標の方向へパン・チルトを開始する
        /// </summary>
        void Start(int chNo, int coordinatesX, int coordinatesY, int fourPtzNo);

        /// <summary>
        /// 画面の指定座標を中心にする(クリックセンタリング)
        /// </summary>
        void ScreenPt(int chNo, int coordinatesX, int coordinatesY, int coordinatesX_org, int coordinatesY_org, int fourPtzNo);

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
