/*
 * Declares one command that sends a manual alarm for a channel.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 手動アラームのコマンド
    /// </summary>
    public interface IManualAlarm
    {
        void Send(int chNo);
    }
}
