/*
 * Tells whether a model name is in the V series by looking it up in a comma-separated list that
 * ConstantManager holds under the VSeriesModelName key. One shared instance is reached through
 * Instance.
 */
using System;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW
{
    /// <summary>
    /// Vシリーズ(ライブ映像の取得元を切り替える機種)の判定
    /// 機種名は定数定義 VSeriesModelName の一覧(カンマ区切り)。定数定義にない場合はなし。
    /// </summary>
    public class VSeriesLiveImageSourceModeManager
    {
        private static readonly VSeriesLiveImageSourceModeManager _instance = new VSeriesLiveImageSourceModeManager();

        /// <summary>
        /// 定数定義のVシリーズ機種名一覧のキー
        /// </summary>
        private const string V_SERIES_MODEL_NAME = "VSeriesModelName";

        /// <summary>
        /// インスタンス
        /// </summary>
        public static VSeriesLiveImageSourceModeManager Instance
        {
            get { return _instance; }
        }

        private VSeriesLiveImageSourceModeManager()
        {
        }

        /// <summary>
        /// Vシリーズの機種か
        /// </summary>
        /// <param name="modelName">機種名</param>
        public bool ContainsVSeries(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return false;
            }
            string names;
            try
            {
                // When this lookup throws ArgumentException, no model name counts as V series.
                names = ConstantManager.Instance.GetAsString(V_SERIES_MODEL_NAME);
            }
            catch (ArgumentException)
            {
                return false;
            }
            // Empty entries are dropped and each entry is trimmed, then compared ordinally and
            // case-sensitively. For the list "A, B,,C", the name "B" matches but "b" does not.
            foreach (string listed in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(listed.Trim(), modelName, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
