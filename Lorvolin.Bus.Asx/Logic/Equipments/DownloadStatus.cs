/*
 * Lists the outcomes and stages a download can report, numbered from 0 to 10.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ダウンロード状態
    /// </summary>
    public enum DownloadStatus
    {
        NG = 0,
        OK = 1,
        Start = 2,
        Running = 3,
        NoData = 4,
        FileOver = 5,
        NetworkErr = 6,
        FileDataErr = 7,
        CancelData = 8,
        Warning = 9,
        FileAlreadyExistsPlace = 10,
        /// <summary>
        /// Error and Success are aliases holding the same values as NG and OK, so they compare
        /// equal to them.
        /// </summary>
        Error = NG,
        Success = OK
    }
}
