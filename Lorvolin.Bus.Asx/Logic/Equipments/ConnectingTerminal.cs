/*
 * Numbers the alarm input terminals from 1 to 32; each member after Terminal1 takes the next
 * value, so TerminalN equals N and no member has the value 0.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 端子アラームの接続端子番号（TerminalInfoItem.Terminal の値）
    /// </summary>
    public enum ConnectingTerminal
    {
        Terminal1 = 1, Terminal2, Terminal3, Terminal4, Terminal5, Terminal6, Terminal7, Terminal8,
        Terminal9, Terminal10, Terminal11, Terminal12, Terminal13, Terminal14, Terminal15, Terminal16,
        Terminal17, Terminal18, Terminal19, Terminal20, Terminal21, Terminal22, Terminal23, Terminal24,
        Terminal25, Terminal26, Terminal27, Terminal28, Terminal29, Terminal30, Terminal31, Terminal32,
    }
}
