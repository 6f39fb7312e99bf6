/*
 * Declares queries that each read one kind of equipment information over a caller-supplied
 * HttpConnection and return a typed data object: HDR, network microphone, server node, summer,
 * terminal and failover info.
 */
using System;
using System.Drawing;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器情報取得 の機能を提供するインターフェース
    /// </summary>
    public interface ICatalogInfo
    {
        /// <summary>
        /// Needs the most context of these queries: three catalog names, the camera name, secure
        /// info, an isSec flag and a MAC alongside the connection.
        /// </summary>
        HdrInfoData GetHdrInfo(HttpConnection connection, string dispCatalogName, string baseCatalogName, string catalogName, GetSecureInfoData getSecureInfoData, string camName, bool isSec, string mac);

        NetworkMicInfoData GetNetworkMicInfo(HttpConnection connection, GetSecureInfoData getSecureInfoData, bool isSec, string mac);

        ServerNodeInfoData GetNodeInfo(HttpConnection connection);

        SummerInfoData GetSummerInfo(HttpConnection connection);

        TerminalInfoData GetTerminalInfo(HttpConnection connection);

        FailOverInfoData GetFailOverInfo(HttpConnection connection);
    }
}
