namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNd400 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "ND400"; }
        }
    }
}
