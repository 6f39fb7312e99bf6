namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD700 v10x の設定プロパティ
    /// </summary>
    public class RecPropertiesHd700v10x : RecPropertiesHd700
    {
    }
}
