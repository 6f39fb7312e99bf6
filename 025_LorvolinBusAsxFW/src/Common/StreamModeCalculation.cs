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
            return streamType == StreamType.Mpeg4_H264_1 ? StreamType.Mpeg4_H264_1 : StreamType.Mpeg4_H264_2;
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
            int divide = screenNumber <= 4 ? 2 : 4;
            bitrate /= divide;
            frameSize /= divide;
            maxFramerate = maxFramerate / divide < 1 ? 1 : maxFramerate / divide;
            if (screenNumber > 4)
            {
                quality = "normal";
            }
        }
    }
}
