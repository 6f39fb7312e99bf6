namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームイベントコントロール（通知ダイアログの並び）
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// 2つのダイアログの左端の位置から、自分の並び順（左から 0, 1）を求める
        /// </summary>
        /// <param name="ownLeft">自分の左端（無いときは double.MaxValue）</param>
        /// <param name="otherLeft">相手の左端（無いときは double.MaxValue）</param>
        /// <returns>相手が左にあれば 1、それ以外は 0</returns>
        private static int ChangeOrder(double ownLeft, double otherLeft)
        {
            return otherLeft < ownLeft ? 1 : 0;
        }
    }
}
