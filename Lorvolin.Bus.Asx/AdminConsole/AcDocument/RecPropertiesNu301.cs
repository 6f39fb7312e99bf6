namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NU301"; }
        }
    }
}
