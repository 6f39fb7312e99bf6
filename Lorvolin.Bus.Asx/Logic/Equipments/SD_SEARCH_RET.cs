/*
 * Lists the failure results of the camera Web API log search, numbered from 1 upward, so 0 matches
 * no member.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SDメモリカード録画の検索(カメラのWeb API)のエラー。値は製品の値ではない
    /// </summary>
    public enum SD_SEARCH_RET
    {
        DALE_ERR_LOGDISP_WEBAPI_401 = 1,
        DALE_ERR_LOGDISP_WEBAPI_503,
        DALE_ERR_LOGDISP_WEBAPI_412,
        DALE_ERR_LOGDISP_WEBAPI_NON_SUPPORTED,
        DALE_ERR_LOGDISP_WEBAPI_CMD_ERR,
    }
}
