namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NV300 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNv300 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NV300"; }
        }
    }
}
