namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V60x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V60x : RecPropertiesNd400
    {
    }
}
