using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NV300/NV250 設定ファイルの読み込み
    /// </summary>
    public class DataFileNv300 : DataFileCtrl
    {
        /// <summary>
        /// テキスト変換用に読み込む
        /// </summary>
        /// <param name="modelName">機種名（NV300 / NV250）</param>
        public int LoadBinNv3(string fileName, ref List<RecStructData> list, string modelName)
        {
            return LoadStructData(fileName, ref list, modelName);
        }
    }
}
