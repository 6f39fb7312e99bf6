using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common.Enum.LineupType
{
    /// <summary>
    /// ラインナップ種別(他の版の呼び名: ConstantManager.Lineupと比べる値)
    /// </summary>
    public enum LineupKind
    {
        /// <summary>
        /// 固定電子ズームとカメラ操作ができる構成(ASR300)
        /// </summary>
        HdScouter = ConstantManager.LineupValue.ASR300,
        /// <summary>
        /// ASM20PTZEnableでカメラ操作ができる構成(ASM20)
        /// </summary>
        AsClear = ConstantManager.LineupValue.ASM20,
    }
}
