/*
 * Holds a shared table from model code to display name. CreateDeviceModelNamesTable builds a new
 * table on each call, and the static DeviceModelNames property holds whatever table a caller
 * assigns; it is null until then.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機器の基本情報
    /// </summary>
    public class DeviceInfoBasic
    {
        /// <summary>
        /// 機種名テーブル（機種コード → 表示名）
        /// </summary>
        public static Dictionary<string, string> DeviceModelNames { get; set; }

        /// <summary>
        /// 機種名テーブルを作成する（AdminConsole が扱う機種）
        /// </summary>
        public static Dictionary<string, string> CreateDeviceModelNamesTable()
        {
            // Every code maps to itself, so each display name equals its key.
            Dictionary<string, string> table = new Dictionary<string, string>();
            table["ND400"] = "ND400";
            table["HD600"] = "HD600";
            table["HD700"] = "HD700";
            table["NV200"] = "NV200";
            table["NV300"] = "NV300";
            table["NX400"] = "NX400";
            table["NU300"] = "NU300";
            return table;
        }
    }
}
