/*
 * Maps each interface key that CommonUtil uses to the relative path appended to the server URL.
 * FixInitialize must run before any URL is built. Each call replaces the dictionary with a fresh
 * one, so calling it again doesn't cause duplicate-key errors.
 */
using System.Collections.Generic;

namespace PersonRegist
{
    /// <summary>
    /// 顔照合サーバーのインターフェース情報（キーとパス）
    /// </summary>
    public static class ParameterInfo
    {
        //インターフェースキー
        public const string KEY2_GET_VERSION = "GET_VERSION";
        public const string KEY2_GET_INTERFACE_INFO = "GET_INTERFACE_INFO";
        public const string KEY2_GET_SYSTEM_INFO = "GET_SYSTEM_INFO";
        public const string KEY2_GET_AREA_INFO = "GET_AREA_INFO";
        public const string KEY2_GET_FACE_LIST = "GET_FACE_LIST";
        public const string KEY2_REGIST_FACE = "REGIST_FACE";

        //キーごとのパス
        public static Dictionary<string, string> InterfacePath { get; private set; }

        /// <summary>
        /// 固定情報の初期化
        /// </summary>
        public static void FixInitialize()
        {
            // Every KEY2_ constant above has an entry here. A new key needs one too, or
            // GetInterfaceUrl throws KeyNotFoundException.
            InterfacePath = new Dictionary<string, string>();
            InterfacePath.Add(KEY2_GET_VERSION, "fmapi/get_version");
            InterfacePath.Add(KEY2_GET_INTERFACE_INFO, "fmapi/get_interface_info");
            InterfacePath.Add(KEY2_GET_SYSTEM_INFO, "fmapi/get_system_info");
            InterfacePath.Add(KEY2_GET_AREA_INFO, "fmapi/get_area_info");
            InterfacePath.Add(KEY2_GET_FACE_LIST, "fmapi/get_face_list");
            InterfacePath.Add(KEY2_REGIST_FACE, "fmapi/regist_face");
        }
    }
}
