namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNx400 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NX400"; }
        }
    }
}
