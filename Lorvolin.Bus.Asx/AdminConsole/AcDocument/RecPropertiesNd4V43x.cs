namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V43x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V43x : RecPropertiesNd400
    {
    }
}
