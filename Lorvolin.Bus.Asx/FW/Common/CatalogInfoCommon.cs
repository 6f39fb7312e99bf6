/*
 * Reads per-model catalog entries from the equipment type that EquipmentManager returns for a
 * catalog name and version, and turns them into defaults and selectable lists for stream,
 * compression, resolution and frame rate. Single values go through GetNumber, which yields null
 * when an entry doesn't parse as an integer, and each public getter then substitutes a fixed
 * fallback. List getters split a comma-separated entry and keep the items that parse. When no item
 * parses, they return a one-item list holding the matching default. Frame rates fall back further
 * to the DefaultFrameRate constant from ConstantManager, and to 1 when that constant is missing or
 * not an integer.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機種のカタログ情報(EquipmentType.xml)から機能の有無を判定する
    /// </summary>
    public static class CatalogInfoCommon
    {
        /// <summary>
        /// 選択できるストリームの一覧(カタログ情報の StreamNum から)
        /// </summary>
        public static Collection<StreamType> GetStreamTypes(string catalogName, string versionNo)
        {
            int count;
            // A StreamNum that is absent or not an integer gives a count of 1, and the count is
            // then handed to CapabilityInfoCommon.StreamTypes to build the list.
            if (!int.TryParse(EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo("StreamNum"), out count))
            {
                count = 1;
            }
            return CapabilityInfoCommon.StreamTypes(count);
        }

        /// <summary>
        /// 機種の情報の数値(無い場合・数値でない場合はnull)
        /// </summary>
        private static int? GetNumber(string catalogName, string versionNo, string name)
        {
            int value;
            // int.TryParse returns false for null and for text such as "2a", so a missing entry
            // and a malformed one both come back as null rather than 0, which lets callers tell
            // them apart from a real 0.
            return int.TryParse(EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo(name), out value) ? value : (int?)null;
        }

        /// <summary>
        /// 既定のフレームレート(定数定義 DefaultFrameRate、無い場合は1)
        /// </summary>
        internal static int DefaultFrameRate
        {
            get
            {
                try
                {
                    // GetAsInt throws ArgumentException both when the key is absent and when its
                    // value isn't an integer, and either case is caught below and yields 1. Other
                    // exceptions, such as constant.xml failing to load on first access to
                    // Instance, are not caught here.
                    return ConstantManager.Instance.GetAsInt("DefaultFrameRate");
                }
                catch (System.ArgumentException)
                {
                    return 1;
                }
            }
        }

        /// <summary> 既定の圧縮方式(機種の情報 CompressType、無い場合はH.264) </summary>
        public static CompressType GetDefaultCompressType(string catalogName, string versionNo)
        {
            int? value = GetNumber(catalogName, versionNo, "CompressType");
            // The stored integer is cast straight to the enum with no range check, so a catalog
            // value of 99 becomes an undefined CompressType rather than H.264.
            return value.HasValue ? (CompressType)value.Value : CompressType.H264;
        }

        /// <summary> 選択できる圧縮方式の一覧(機種の情報 CompressTypes、カンマ区切り。無い場合は既定の圧縮方式のみ) </summary>
        public static Collection<CompressType> GetCompressTypes(string catalogName, string versionNo)
        {
            Collection<CompressType> types = new Collection<CompressType>();
            int value;
            // Items are trimmed and kept in order, and non-numeric items are dropped, so "1, x,2"
            // yields the values 1 and 2.
            foreach (string text in EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo("CompressTypes").Split(','))
            {
                if (int.TryParse(text.Trim(), out value))
                {
                    types.Add((CompressType)value);
                }
            }
            // Only when no item parsed does the list get the single default, so callers always get
            // at least one entry.
            if (types.Count == 0)
            {
                types.Add(GetDefaultCompressType(catalogName, versionNo));
            }
            return types;
        }

        /// <summary> 既定のストリーム(機種の情報 StreamType、無い場合はストリーム1) </summary>
        public static StreamType GetDefaultStreamType(string catalogName, string versionNo)
        {
            int? value = GetNumber(catalogName, versionNo, "StreamType");
            return value.HasValue ? (StreamType)value.Value : StreamType.Mpeg4_H264_1;
        }

        /// <summary> 既定の解像度(機種の情報 ResolutionType、無い場合はVGA) </summary>
        public static ResolutionType GetDefaultResolutionType(string catalogName, string versionNo)
        {
            int? value = GetNumber(catalogName, versionNo, "ResolutionType");
            return value.HasValue ? (ResolutionType)value.Value : ResolutionType.Vga;
        }

        /// <summary> 既定のフレームレート(機種の情報 FrameRate、無い場合は定数定義 DefaultFrameRate) </summary>
        public static int GetDefaultFrameRate(string catalogName, string versionNo)
        {
            return GetNumber(catalogName, versionNo, "FrameRate") ?? DefaultFrameRate;
        }
        /// <summary>
        /// 選択できる解像度の一覧(機器種別定義の ResolutionTypes、なしは既定の解像度のみ)
        /// </summary>
        public static Collection<ResolutionType> GetResolutionTypes(string catalogName, string versionNo)
        {
            Collection<ResolutionType> types = new Collection<ResolutionType>();
            int value;
            // A null ResolutionTypes entry is treated as an empty string, which splits into one
            // empty item that fails to parse and so leads to the default-only list.
            foreach (string text in (EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo("ResolutionTypes") ?? string.Empty).Split(','))
            {
                if (int.TryParse(text.Trim(), out value))
                {
                    types.Add((ResolutionType)value);
                }
            }
            if (types.Count == 0)
            {
                types.Add(GetDefaultResolutionType(catalogName, versionNo));
            }
            return types;
        }

        /// <summary>
        /// 選択できるフレームレートの一覧(機器種別定義の FrameRates、なしは既定のフレームレートのみ)
        /// </summary>
        public static Collection<float> GetFrameRates(string catalogName, string versionNo)
        {
            // The null-conditional passes null to ToFrameRates when FrameRates is missing, and the
            // default is computed before the call even when the list turns out non-empty.
            return ToFrameRates(EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo("FrameRates")?.Split(','), GetDefaultFrameRate(catalogName, versionNo));
        }

        /// <summary>
        /// フレームレートの文字列一覧を数値の一覧にする(数値がない場合は既定値のみ)
        /// </summary>
        internal static Collection<float> ToFrameRates(string[] values, int defaultFrameRate)
        {
            Collection<float> rates = new Collection<float>();
            float value;
            // A null array is read as empty, so the loop is skipped and only the default is added.
            foreach (string text in values ?? new string[0])
            {
                // Parsing uses the invariant culture, so "7.5" reads as 7.5 whatever the machine's
                // locale, and "1, 7.5,abc" yields 1 and 7.5.
                if (float.TryParse(text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    rates.Add(value);
                }
            }
            if (rates.Count == 0)
            {
                // The integer default widens to float, so 30 is stored as 30f.
                rates.Add(defaultFrameRate);
            }
            return rates;
        }
    }
}
