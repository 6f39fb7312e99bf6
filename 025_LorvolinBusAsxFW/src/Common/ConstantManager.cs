using System.IO;
using System.Reflection;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 定数管理クラス
    /// </summary>
    public class ConstantManager
    {
        /// <summary>
        /// アセンブリのパスを取得する
        /// </summary>
        /// <returns>実行中アセンブリのフォルダ</returns>
        public static string GetAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
