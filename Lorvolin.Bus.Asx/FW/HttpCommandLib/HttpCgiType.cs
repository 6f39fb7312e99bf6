/*
 * Kind of external-control CGI; None is the default zero.
 */
namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
    /// <summary>
    /// 外部制御（HTTP）CGIの種別
    /// </summary>
    public enum HttpCgiType
    {
        None = 0,
        EXTERNAL,
    }
}
