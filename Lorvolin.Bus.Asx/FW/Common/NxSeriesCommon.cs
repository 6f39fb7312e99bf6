/*
 * Classifies recorder catalog names by model prefix. ModelName first normalizes the input by
 * dropping a short prefix that ends in a hyphen and upper-casing the rest. Each check then tests
 * the result with an ordinal StartsWith against a literal or a fixed table. Null or empty input
 * becomes an empty string, so every check returns false for it.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// レコーダー機種(NX/NU/NVシリーズ)判定
    /// </summary>
    /// <remarks>
    /// 機種名は"WJ-NX400"のようにメーカー接頭辞付きでも接頭辞なしでもよい。
    /// </remarks>
    public static class NxSeriesCommon
    {
        /// <summary>
        /// ハイエンド機種(最大128ch)
        /// </summary>
        private static readonly string[] NX_HIGHEND = { "NX400", "NX410", "NX510" };

        /// <summary>
        /// 2ポート(2つのLANポートで同一MAC)のNX/NU機種
        /// </summary>
        private static readonly string[] TWO_PORT = { "NX300", "NX310", "NX400", "NX410", "NX510", "NU300", "NU301" };

        /// <summary>
        /// 2ポートのNV機種
        /// </summary>
        private static readonly string[] TWO_PORT_NV = { "NV200" };

        /// <summary>
        /// NXシリーズか
        /// </summary>
        public static bool IsNxSeries(string catalogName)
        {
            // This is a prefix test, so every model starting with "NX" counts, including the
            // high-end ones.
            return ModelName(catalogName).StartsWith("NX", StringComparison.Ordinal);
        }

        /// <summary>
        /// NXシリーズのハイエンド機種か
        /// </summary>
        public static bool IsNxHighendSeries(string catalogName)
        {
            // Because StartsWith matches prefixes, a longer model such as "NX4001" is also treated
            // as high-end.
            return StartsWithAny(ModelName(catalogName), NX_HIGHEND);
        }

        /// <summary>
        /// NUシリーズか
        /// </summary>
        public static bool IsNuSeries(string catalogName)
        {
            return ModelName(catalogName).StartsWith("NU", StringComparison.Ordinal);
        }

        /// <summary>
        /// 2ポートのレコーダーか
        /// </summary>
        public static bool IsTwoPortRecoder(string catalogName)
        {
            // NX400, NX410 and NX510 are in both this table and the high-end one, so those models
            // pass both checks. NV models are not in this table and are checked only by
            // IsTwoPortRecoderNV.
            return StartsWithAny(ModelName(catalogName), TWO_PORT);
        }

        /// <summary>
        /// 2ポートのNVレコーダーか
        /// </summary>
        public static bool IsTwoPortRecoderNV(string catalogName)
        {
            return StartsWithAny(ModelName(catalogName), TWO_PORT_NV);
        }

        /// <summary>
        /// メーカー接頭辞("XX-")を除いた機種名
        /// </summary>
        private static string ModelName(string catalogName)
        {
            if (string.IsNullOrEmpty(catalogName))
            {
                return string.Empty;
            }
            int hyphen = catalogName.IndexOf('-');
            // Only a hyphen at positions 0 to 3 counts as a prefix separator. "ab-nx300" gives
            // "NX300", while "ABCDE-NX300" (hyphen at 5) is kept whole, starts with "AB" and so
            // matches nothing.
            return (hyphen >= 0 && hyphen <= 3 ? catalogName.Substring(hyphen + 1) : catalogName).ToUpperInvariant();
        }

        private static bool StartsWithAny(string model, string[] names)
        {
            foreach (string name in names)
            {
                // The comparison is case-sensitive. It still works because ModelName has
                // upper-cased the model and every table entry is upper-case.
                if (model.StartsWith(name, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
