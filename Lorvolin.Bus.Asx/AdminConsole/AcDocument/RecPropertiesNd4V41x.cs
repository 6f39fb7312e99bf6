namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V41x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V41x : RecPropertiesNd400
    {
    }
}
