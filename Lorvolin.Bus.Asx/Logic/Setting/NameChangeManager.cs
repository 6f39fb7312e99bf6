/*
 * Exposes one shared instance through Instance, and the private constructor blocks any other.
 * GetAfterName returns exactly the argument it receives, null included.
 */
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機種名(表示カタログ名)の名称変更
    /// </summary>
    /// <remarks>
    /// 変更前 → 変更後の名称の表はリポジトリに無いため、どの名前も変更されない(そのまま返す)。
    /// </remarks>
    public class NameChangeManager
    {
        private static readonly NameChangeManager _instance = new NameChangeManager();

        public static NameChangeManager Instance
        {
            get { return _instance; }
        }

        private NameChangeManager()
        {
        }

        /// <summary>
        /// 変更後の名称
        /// </summary>
        public string GetAfterName(string name)
        {
            return name;
        }
    }
}
