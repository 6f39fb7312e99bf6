/*
 * A DataSet subclass named AccountDataSet. Its protected constructor hands the SerializationInfo
 * to DataSet, so a serialized instance can be rebuilt with its tables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ログオンユーザーのアカウント情報（ユーザーテーブル T_MUSER の該当行）
    /// </summary>
    [Serializable]
    public class AccountDataSet : DataSet
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccountDataSet()
        {
            this.DataSetName = "AccountDataSet";
        }

        /// <summary>
        /// リモート越しの復元用コンストラクタ
        /// </summary>
        protected AccountDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
