namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU101 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNu101 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NU101"; }
        }
    }
}
