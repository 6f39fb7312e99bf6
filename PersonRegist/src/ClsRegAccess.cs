/*
 * Reads the calling product's settings from a key under HKEY_LOCAL_MACHINE that the constructor
 * chooses. Each reader reopens the key on every call and falls back to defaults when the key or a
 * value is missing.
 */
using System;
using Microsoft.Win32;

namespace PersonRegist
{
    /// <summary>
    /// レジストリアクセス（呼出し元製品のシステム設定）
    /// </summary>
    public class ClsRegAccess
    {
        private const string STR_LANGUAGE = "Language";
        private const string STR_DAYFLAG = "DayFlag";
        private const string STR_DAYFORMAT = "DayFormat";
        private const string STR_TIMEFORMAT = "TimeFormat";
        private const string STR_USESSL = "UseSSL";

        //参照するキー（HKEY_LOCAL_MACHINE配下）
        private string regKey;

        //コンストラクタ
        public ClsRegAccess(ASM asm)
        {
            // Any value other than ASM200 selects the second key.
            regKey = asm == ASM.ASM200 ? @"SOFTWARE\Lorvolin\ASM200" : @"SOFTWARE\Lorvolin\ASM970";
        }

        /// <summary>
        /// システム設定（言語、日付の表示方法、日付書式、時刻書式）を取得。値が無ければ既定値
        /// </summary>
        public void getSystem(out string country, out int dayFlag, out int dayForm, out int timeForm)
        {
            country = "ja";
            dayFlag = 0;
            dayForm = 0;
            timeForm = 0;
            // A missing key leaves all four defaults (ja, 0, 0, 0). A missing value keeps only its
            // own default, and a non-numeric string in a numeric value makes Convert.ToInt32
            // throw.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regKey))
            {
                if (rk == null)
                {
                    return;
                }
                country = rk.GetValue(STR_LANGUAGE, country).ToString();
                dayFlag = Convert.ToInt32(rk.GetValue(STR_DAYFLAG, dayFlag));
                dayForm = Convert.ToInt32(rk.GetValue(STR_DAYFORMAT, dayForm));
                timeForm = Convert.ToInt32(rk.GetValue(STR_TIMEFORMAT, timeForm));
            }
        }

        /// <summary>
        /// SSL通信を使えるか
        /// </summary>
        public bool CanUseSSL()
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regKey))
            {
                // Only a stored 1 enables SSL; a missing key or value, or a 0 or 2, all give
                // false.
                return rk != null && Convert.ToInt32(rk.GetValue(STR_USESSL, 0)) == 1;
            }
        }
    }
}
