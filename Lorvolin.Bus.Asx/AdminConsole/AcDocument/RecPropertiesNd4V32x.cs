namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V32x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V32x : RecPropertiesNd400
    {
    }
}
