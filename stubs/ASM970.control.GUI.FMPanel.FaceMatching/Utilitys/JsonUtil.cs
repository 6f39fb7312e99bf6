// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.JsonUtil (face-matching panel, another product): the
// face servers whose replies it accepts and the encryption key it sends them (as stored).
using System.Collections.Generic;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// 顔照合サーバーの応答(JSON)の扱い
    /// </summary>
    public class JsonUtil
    {
        /// <summary>応答を受け付けるサーバー</summary>
        public static HashSet<string> CheckKeys { get; } = new HashSet<string>();

        /// <summary>
        /// 応答を受け付けるサーバーを加える
        /// </summary>
        public static void SetCheckKey(string ipAddress)
        {
            CheckKeys.Add(ipAddress);
        }

        /// <summary>
        /// 暗号化キー（保存された形のまま）
        /// </summary>
        public string createEncryptKey(string key)
        {
            return key;
        }
    }
}
