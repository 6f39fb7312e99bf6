using System.Security;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 既存レコーダー(機器SDKで接続するレコーダー)の基底クラス
    /// </summary>
    /// <remarks>
    /// 独立機器の接続先に、ログオンのユーザー名とパスワードを加える。
    /// </remarks>
    public abstract class ExistingRecorder : IndependEquipment
    {
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public SecureString Password { get; set; }
    }
}
