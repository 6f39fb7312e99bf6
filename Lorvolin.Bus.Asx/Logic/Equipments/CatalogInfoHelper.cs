/*
 * Turns the text values that equipment reports into enum and float values, and holds per-model
 * channel and terminal limits as constants. Each converter parses the text and maps it through a
 * switch or an exact string comparison. Unrecognised or non-numeric input throws
 * ArgumentException, with two exceptions: a pan-tilt code that parses but is not listed falls back
 * to PanTiltOk, and an empty compression string maps to Mpeg4. All members are static and the
 * constructor is private, so no instance can be created from outside.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機材カタログ情報ヘルパー
    /// </summary>
    public sealed class CatalogInfoHelper
    {
        /// <summary>
        /// Channel limits. Because these are const, callers in other assemblies compile the values
        /// in, so changing one requires those callers to be rebuilt.
        /// </summary>
        public const short MaxChannels = 128;
        public const short MaxFMChannels = 200;
        public const int MaxSummertimeNumber = 10;
        public const short Nd300Channels = 32;
        public const short Hd309Channels = 9;
        public const short Hd316Channels = 16;
        public const short Nd400Channels = 64;
        public const short Nx400Channels = 128;
        public const short Nx200Channels = 32;
        public const short Nx300Channels = 32;
        public const short Nx100Channels = 32;
        public const short NuEuMaxChannels = 16;
        public const short NxHighendMaxChannels = 128;
        public const short Nv200Channels = 32;
        public const short Hd600Channels = 16;

        /// <summary>
        /// Terminal-count limits. MaxTerminalNumber is an int while the per-model values are short.
        /// </summary>
        public const int MaxTerminalNumber = 32;
        public const short Nd200TerminalNumber = 16;
        public const short Nd300TerminalNumber = 16;
        public const short Nd400TerminalNumber = 32;
        public const short Hd600TerminalNumber = 16;
        public const short Nv200TerminalNumber = 9;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CatalogInfoHelper()
        {
        }

        /// <summary>
        /// 文字列からパンチルトを取得する
        /// </summary>
        /// <param name="panTiltType">パンチルトを表す文字列</param>
        /// <returns>文字列を解析したパンチルト</returns>
        public static PanTiltType ToPanTiltType(string panTiltType)
        {
            int panTiltInt;
            // int.TryParse rejects null, empty and non-numeric text, which falls through to the
            // ArgumentException at the end. For example, "12" gives Dome8 and "abc" throws.
            if (int.TryParse(panTiltType, out panTiltInt))
            {
                switch (panTiltInt)
                {
                    case 1:  // 定点型
                        return PanTiltType.Fixed;
                    case 2:  // BOX型パンチルトOK
                        return PanTiltType.PanTiltOk;
                    case 4:  // BOX型 CLASS2
                        return PanTiltType.Box2;
                    case 5:  // BOX型 CLASS3
                        return PanTiltType.Box3;
                    case 6:  // ドーム型 CLASS5
                    case 7:  // ドーム型 CLASS5
                        // Codes 6 and 7 share Dome5, and several pairs below also share a result,
                        // so the mapping cannot be reversed from the enum back to a single code.
                        return PanTiltType.Dome5;
                    case 8:  // ドーム型 CLASS6
                        return PanTiltType.Dome6;
                    case 9:  // ドーム型 CLASS2
                        return PanTiltType.Dome2;
                    case 10:  // ドーム型 CLASS3
                        return PanTiltType.Dome3;
                    case 11:  // ドーム型 CLASS4
                        return PanTiltType.Dome4;
                    case 12:  // ドーム型 CLASS8
                        return PanTiltType.Dome8;
                    case 13:  // ドーム型 CLASS7
                        return PanTiltType.Dome7;
                    case 17:  // ドーム型 CLASS9
                        return PanTiltType.Dome9;
                    case 18:  // ドーム型 CLASS10
                        return PanTiltType.Dome10;
                    case 19:  // BOX型 CLASS4
                    case 29:  // BOX型 acApollonミドル
                        return PanTiltType.Box4;
                    case 20:  // 魚眼マルチレンズ
                    case 21:  // 魚眼独立センサー
                        return PanTiltType.FishEye1;
                    case 23:  // ネットワークマイク対応
                        return PanTiltType.NetworkMic;
                    case 24:  // ドーム型 CLASS11
                        return PanTiltType.Dome11;
                    case 25:  // 簡易PTZ
                        return PanTiltType.AeroPTZ;
                    case 27:  // ドーム型 CLASS15
                        return PanTiltType.Dome15;
                    case 28:  // ドーム型 Azima
                        return PanTiltType.Dome16;
                    case 30:  // ドーム型FIX CLASS12
                        return PanTiltType.Dome12_FIX;
                    case 31:  // ドーム型PTZ CLASS12
                        return PanTiltType.Dome12_PTZ;
                    case 32:  // ドーム型 CLASS13
                        return PanTiltType.Dome13;
                    case 33:  // コンパクトシリーズ
                        return PanTiltType.Compact;
                    case 34:  // アルティア下付き
                    case 35:  // アルティア上付き
                        return PanTiltType.Dome14;
                    case 37:  // ボックスPTZ acJupiter
                    case 38:  // ボックスFIX acJupiter
                        return PanTiltType.Dome17;
                    case 39:  // WV-X1531LNJ
                    case 40:  // S1L
                        return PanTiltType.Dome18;
                    case 41:  // garsaVik EXTREME ドームコーナー/コーナーFIX
                    case 42:  // garsaVik EXTREME ドームコーナー/コーナーPTZ
                        return PanTiltType.Corner;
                    case 43: // スピーカー
                        return PanTiltType.Speaker;
                    case 45: // レーダー
                        return PanTiltType.Radar;
                    case 200:  // 魚眼上付き
                        return PanTiltType.FishEye2;
                    case 201:  // 魚眼下付き
                        return PanTiltType.FishEye3;
                    // Zero and any unlisted number, such as 3 or 99, return PanTiltOk instead of
                    // throwing.
                    case 0:  // 不明
                    default:
                        return PanTiltType.PanTiltOk;
                }
            }
            // Reached only when the text is not an integer.
            throw new ArgumentException("パンチルトかどうか:" + panTiltType + "は数値でない");
        }

        /// <summary>
        /// 文字列から圧縮形式を取得する
        /// </summary>
        /// <param name="compressType">文字列を解析</param>
        /// <returns>文字列を解析した圧縮形式</returns>
        public static CompressType ToCompressType(string compressType)
        {
            // Null is rejected first because the empty-string branch below reads Length.
            if (compressType == null) { throw new ArgumentNullException("compressType"); }

            // string.Equals is ordinal and case-sensitive, so "jpeg" or "h264" fall through to the
            // exception.
            if ("JPEG".Equals(compressType))
            {
                return CompressType.Jpeg;
            }
            else if ("MPEG4".Equals(compressType))
            {
                return CompressType.Mpeg4;
            }
            else if ("H264".Equals(compressType))
            {
                return CompressType.H264;
            }
            else if ("H265".Equals(compressType))
            {
                return CompressType.H265;
            }
            else if ("AUDIO1".Equals(compressType))
            {
                return CompressType.AUDIO1;
            }
            else if (compressType.Length == 0)
            {
                // An empty string is accepted and treated as Mpeg4 rather than as an error.
                return CompressType.Mpeg4;
            }
            else
            {
                throw new ArgumentException("圧縮形式:" + compressType + "は無効な値");
            }
        }

        /// <summary>
        /// 文字列から解像度種別を取得する
        /// </summary>
        /// <param name="resolutionType">解像度の文字列化された値</param>
        /// <returns>文字列を解析した解像度種別</returns>
        public static ResolutionType ToResolutionType(string resolutionType)
        {
            int resolutionInt;
            if (int.TryParse(resolutionType, out resolutionInt))
            {
                // Codes 0 to 16 each have their own type. Anything else, such as 17 or -1, throws.
                switch (resolutionInt)
                {
                    case 0:
                        return ResolutionType.None;
                    case 1:
                        return ResolutionType.Auto;
                    case 2:
                        return ResolutionType.Qvga;
                    case 3:
                        return ResolutionType.Vga;
                    case 4:
                        return ResolutionType.FourVga;
                    case 5:
                        return ResolutionType.Qxga;
                    case 6:
                        return ResolutionType.Svga;
                    case 7:
                        return ResolutionType.Qvgaw;
                    case 8:
                        return ResolutionType.Qvga_Qvgaw;
                    case 9:
                        return ResolutionType.Vgaw;
                    case 10:
                        return ResolutionType.Vga_Vgaw;
                    case 11:
                        return ResolutionType.Vga_Svga;
                    case 12:
                        return ResolutionType.Vgaw_Svga;
                    case 13:
                        return ResolutionType.Vga_Vgaw_Svga;
                    case 14:
                        return ResolutionType.FourVgaw;
                    case 15:
                        return ResolutionType.FourVga_FourVgaw;
                    case 16:
                        return ResolutionType.Fhd;
                    default:
                        throw new ArgumentException("解像度:" + resolutionType + "は無効な値");
                }
            }
            else
            {
                throw new ArgumentException("解像度:" + resolutionType + "は数値でない");
            }
        }

        /// <summary>
        /// LiveRate情報をフレームレートから取得する
        /// </summary>
        /// <param name="frameRate">文字列にされたフレームレート</param>
        /// <returns>LiveRate情報</returns>
        public static float ToFrameRate(string frameRate)
        {
            if ("ALL".Equals(frameRate))
            {
                // "ALL" returns 30 directly and skips the division below.
                return 30f;
            }
            float frameRateValue;
            // float.TryParse follows the current culture. "75" becomes 7.5 and "300" becomes 30.
            if (float.TryParse(frameRate, out frameRateValue))
            {
                // 文字列frameRateには、実際の値の10倍の値が設定されてくる
                return (float)(frameRateValue / 10.0);
            }
            // Null, empty or non-numeric text ends here with ArgumentException.
            throw new ArgumentException("LiveRate不正:" + frameRate);
        }

        /// <summary>
        /// 文字列からストリーム種別を取得する
        /// </summary>
        /// <param name="streamType">文字列にされた配信ストリーム</param>
        /// <returns>文字列を解析したストリーム種別</returns>
        public static StreamType ToStreamType(string streamType)
        {
            int streamInt;
            if (int.TryParse(streamType, out streamInt))
            {
                // Only codes 0 to 5 are accepted; 6 or more, or a negative code, throws.
                switch (streamInt)
                {
                    case 0:
                        return StreamType.None;
                    case 1:
                        return StreamType.Auto;
                    case 2:
                        return StreamType.Mpeg4_H264_1;
                    case 3:
                        return StreamType.Mpeg4_H264_2;
                    case 4:
                        return StreamType.Mpeg4_H264_3;
                    case 5:
                        return StreamType.Mpeg4_H264_4;
                    default:
                        throw new ArgumentException("ストリーム種別:" + streamType + "は無効な値");
                }
            }
            else
            {
                throw new ArgumentException("ストリーム種別:" + streamType + "は数値でない");
            }
        }

        /// <summary>
        /// 文字列からインターネットモードを取得する
        /// </summary>
        /// <param name="internetMode">文字列にされたインターネットモード</param>
        /// <returns>インターネットモード</returns>
        public static InternetModeType ToInternetModeType(string internetMode)
        {
            int internetModeInt;
            if (int.TryParse(internetMode, out internetModeInt))
            {
                // 1 maps to On and 2 to Off, while 0 means None, so the values are not a simple
                // boolean.
                switch (internetModeInt)
                {
                    case 0:
                        return InternetModeType.None;
                    case 1:
                        return InternetModeType.On;
                    case 2:
                        return InternetModeType.Off;
                    default:
                        throw new ArgumentException("インターネットモード:" + internetMode + "は無効な値");
                }
            }
            else
            {
                throw new ArgumentException("インターネットモード:" + internetMode + "は数値でない");
            }
        }

        /// <summary>
        /// 文字列からサマータイム型を取得する
        /// </summary>
        /// <param name="summertimeType">文字列にされたサマータイム型</param>
        /// <returns>サマータイム型</returns>
        public static SummertimeType ToSummertimeType(string summertimeType)
        {
            int internetModeInt;
            if (int.TryParse(summertimeType, out internetModeInt))
            {
                // The parsed summer-time code maps 0 to Out, 1 to In and 2 to Auto; any other
                // number throws.
                switch (internetModeInt)
                {
                    case 0:
                        return SummertimeType.Out;
                    case 1:
                        return SummertimeType.In;
                    case 2:
                        return SummertimeType.Auto;
                    default:
                        throw new ArgumentException("サマータイム型:" + summertimeType + "は無効な値");
                }
            }
            else
            {
                throw new ArgumentException("サマータイム型:" + summertimeType + "は数値でない");
            }
        }
    }
}
