namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD600 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesHd600 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "HD600"; }
        }
    }
}
