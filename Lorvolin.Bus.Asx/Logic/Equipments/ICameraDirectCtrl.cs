/*
 * Start takes coordinates, zoom, a direction string and a fourPtzNo, while End needs only the
 * channel.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのダイレクト操作(座標指定のパン・チルト・ズーム)のコマンド
    /// </summary>
    public interface ICameraDirectCtrl
    {
        void Start(int chNo, int coordinatesX, int coordinatesY, int zoom, string direct, int fourPtzNo);

        void End(int chNo);
    }
}
