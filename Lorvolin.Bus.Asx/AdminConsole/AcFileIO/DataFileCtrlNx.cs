using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX/NU 系 設定ファイルの読み込み
    /// </summary>
    public class DataFileCtrlNx : DataFileCtrl
    {
        /// <summary>
        /// テキスト変換用に読み込む
        /// </summary>
        /// <param name="modelName">機種名（NX400, NU101 など）</param>
        public int LoadBinNx4(string fileName, ref List<RecStructData> list, string modelName)
        {
            return LoadStructData(fileName, ref list, modelName);
        }
    }
}
