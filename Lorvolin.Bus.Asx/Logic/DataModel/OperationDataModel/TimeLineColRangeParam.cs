/*
 * Holds the IP address and port for a colour-range query. The address is an unparsed string that
 * stays null until set, and the port accepts any int.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー色分け情報DBの問い合わせのパラメタデータ
    /// 指定したIPアドレスとポート番号の問い合わせに使用する
    /// </summary>
    public class TimeLineColRangeParam
    {
        #region プロパティ

        private string _ipAddress;
        private int _portNo;

        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public int PortNo
        {
            get { return _portNo; }
            set { _portNo = value; }
        }

        #endregion
    }
}
