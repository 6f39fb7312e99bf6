namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NU201"; }
        }
    }
}
