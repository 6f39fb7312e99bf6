/*
 * Chooses which video stream to request from a camera, and how far to lower its parameters when
 * the view is split into several screens. When a privacy-guard (mosaic) channel is present, the
 * two ConvertToStreamTypeUsedInMosaic overloads narrow any requested stream to stream 1 or stream
 * 2, the same pair GetStreamsAvailableForMosaic lists. GetStream3AutoNumber picks one of three
 * streams from the screen count, layout and area size. GetSreamMode scales bitrate, frame size and
 * frame rate by the screen count. All methods are static and keep no state.
 */
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// プライバシーガード(モザイク)表示のストリームを決める
    /// モザイク処理された映像はストリーム1・2で配信される
    /// </summary>
    public static class StreamModeCalculation
    {
        /// <summary>
        /// モザイク表示で選択できるストリーム
        /// </summary>
        public static StreamType[] GetStreamsAvailableForMosaic()
        {
            // A new array is built on each call, so a caller that changes it affects no other
            // caller.
            return new StreamType[] { StreamType.Mpeg4_H264_1, StreamType.Mpeg4_H264_2 };
        }

        /// <summary>
        /// モザイク表示で使うストリームに変換する
        /// </summary>
        /// <param name="streamType">要求されたストリーム</param>
        /// <param name="mosaic">true:プライバシーガードのチャンネルがある</param>
        public static StreamType ConvertToStreamTypeUsedInMosaic(StreamType streamType, bool mosaic)
        {
            if (!mosaic)
            {
                return streamType;
            }
            // Only stream 1 is kept as it is; every other value, including any third stream,
            // becomes stream 2.
            return streamType == StreamType.Mpeg4_H264_1 ? StreamType.Mpeg4_H264_1 : StreamType.Mpeg4_H264_2;
        }

        /// <summary>
        /// モザイク表示で使うストリームに変換する(H.265カメラのストリーム)
        /// </summary>
        public static Logic.Equipments.CameraH265.StreamType ConvertToStreamTypeUsedInMosaic(Logic.Equipments.CameraH265.StreamType streamType, bool mosaic)
        {
            if (!mosaic)
            {
                return streamType;
            }
            return streamType == Logic.Equipments.CameraH265.StreamType.STREAM1 ? Logic.Equipments.CameraH265.StreamType.STREAM1 : Logic.Equipments.CameraH265.StreamType.STREAM2;
        }

        /// <summary>
        /// 3ストリームのカメラのストリーム自動選択: 1画面はストリーム1、エリアの大きさ(レート種別)が
        /// 大きいほど高いストリームを選ぶ
        /// </summary>
        public static Logic.Equipments.CameraH265.StreamType GetStream3AutoNumber(int screenNumber, CompressType imageFormat, AreaLayoutType layoutType, AreaQuoridorType quoridorType, SizeRateType rateType)
        {
            // A single screen (0 or a negative count also qualifies), a popup area or the largest
            // rate always takes stream 1, whatever the other arguments are.
            if (screenNumber <= 1 || layoutType == AreaLayoutType.Popup || rateType == SizeRateType.Rate_High)
            {
                return Logic.Equipments.CameraH265.StreamType.STREAM1;
            }
            // Rate_Middle gives stream 2; any other rate value, not only the low one, gives stream
            // 3.
            return rateType == SizeRateType.Rate_Middle ? Logic.Equipments.CameraH265.StreamType.STREAM2 : Logic.Equipments.CameraH265.StreamType.STREAM3;
        }

        /// <summary>
        /// 画面分割数から要求するストリーム(ビットレート・画像サイズ・画質・フレームレート)を決める
        /// 1画面は呼び出し元の値のまま、分割数が増えるほど下げる
        /// </summary>
        public static void GetSreamMode(int screenNumber, ref int bitrate, ref int frameSize, ref string quality, ref int maxFramerate)
        {
            if (screenNumber <= 1)
            {
                return;
            }
            // Two to four screens halve the values and five or more quarter them; e.g. 9 screens
            // with bitrate 4096 and frame rate 30 give 1024 and 7, because integer division
            // truncates.
            int divide = screenNumber <= 4 ? 2 : 4;
            bitrate /= divide;
            frameSize /= divide;
            // The frame rate never drops below 1: a rate of 2 on a 9-way split gives 2/4 = 0,
            // which is raised to 1.
            maxFramerate = maxFramerate / divide < 1 ? 1 : maxFramerate / divide;
            if (screenNumber > 4)
            {
                quality = "normal";
            }
        }
    }
}
