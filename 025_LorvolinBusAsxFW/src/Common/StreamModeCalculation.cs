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
    }
}
