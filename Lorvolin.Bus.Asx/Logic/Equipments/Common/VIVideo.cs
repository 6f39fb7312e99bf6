namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// VI系機器(ASM970.Lib.VIApi)の映像を表示するコントロール
    /// 設定値の保持と未対応の描画処理はEV系機器の映像コントロールと同じ
    /// </summary>
    public class VIVideo : EvVideo
    {
    }
}
