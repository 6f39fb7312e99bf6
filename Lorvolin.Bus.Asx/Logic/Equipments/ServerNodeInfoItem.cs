namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// サーバーノード(顔照合サーバのノード)
    /// </summary>
    public class ServerNodeInfoItem
    {
        /// <summary>ノードID(カメラの HttpPortNo と対応)</summary>
        public int ID { get; set; }

        /// <summary>IPアドレス</summary>
        public string IPAddress { get; set; }
    }
}
