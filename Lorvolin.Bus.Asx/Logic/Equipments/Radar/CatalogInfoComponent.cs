/*
 * Answers the catalog queries for radar equipment locally: each method throws
 * ArgumentNullException for a null connection, and none of them uses the connection beyond that
 * check. GetHdrInfo is the only one with real content, producing one HDR item per sensor channel
 * derived from the display catalog name. The terminal, MIC and fail-over queries return Success
 * with a null payload, and the node query returns a bare Success. Callers therefore have to accept
 * a Success result whose data is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>Catalog情報取得処理を行うクラス</summary>
    public class CatalogInfoComponent : ICatalogInfo, ICommand
    {
        /// <summary>HDR情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <param name="dispCatalogName">RDR名（表示用）</param>
        /// <param name="baseCatalogName">カタログ名（ベース名）</param>
        /// <param name="catalogName">カタログ名</param>
        /// <param name="getSecureInfoData">暗号化情報取得データ</param>
        /// <param name="camName">カメラ名</param>
        /// <param name="isSec">eLogProアクセスフラグ</param>
        /// <param name="mac">バンド幅制限用MACアドレス</param>
        /// <returns>結果、HDR情報</returns>
        public HdrInfoData GetHdrInfo(HttpConnection connection, string dispCatalogName, string baseCatalogName, string catalogName, GetSecureInfoData getSecureInfoData, string camName, bool isSec, string mac)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetHdrInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            Collection<HdrInfoItem> collection = new Collection<HdrInfoItem>();
            // A null display name skips item creation, giving a Success result with an empty
            // collection and leaving MultiSensorCount at its previous value.
            if (dispCatalogName != null)
            {
                // The channel count is clamped to 2..4, so GetChCount returning 1 yields two
                // items, 3 yields three and 6 yields four.
                MultiSensorCount = RadarCommon.GetChCount(dispCatalogName);
                if (MultiSensorCount < 2)
                {
                    MultiSensorCount = 2;
                }
                if (MultiSensorCount > 4)
                {
                    MultiSensorCount = 4;
                }
                for (int i = 1; i <= MultiSensorCount; i++)
                {
                    // Items are numbered from 1 up to the clamped count, each carrying the same
                    // catalog and camera names.
                    collection.Add(new HdrInfoItem((short)i, dispCatalogName, baseCatalogName, catalogName, camName));
                }
            }
            // The third argument is always false here, and the result is Success whether or not
            // any items were built.
            return new HdrInfoData(CatalogInfoCallCgiResult.Success, collection, false);
        }

        /// <summary>NVR-Summer情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <returns>結果、NVR-SDK_CONNECT_SETTING_DESC情報</returns>
        public SummerInfoData GetSummerInfo(HttpConnection connection)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetSummerInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            SummerInfoItem info;
            // Only the SummerInfoItem construction is inside the try; a WebException from it turns
            // into ConnectFail with null info, while other exceptions propagate.
            try
            {
                info = new SummerInfoItem();
                return new SummerInfoData(CatalogInfoCallCgiResult.Success, info);
            }
            catch (WebException ex)
            {
                APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetSummerInfo() ★WebException ex=" + ex.Message);
                SummerInfoData result = new SummerInfoData(CatalogInfoCallCgiResult.ConnectFail, null);
                return result;
            }
        }

        /// <summary>端末情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <returns>結果、端末情報</returns>
        public TerminalInfoData GetTerminalInfo(HttpConnection connection)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetTerminalInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Success with a null payload, so callers must not assume terminal data is present.
            return new TerminalInfoData(CatalogInfoCallCgiResult.Success, null);
        }

        /// <summary>ノード情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <returns>結果、ノード情報</returns>
        public ServerNodeInfoData GetNodeInfo(HttpConnection connection)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetNodeInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Only a Success result is returned, with no node data passed.
            return new ServerNodeInfoData(CatalogInfoCallCgiResult.Success);
        }

        /// <summary>NETWORK MIC情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <param name="getSecureInfoData">暗号化情報取得データ</param>
        /// <param name="isSec">eLogProアクセスフラグ</param>
        /// <param name="mac">バンド幅制限用MACアドレス</param>
        /// <returns>結果、NETWORK MIC情報</returns>
        public NetworkMicInfoData GetNetworkMicInfo(HttpConnection connection, GetSecureInfoData getSecureInfoData, bool isSec, string mac)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetNetworkMicInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Success with a null payload, regardless of the security data, flag or MAC passed in.
            return new NetworkMicInfoData(CatalogInfoCallCgiResult.Success, null);
        }

        /// <summary>FAIL OVER情報を取得します</summary>
        /// <param name="connection">HttpConnection</param>
        /// <returns>結果、FAIL OVER情報</returns>
        public FailOverInfoData GetFailOverInfo(HttpConnection connection)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CatalogInfoComponent.GetFailOverInfo()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Success with a null payload.
            return new FailOverInfoData(CatalogInfoCallCgiResult.Success, null);
        }

        /// <summary>取得マルチセンサー数数</summary>
        private int MultiSensorCount = 4;
    }
}
