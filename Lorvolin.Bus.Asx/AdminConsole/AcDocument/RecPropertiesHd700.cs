namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD700 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesHd700 : RecPropertiesHd600
    {
        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "HD700"; }
        }
    }
}
