/*
 * Declares four ways to get a VideoImage from one video control for printing, given its play
 * state: raw image data, decoded, fish-eye decoded at a given size, and visibility-enhancement
 * decoded.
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
    /// 印刷用画像取得 の機能を提供するインターフェース
    /// </summary>
    public interface IPrint
    {
        VideoImage GetDecodeImageData(IVideoActiveX activeX, int playState);

        VideoImage GetFishEyeDecodeImageData(IVideoActiveX activeX, int size, int playState);

        VideoImage GetImageData(IVideoActiveX activeX, int playState);

        VideoImage GetVisibilityEnhancementDecodeImageData(IVideoActiveX activeX, int playState);
    }
}
