namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// コマンド問い合わせ（IEquipment.QueryCommand）の追加パラメータ
    /// </summary>
    public interface IQueryParameter
    {
    }
}
