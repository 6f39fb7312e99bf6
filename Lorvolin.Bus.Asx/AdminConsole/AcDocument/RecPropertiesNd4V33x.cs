namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V33x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V33x : RecPropertiesNd400
    {
    }
}
