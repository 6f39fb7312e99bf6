/*
 * Reads NV200 settings files into text-conversion rows through the shared base reader.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV200 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv200 : DataFileCtrl
    {
        /// <summary>
        /// テキスト変換用に読み込む
        /// </summary>
        public int LoadBinNv2(string fileName, ref List<RecStructData> list)
        {
            // A file with any other stored model name yields INVALID_MODEL.
            return LoadStructData(fileName, ref list, "NV200");
        }
    }
}
