namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX510 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesNx510 : RecProperties
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "NX510"; }
        }
    }
}
