/*
 * Answers per-model feature questions from camera capability data. Each check looks up a constant
 * by a logical name to learn the capability key, then searches CapabilityInfoManager for that key
 * under the display model name and version number, and reads the first value. Flag checks treat
 * the trimmed value "1" as enabled; numeric getters fall back to fixed defaults when the constant,
 * the item or a number is missing. Dictionary and raw-text overloads read a capability response
 * instead of stored info. The last region filters CameraSettingManager lists with recorder
 * capability values and repairs each list's default when filtering removed it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// カメラのケーパビリティ情報(CapabilityInfoManager)から機能の有無を判定する
    /// 判定に使う項目名は定数定義(constant.xml)の Capability* で指定する
    /// </summary>
    public static class CapabilityInfoCommon
    {
        /// <summary>
        /// ケーパビリティ情報の項目の値を取得する(項目なしはnull)
        /// </summary>
        private static string[] GetValues(string dispCatalogName, string versionNo, string constantName)
        {
            // The constant maps a logical name such as CapabilitySDPlay to the key used in the
            // capability data. Both this lookup and the search must succeed for values to be
            // returned.
            string subKey;
            try
            {
                subKey = ConstantManager.Instance.GetAsString(constantName);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the constant lookup is treated as the item being
                // absent. An undefined constant therefore makes a feature read as off instead of
                // throwing to the caller.
                return null;
            }
            string[] values;
            // Search reports success through its return value. values is used only when it
            // returned true; otherwise the result is null.
            return CapabilityInfoManager.Instance.Search(dispCatalogName, versionNo, subKey, out values) ? values : null;
        }

        /// <summary>
        /// ケーパビリティ情報の項目が有効("1")か
        /// </summary>
        private static bool IsEnabled(string dispCatalogName, string versionNo, string constantName)
        {
            string[] values = GetValues(dispCatalogName, versionNo, constantName);
            // Only the trimmed first value counts. "1" is enabled; anything else, such as "0",
            // "true" or an empty array, is disabled.
            return values != null && values.Length > 0 && values[0].Trim() == "1";
        }

        /// <summary>
        /// 選択できるストリームの一覧(ストリーム数の項目から)
        /// </summary>
        public static Collection<StreamType> GetStreamTypes(string dispCatalogName, string versionNo)
        {
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityStreamNum");
            int count;
            // A missing item, an empty array or a non-integer first value is treated as one
            // stream.
            if (values == null || values.Length == 0 || !int.TryParse(values[0].Trim(), out count))
            {
                count = 1;
            }
            return StreamTypes(count);
        }

        /// <summary>
        /// ストリーム数からストリームの一覧を作る(ストリーム1～4)
        /// </summary>
        internal static Collection<StreamType> StreamTypes(int count)
        {
            // The loop bound clamps count into 1..4. Count 0 or a negative count gives stream 1
            // only, 3 gives streams 1 to 3, and 7 gives all four.
            StreamType[] all = { StreamType.Mpeg4_H264_1, StreamType.Mpeg4_H264_2, StreamType.Mpeg4_H264_3, StreamType.Mpeg4_H264_4 };
            Collection<StreamType> types = new Collection<StreamType>();
            for (int i = 0; i < Math.Min(Math.Max(count, 1), all.Length); i++)
            {
                types.Add(all[i]);
            }
            return types;
        }

        /// <summary> SDメモリーの再生ができるか </summary>
        public static bool CheckSDPlay(string dispCatalogName, string versionNo)
        {
            // Each flag check from here on goes through IsEnabled, so it is true only when its
            // constant is defined, the item exists for the model and version, and its first value
            // trims to "1".
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySDPlay");
        }

        /// <summary> SDメモリーのスロットが2つあるか </summary>
        public static bool CheckSD2Slot(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySD2Slot");
        }

        /// <summary> S2(Amba)系のSD機能か </summary>
        public static bool CheckS2AmbaFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityS2Amba");
        }

        /// <summary> SDメモリーのストリーム2再生ができるか </summary>
        public static bool CheckSDStream2(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySDStream2");
        }

        /// <summary> SDメモリーの情報が取得できるか </summary>
        public static bool CheckSDInfomation(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySDInformation");
        }

        /// <summary> SD録画のメタ情報形式に対応するか </summary>
        public static bool CheckMetaTypeSdrec(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityMetaTypeSdrec");
        }

        /// <summary> ドラッグズームができるか </summary>
        public static bool CheckDragZoomFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityDragZoom");
        }

        /// <summary> RS485接続のカメラ制御か </summary>
        public static bool CheckRS485Function(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityRS485");
        }

        /// <summary> カメラ制御(パン・チルトのボタン操作)ができるか </summary>
        public static bool CheckCamCtrlFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityCamCtrl");
        }

        /// <summary> 16段階のダイレクト制御(パッド操作)ができるか </summary>
        public static bool CheckDirectCtrl16Function(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityDirectCtrl16");
        }

        /// <summary> クリックセンタリングができるか </summary>
        public static bool CheckClickCenteringFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityClickCentering");
        }

        /// <summary> アイリス制御ができるか </summary>
        public static bool CheckIrisFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityIris");
        }

        /// <summary> ヒートマップ機能があるか </summary>
        public static bool CheckHeatmapFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityHeatmap");
        }

        /// <summary> ヒートマップのメタデータを時間単位で取得できるか </summary>
        public static bool CheckHeatmapMetaDataRangeModeHourFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityHeatmapMetaDataRangeModeHour");
        }

        /// <summary> 動体カウント機能があるか </summary>
        public static bool CheckPeopleCountFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityPeopleCount");
        }

        /// <summary> 動体カウントのメタデータを時間単位で取得できるか </summary>
        public static bool CheckPeopleCountMetaDataRangeModeHourFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityPeopleCountMetaDataRangeModeHour");
        }

        /// <summary> 4ストリーム機能があるか </summary>
        public static bool Check4StreamFunction(string dispCatalogName, string versionNo)
        {
            // Unlike GetStreamTypes, a missing or non-numeric value gives false here instead of
            // assuming one stream. For example, "4" or "6" is true and "3" is false.
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityStreamNum");
            int count;
            return values != null && values.Length > 0 && int.TryParse(values[0].Trim(), out count) && count >= 4;
        }

        /// <summary> ストリーム数の項目が指定の数か </summary>
        public static bool CheckStreamNumber(int streamNumber, string dispCatalogName, string versionNo)
        {
            // FirstNumber returns null when the item is absent or not an integer, and null never
            // equals an int, so the result is false then.
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityStreamNum")) == streamNumber;
        }

        /// <summary> 次世代カメラか(機種のケーパビリティ情報の項目で判定) </summary>
        public static bool CheckNextGenerationCamera(string dispCatalogName)
        {
            return IsEnabled(dispCatalogName, null, "CapabilityNextGeneration");
        }

        /// <summary>
        /// 応答(キーと値)から定数定義で名前を指定した項目の値を取得する(項目なしはnull)
        /// </summary>
        private static string[] GetValues(Dictionary<string, string> capability, string constantName)
        {
            // Same constant lookup as the model-based overload, but the key is searched in a
            // response dictionary instead of stored capability info.
            string subKey;
            try
            {
                subKey = ConstantManager.Instance.GetAsString(constantName);
            }
            catch (ArgumentException)
            {
                return null;
            }
            string[] values;
            // A null dictionary gives null without calling Search.
            return capability != null && CapabilityInfoManager.Instance.Search(capability, subKey, out values) ? values : null;
        }

        /// <summary>
        /// 項目の先頭の値を数値で取得する(項目なし・数値でない場合はnull)
        /// </summary>
        private static int? FirstNumber(string[] values)
        {
            int value;
            // Returns the parsed first value or null. Callers supply their own default with ??;
            // for example, pan-tilt type falls back to 0 and frame rate to the catalog default.
            return values != null && values.Length > 0 && int.TryParse(values[0], out value) ? value : (int?)null;
        }

        /// <summary> 機種のケーパビリティ情報があるか </summary>
        public static bool ExistCapabilityInfo(string dispCatalogName)
        {
            // Only checks that the model has capability info; no item is read. The overload below
            // also requires the version to match.
            return CapabilityInfoManager.Instance.Search(dispCatalogName);
        }

        /// <summary> 機種・バージョンのケーパビリティ情報があるか </summary>
        public static bool ExistCapabilityInfo(string dispCatalogName, string versionNo)
        {
            return CapabilityInfoManager.Instance.Search(dispCatalogName, versionNo);
        }

        /// <summary> ケーパビリティ情報がカメラのものか </summary>
        public static bool CheckCamera(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityCamera");
        }

        /// <summary> ケーパビリティCGIの応答がカメラのものか </summary>
        public static bool CheckCamera(Dictionary<string, string> capability)
        {
            string[] values = GetValues(capability, "CapabilityCamera");
            // The first value is compared to "1" exactly, with no trimming before the comparison.
            return values != null && values.Length > 0 && values[0] == "1";
        }

        /// <summary> 応答に既定のパンチルト種別(数値)があるか </summary>
        public static bool CheckDefaultPanTiltType(Dictionary<string, string> capability)
        {
            // True whenever the first value parses as an integer, whatever number it is. The value
            // itself is not checked.
            return FirstNumber(GetValues(capability, "CapabilityPanTiltType")).HasValue;
        }

        /// <summary> 応答に既定の圧縮方式(数値)があるか </summary>
        public static bool CheckDefaultCompressType(Dictionary<string, string> capability)
        {
            return FirstNumber(GetValues(capability, "CapabilityCompressType")).HasValue;
        }

        /// <summary> ケーパビリティ情報に既定のパンチルト種別(数値)があるか </summary>
        public static bool CheckDefaultPanTiltType(string dispCatalogName, string versionNo)
        {
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityPanTiltType")).HasValue;
        }

        /// <summary> ケーパビリティ情報に既定の圧縮方式(数値)があるか </summary>
        public static bool CheckDefaultCompressType(string dispCatalogName, string versionNo)
        {
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityCompressType")).HasValue;
        }

        /// <summary> 全方位(魚眼)カメラか </summary>
        public static bool CheckFishEyeFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityFishEye");
        }

        /// <summary> H.265に対応するか </summary>
        public static bool CheckH265Function(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityH265");
        }

        /// <summary> 4Kカメラか </summary>
        public static bool Check4K2KCameraFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "Capability4K2K");
        }

        /// <summary> 切り出し(Zentelix)機能があるか </summary>
        public static bool CheckZentelixFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityZentelix");
        }

        /// <summary> 音声ファイル（音声ファイル再生）に対応するカメラか </summary>
        public static bool CheckAudioFileCamera(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityAudioFile");
        }

        /// <summary> クロッピングモードがあるか </summary>
        public static bool CheckCroppingModeFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityCroppingMode");
        }

        /// <summary> 既定のパンチルト種別(項目なしは0) </summary>
        public static int GetDefaultPanTiltType(string dispCatalogName, string versionNo)
        {
            // An absent or non-integer item gives pan-tilt type 0.
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityPanTiltType")) ?? 0;
        }

        /// <summary> 選択できる解像度の一覧(項目なしは空) </summary>
        public static Collection<ResolutionType> GetResolutionTypes(string dispCatalogName, string versionNo)
        {
            Collection<ResolutionType> types = new Collection<ResolutionType>();
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityResolutionTypes");
            int value;
            // Entries are taken in item order. Each integer is cast directly to ResolutionType,
            // and non-integer entries are skipped, so {"1", "x", "3"} gives two types. A missing
            // item gives an empty collection.
            foreach (string text in values ?? new string[0])
            {
                if (int.TryParse(text.Trim(), out value))
                {
                    types.Add((ResolutionType)value);
                }
            }
            return types;
        }

        /// <summary> 既定の圧縮方式(項目なしはH.264) </summary>
        public static CompressType GetDefaultCompressType(string dispCatalogName, string versionNo)
        {
            int? value = FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityCompressType"));
            // The number is cast straight to CompressType; an absent or non-integer item gives
            // H264.
            return value.HasValue ? (CompressType)value.Value : CompressType.H264;
        }

        /// <summary> 選択できる圧縮方式の一覧(項目なしは既定の圧縮方式のみ) </summary>
        public static Collection<CompressType> GetCompressTypes(string dispCatalogName, string versionNo)
        {
            Collection<CompressType> types = new Collection<CompressType>();
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityCompressTypes");
            int value;
            foreach (string text in values ?? new string[0])
            {
                if (int.TryParse(text, out value))
                {
                    types.Add((CompressType)value);
                }
            }
            // When no item exists or no entry parsed, the list holds just the default compress
            // type, so the returned list always has at least one entry.
            if (types.Count == 0)
            {
                types.Add(GetDefaultCompressType(dispCatalogName, versionNo));
            }
            return types;
        }

        /// <summary> 既定のストリーム(項目なしはストリーム1) </summary>
        public static StreamType GetDefaultStreamType(string dispCatalogName, string versionNo)
        {
            int? value = FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityStreamType"));
            // The number is cast straight to StreamType; an absent or non-integer item gives
            // stream 1. The resolution getter below follows the same pattern with VGA as its
            // default.
            return value.HasValue ? (StreamType)value.Value : StreamType.Mpeg4_H264_1;
        }

        /// <summary> 既定の解像度(項目なしはVGA) </summary>
        public static ResolutionType GetDefaultResolutionType(string dispCatalogName, string versionNo)
        {
            int? value = FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityResolutionType"));
            return value.HasValue ? (ResolutionType)value.Value : ResolutionType.Vga;
        }

        /// <summary> 既定のフレームレート(項目なしは定数定義 DefaultFrameRate) </summary>
        public static int GetDefaultFrameRate(string dispCatalogName, string versionNo)
        {
            // FirstNumber parses integers only. A first value such as "7.5" therefore falls back
            // to CatalogInfoCommon.DefaultFrameRate, just as a missing item does.
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityFrameRate")) ?? CatalogInfoCommon.DefaultFrameRate;
        }

        /// <summary> スーパーダイナミック制御ができるか </summary>
        public static bool CheckSuperDynamic(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySuperDynamic");
        }

        /// <summary> ワイパー制御ができるか </summary>
        public static bool CheckWiperFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityWiper");
        }

        /// <summary> プリセット(登録・呼び出し)ができるか </summary>
        public static bool CheckPresetFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityPreset");
        }

        /// <summary> プリセット番号がカメラのプリセット数(項目の値)の範囲(1～)にあるか </summary>
        public static bool CheckPresetNumberFunction(string dispCatalogName, string versionNo, int presetNo)
        {
            int? count = FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityPresetNum"));
            // The item holds the number of presets. For example, a value of 256 accepts 1 through
            // 256 and rejects 0 and 257. With no item, every preset number is rejected.
            return count.HasValue && 1 <= presetNo && presetNo <= count.Value;
        }

        /// <summary> ズーム制御ができるか </summary>
        public static bool CheckZoomFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityZoom");
        }

        /// <summary> ズームのリセット(x1)ができるか </summary>
        public static bool CheckZoomResetFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityZoomReset");
        }

        /// <summary> 音声機能(項目の値、項目なしは0: 音声なし) </summary>
        public static int CheckAudioFunction(string dispCatalogName, string versionNo)
        {
            // Returns the raw number, not a flag; 0 when the item is absent or not an integer.
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilityAudio")) ?? 0;
        }

        /// <summary> ケーパビリティCGIの応答(key=value の行)で RS485接続のカメラ制御か </summary>
        public static bool CheckRS485Function(string capabilityData)
        {
            // The raw response text is split into key/value pairs by
            // CapabilityInfoManager.SplitString and then read like the dictionary overloads. Null
            // text is treated as empty text.
            string[] values = GetValues(CapabilityInfoManager.SplitString(capabilityData ?? string.Empty), "CapabilityRS485");
            return values != null && values.Length > 0 && values[0].Trim() == "1";
        }

        /// <summary> ガラスヒーター制御ができるか </summary>
        public static bool CheckGlassHeaterFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityGlassHeater");
        }

        /// <summary> 白色LED制御ができるか </summary>
        public static bool CheckWhiteLedFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityWhiteLed");
        }

        /// <summary> アクティブクリアサイト制御ができるか </summary>
        public static bool CheckActiveClearSight(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityActiveClearSight");
        }

        /// <summary> SDメモリーのログ画面の形式(項目の値、項目なしは0: 従来の画面) </summary>
        public static int CheckSDLogForm(string dispCatalogName, string versionNo)
        {
            // Returns the item's number as a screen form; 0 when the item is absent or not an
            // integer.
            return FirstNumber(GetValues(dispCatalogName, versionNo, "CapabilitySDLog")) ?? 0;
        }

        /// <summary> アドバンスド可変ビットレートが使えるか </summary>
        public static bool CheckAdvancedVariableBitrate(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityAdvancedVBR");
        }

        /// <summary> オートトラッキング(2倍/1倍モード)が使えるか </summary>
        public static bool CheckAutoTrack2Function(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityAutoTrack2");
        }

        /// <summary> 画像回転(コリドー)が使えるか </summary>
        public static bool CheckRotation(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityRotation");
        }

        /// <summary> 動き検知アラームが使えるか(機種名か元の機種名のどちらかで) </summary>
        public static bool CheckMotionSensingAlarm(string dispCatalogName, string baseModelName, string versionNo)
        {
            // Either name enabling the item is enough. The base model is searched only when the
            // display model is not enabled, because || short-circuits.
            return IsEnabled(dispCatalogName, versionNo, "CapabilityMotionSensingAlarm") || IsEnabled(baseModelName, versionNo, "CapabilityMotionSensingAlarm");
        }

        /// <summary>
        /// 画像モードで使うストリーム数(録画機のケーパビリティ情報の項目、値は「画像モード:数」の並び)を maxStreamNumber に入れる。
        /// 画像モードの値があればtrue
        /// </summary>
        public static bool CheckMaxStreamNumber(string dispCatalogName, string imageMode, ref int maxStreamNumber)
        {
            string[] values;
            try
            {
                // Reads recorder capability data, not camera data. An absent item and an undefined
                // constant both return false and leave maxStreamNumber as the caller passed it.
                if (!RecCapabilityInfoManager.Instance.Get(dispCatalogName, ConstantManager.Instance.GetAsString("RecCapabilityMaxStreamNum"), out values))
                {
                    return false;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            foreach (string value in values)
            {
                string[] pair = value.Split(':');
                int number;
                // Each value is a mode:count pair, and the first pair whose trimmed mode equals
                // imageMode exactly wins. For example, with {"A:2", "B:4"} and imageMode "B", the
                // method sets 4 and returns true. Entries like "A:2:3" or "A:x" are skipped.
                if (pair.Length == 2 && pair[0].Trim() == imageMode && int.TryParse(pair[1].Trim(), out number))
                {
                    maxStreamNumber = number;
                    return true;
                }
            }
            // No matching pair leaves maxStreamNumber as passed in.
            return false;
        }

        /// <summary> 選択できるフレームレートの一覧(項目の値、項目なしは空) </summary>
        public static Collection<float> GetFrameRates(string dispCatalogName, string versionNo)
        {
            Collection<float> rates = new Collection<float>();
            float rate;
            foreach (string value in GetValues(dispCatalogName, versionNo, "CapabilityFrameRate") ?? new string[0])
            {
                // Parsing with the invariant culture reads "7.5" as 7.5 regardless of the system's
                // decimal separator. Values that do not parse are skipped, and a missing item
                // gives an empty collection.
                if (float.TryParse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rate))
                {
                    rates.Add(rate);
                }
            }
            return rates;
        }

        /// <summary> 選択できるストリームの一覧(GetStreamTypes の別名) </summary>
        public static Collection<StreamType> GetStreamTypesList(string dispCatalogName, string versionNo)
        {
            return GetStreamTypes(dispCatalogName, versionNo);
        }

        #region 録画機ケーパビリティ情報による一覧の間引き(項目の値は残す値の並び。項目なしは間引かない)

        /// <summary> フレームレートの一覧を間引く(レーダーのチャンネルはレーダー用の項目で) </summary>
        public static CameraSettingManager.RateInfo NarrowDownFrameRateList(string modelName, CameraSettingManager.RateInfo rateInfo, bool isRadarChannel)
        {
            if (rateInfo != null)
            {
                // Radar channels use a separate recorder item. Rate entries are matched by their
                // value field, while the default is then checked by id.
                rateInfo.ratelist = NarrowDown(rateInfo.ratelist, GetRecValues(modelName, isRadarChannel ? "RecCapabilityRadarFrameRate" : "RecCapabilityFrameRate"), item => item.value);
                // If filtering removed the default, or there was no default, the first remaining
                // rate becomes the default. A list left empty by filtering keeps its old default.
                if (rateInfo.ratelist != null && rateInfo.ratelist.Count > 0 && !rateInfo.ratelist.Exists(item => rateInfo.defrate != null && item.id == rateInfo.defrate.id))
                {
                    rateInfo.defrate = rateInfo.ratelist[0];
                }
            }
            return rateInfo;
        }

        /// <summary> 画質の一覧を間引く </summary>
        public static CameraSettingManager.QualityInfo NarrowDownQualityList(string modelName, CameraSettingManager.QualityInfo qualityInfo)
        {
            if (qualityInfo != null)
            {
                // Quality entries are matched by id, and the default is repaired in the same way
                // as for rates.
                qualityInfo.qualitylist = NarrowDown(qualityInfo.qualitylist, GetRecValues(modelName, "RecCapabilityQuality"), item => item.id);
                if (qualityInfo.qualitylist != null && qualityInfo.qualitylist.Count > 0 && !qualityInfo.qualitylist.Exists(item => qualityInfo.defquality != null && item.id == qualityInfo.defquality.id))
                {
                    qualityInfo.defquality = qualityInfo.qualitylist[0];
                }
            }
            return qualityInfo;
        }

        /// <summary> 解像度の一覧を間引く(圧縮方式・ストリーム・画像モードの別は項目に無いため一つの項目で) </summary>
        public static CameraSettingManager.ResolutionInfo NarrowDownResolutionList(string modelName, CameraSettingManager.ResolutionInfo resolutionInfo, int compressType, int stream, string imageMode = "")
        {
            if (resolutionInfo != null)
            {
                // A single recorder item covers all resolutions, so compressType, stream and
                // imageMode do not change the result.
                resolutionInfo.resolutionlist = NarrowDown(resolutionInfo.resolutionlist, GetRecValues(modelName, "RecCapabilityResolution"), item => item.id);
                if (resolutionInfo.resolutionlist != null && resolutionInfo.resolutionlist.Count > 0 && !resolutionInfo.resolutionlist.Exists(item => resolutionInfo.defresolution != null && item.id == resolutionInfo.defresolution.id))
                {
                    resolutionInfo.defresolution = resolutionInfo.resolutionlist[0];
                }
            }
            return resolutionInfo;
        }

        /// <summary> 圧縮方式の一覧を間引く </summary>
        public static CameraSettingManager.CompListInfo NarrowDownCompList(string modelName, CameraSettingManager.CompListInfo compListInfo)
        {
            if (compListInfo != null)
            {
                // Compress types are plain ints, so each value is its own key. The default is
                // checked with Contains instead of an id match.
                compListInfo.complist = NarrowDown(compListInfo.complist, GetRecValues(modelName, "RecCapabilityCompress"), item => item);
                if (compListInfo.complist != null && compListInfo.complist.Count > 0 && !compListInfo.complist.Contains(compListInfo.defcomp))
                {
                    compListInfo.defcomp = compListInfo.complist[0];
                }
            }
            return compListInfo;
        }

        /// <summary> 既定の解像度IDが間引いた一覧に無ければ一覧の既定(無ければ先頭)のIDにする </summary>
        public static int AdjustDefResolution(CameraSettingManager.ResolutionInfo resolutionInfo, int defResolutionID)
        {
            // Keeps the caller's ID when there is no list to check against or when the ID is still
            // in the list.
            if (resolutionInfo == null || resolutionInfo.resolutionlist == null || resolutionInfo.resolutionlist.Count == 0
                || resolutionInfo.resolutionlist.Any(item => item.id == defResolutionID))
            {
                return defResolutionID;
            }
            // Otherwise uses the list's default, or its first entry when the default is null. For
            // example, with list ids {2, 5}, default 5 and a requested 9, the result is 5.
            return (resolutionInfo.defresolution ?? resolutionInfo.resolutionlist[0]).id;
        }

        /// <summary>
        /// 録画機ケーパビリティ情報の、定数定義で名前を指定した項目の値(項目なし・定数定義なしはnull)
        /// </summary>
        private static string[] GetRecValues(string modelName, string constantName)
        {
            string[] values;
            try
            {
                // Same null-on-failure rule as GetValues: no item, or no constant, gives null,
                // which NarrowDown treats as keep everything.
                return RecCapabilityInfoManager.Instance.Get(modelName, ConstantManager.Instance.GetAsString(constantName), out values) ? values : null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// 一覧から項目の値(数値)にあるものだけを残す(値がnullなら一覧のまま)
        /// </summary>
        private static List<T> NarrowDown<T>(List<T> list, string[] values, Func<T, int> key)
        {
            if (list == null || values == null)
            {
                return list;
            }
            // Only integer values enter the allowed set. A recorder item whose values are all
            // non-numeric therefore filters the list down to empty rather than leaving it whole.
            HashSet<int> allowed = new HashSet<int>();
            int number;
            foreach (string value in values)
            {
                if (int.TryParse(value.Trim(), out number))
                {
                    allowed.Add(number);
                }
            }
            // Returns a new list in the original order. For example, ids {1, 2, 3} with values
            // {"3", "1"} give {1, 3}. Callers assign the result back over the old list.
            return list.Where(item => allowed.Contains(key(item))).ToList();
        }

        #endregion
    }
}
