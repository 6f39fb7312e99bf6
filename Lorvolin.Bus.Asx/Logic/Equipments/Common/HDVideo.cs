namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HD系レコーダーの映像を表示するコントロール
    /// 設定値の保持と未対応の描画処理はEV系機器の映像コントロールと同じ
    /// </summary>
    public class HDVideo : EvVideo
    {
    }
}
