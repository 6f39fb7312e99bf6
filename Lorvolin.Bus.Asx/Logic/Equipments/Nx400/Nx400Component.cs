using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    /// <summary>
    /// レコーダー(NX400)機器クラス
    /// </summary>
    /// <remarks>
    /// レコーダー(briveBex)と同じ接続、ログオン、ステータス取得を行い、
    /// QueryCommandはこの名前空間のコンポーネントを優先して返す(無いものはbriveBexのもの)。
    /// </remarks>
    public class Nx400Component : briveBexComponent
    {
    }
}
