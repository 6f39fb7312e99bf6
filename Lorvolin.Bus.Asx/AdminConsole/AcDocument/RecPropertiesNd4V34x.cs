namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V34x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V34x : RecPropertiesNd400
    {
    }
}
