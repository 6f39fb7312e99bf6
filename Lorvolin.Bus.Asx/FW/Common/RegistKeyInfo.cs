/*
 * Three value-type records for license registration: the main product, options, and list entries.
 * They only hold data; unset fields stay null, 0 or DateTime.MinValue, and RegistrationExistence
 * is meant to hold 0 or 1.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    // 本体登録情報
    public struct RegistKeyInfoMain
    {
        /// <summary>Category の Lite 版・ライセンス無しの値（RegistKeyCategory の後の値。製品の値ではない）</summary>
        public enum LicenceCategory
        {
            /// <summary>
            /// Explicit 6 and 7 let these be compared with the int Category field after a cast.
            /// </summary>
            Lite = 6,
            Licenseless = 7,
        }

        public string RegistKey;   // ライセンス認証キー
        public string RegistrationNo;
        public string ProductNo;

        public int Category;
        public int SoftCategory;  // 製品を識別する (003:教育 004:インターネット)
        public int Destinations;

        public System.DateTime RegistrationDate;
        public int RegistrationExistence;  // 0:登録無し 1:登録有り
    }

    //  オプション登録情報
    public struct RegistKeyInfoOption
    {
        public string RegistKey;   // ライセンス認証キー
        public string RegistrationNo;
        public string ProductNo;

        public int Category;
        public int Function;    // 機能 最大一行が無制限で他は1～499(数量)
        public string PluginName; // プラグイン名

        public System.DateTime RegistrationDate;
        public int RegistrationExistence;  // 0:登録無し 1:登録有り
    }

    // ライセンス一覧情報
    public struct RegistKeyListInfo
    {
        public string RegistKey;   // ライセンス認証キー
        public string ProductNo;

        public string Category;
        public string State;    // 未使用

        public int RegistrationExistence;  // 0:登録無し 1:登録有り
        public System.DateTime RegistrationDate;

    }
}
