using System;
using System.Collections.ObjectModel;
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
            return CapabilityInfoManager.Instance.Search(dispCatalogName, versionNo, subKey, out values) ? values : null;
        }

        /// <summary>
        /// ケーパビリティ情報の項目が有効("1")か
        /// </summary>
        private static bool IsEnabled(string dispCatalogName, string versionNo, string constantName)
        {
            string[] values = GetValues(dispCatalogName, versionNo, constantName);
            return values != null && values.Length > 0 && values[0].Trim() == "1";
        }

        /// <summary>
        /// 選択できるストリームの一覧(ストリーム数の項目から)
        /// </summary>
        public static Collection<StreamType> GetStreamTypes(string dispCatalogName, string versionNo)
        {
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityStreamNum");
            int count;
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
            return IsEnabled(dispCatalogName, versionNo, "CapabilitySDPlay");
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

        /// <summary> アイリス制御ができるか </summary>
        public static bool CheckIrisFunction(string dispCatalogName, string versionNo)
        {
            return IsEnabled(dispCatalogName, versionNo, "CapabilityIris");
        }

        /// <summary> 4ストリーム機能があるか </summary>
        public static bool Check4StreamFunction(string dispCatalogName, string versionNo)
        {
            string[] values = GetValues(dispCatalogName, versionNo, "CapabilityStreamNum");
            int count;
            return values != null && values.Length > 0 && int.TryParse(values[0].Trim(), out count) && count >= 4;
        }
    }
}
