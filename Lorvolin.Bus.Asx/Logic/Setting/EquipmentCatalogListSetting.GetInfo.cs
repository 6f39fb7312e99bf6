/*
 * Calls a device's GetInfo CGI over HTTP to check that it responds. The connection uses the
 * address, port, proxy, credentials, SSL and authentication settings from the thread parameter's
 * data model. On success it also works out the equipment type from the catalog definition. On
 * failure it records the reason on that same data model.
 */
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// 接続確認用に機器情報(GetInfo)を取得する
        /// </summary>
        /// <param name="checkDeviceInfo">接続確認スレッドの引数</param>
        /// <param name="getInfoData">取得した機器情報</param>
        /// <param name="equipType">機器情報のカタログ名の機器種別(機種定義の"Type")</param>
        /// <returns>NORMAL:取得できた それ以外:取得できない理由</returns>
        private DeviceStatus GetInfo(ThreadParameterCheckDeviceConnectionInformation checkDeviceInfo, ref GetInfoData getInfoData, ref EquipmentSettingType equipType)
        {
            EquipmentSettingDataModel row = checkDeviceInfo._dataModel;
            HttpConnection conn = new HttpConnection(row.IpAddress, row.HttpPort, checkDeviceInfo._httpProxyHostName, checkDeviceInfo._httpProxyPort,
                                        row.ProxyFlag, row.UserName, SecureStringConverter.Encode(row.Password), row.SslFlag, (HttpConnection.AuthenticationType)row.Authentication, false);

            // 1回＋再試行回数まで取得する
            for (int i = 0; i < 1 + checkDeviceInfo._retryCount; i++)
            {
                // At most 1 + _retryCount requests are sent. With _retryCount 2 that is three
                // tries, and each failed try is followed by a _retryWaitTime sleep, including the
                // last one.
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(conn, (EquipmentHardwareType)row.EquipmentType, 0);
                if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                {
                    // The type comes from the Type entry of the catalog definition for the
                    // returned catalog name and version, parsed case-insensitively. If it does not
                    // parse, the data model's own EquipmentType is kept. The data model's
                    // DeviceStatus is not changed on success.
                    string type = EquipmentManager.Instance.GetEquipmentType(getInfoData.Item.CatalogName, getInfoData.Item.Version).GetInfo("Type");
                    EquipmentHardwareType hardwareType;
                    equipType = System.Enum.TryParse(type, true, out hardwareType) ? (EquipmentSettingType)hardwareType : row.EquipmentType;
                    return DeviceStatus.NORMAL;
                }
                // Authentication failures return at once, with no further tries and no sleep.
                if (getInfoData.Result == CatalogInfoCallCgiResult.Unauthorized || getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                {
                    row.DeviceStatus = DeviceStatus.Unauthorized;
                    return DeviceStatus.Unauthorized;
                }
                Thread.Sleep(checkDeviceInfo._retryWaitTime);
            }
            row.DeviceStatus = DeviceStatus.NotRespond;
            return DeviceStatus.NotRespond;
        }
    }
}
