/*
 * Reads ND400 setting files into a list for text conversion through the base class's shared
 * structure loader.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ND400 設定ファイルの読み書き
    /// </summary>
    public class DataFileNd400 : DataFileCtrl
    {
        /// <summary>
        /// テキスト変換用に読み込む
        /// </summary>
        /// <returns>RetValErr.eErrDetails（SUCCESS = 3000）</returns>
        public int LoadBinNd4(string fileName, ref List<RecStructData> list)
        {
            // The model name is fixed here, unlike the NX and NV readers, which take it from the
            // caller.
            return LoadStructData(fileName, ref list, "ND400");
        }
    }
}
