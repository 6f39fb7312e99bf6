using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ユーザーの操作レベル
    /// </summary>
    [Serializable]
    public class OperateLevelInfo
    {
        /// <summary>
        /// 操作レベル
        /// </summary>
        public int OperateLevel { get; set; }

        /// <summary>
        /// 操作レベルに許可されたコマンド種類
        /// </summary>
        public List<string> Categories { get; } = new List<string>();
    }
}
