/*
 * Declares audio commands that each take the video control to act on: starting and stopping
 * sending, starting and stopping receiving, and adjusting the volume.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 音声送信(マイクから機器へ)のコマンド
    /// </summary>
    public interface IAudio
    {
        void StartSend(IVideoActiveX activeX);

        void StopSend(IVideoActiveX activeX);

        void StartReceive(IVideoActiveX activeX);

        void StopReceive(IVideoActiveX activeX);

        void AdjustedVolume(IVideoActiveX activeX);
    }
}
