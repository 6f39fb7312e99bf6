/*
 * Authenticates a user against the configured directory server and maps the account to the ASM
 * user record with the same ID. GetLDAPUser reads the connection settings, then probes the server
 * port with CanConnect to separate a network failure from rejected credentials. It binds and
 * searches by sAMAccountName using a filter escaped by EscapeFilter, then scans the ASM user list
 * for the same ID, ignoring case. Every failure returns null, and errorCode reports only whether
 * the failure was in settings, in the connection, or later.
 */
using System;
using System.Collections.ObjectModel;
using System.DirectoryServices;
using System.Net.Sockets;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// ディレクトリサーバー(LDAP)によるログオン
    /// ディレクトリで認証できた利用者のうち、ASM に同じユーザーIDで登録されている利用者を返す
    /// </summary>
    public static class ADAccess
    {
        /// <summary>
        /// ディレクトリアクセスの結果
        /// </summary>
        public enum LDAP_ERROR
        {
            /// <summary>サーバーは応答した（認証の可否はユーザーの有無で判る）</summary>
            NONE = 0,
            /// <summary>ディレクトリ接続設定が無効</summary>
            SETTING = 1,
            /// <summary>サーバーに接続できない</summary>
            CONNECT = 2,
        }

        /// <summary>接続確認のタイムアウト(ms)</summary>
        private const int ConnectTimeout = 3000;

        /// <summary>
        /// ディレクトリで認証し、対応する ASM のユーザーを取得する
        /// </summary>
        /// <param name="userId">ユーザーID（runtimeAdCon のときは検索に使う接続ユーザー）</param>
        /// <param name="password">パスワード（runtimeAdCon のときは接続ユーザーのパスワード）</param>
        /// <param name="runtimeAdCon">true: 実行中の OS ユーザーを検索する（シングルサインオン）</param>
        /// <param name="errorCode">LDAP_ERROR の値</param>
        /// <returns>ASM のユーザー。認証できないか未登録なら null</returns>
        public static UserDataModel GetLDAPUser(string userId, string password, bool runtimeAdCon, out int errorCode)
        {
            // Starts as SETTING so that the early return below keeps it unless the disabled-flag
            // case overwrites it.
            errorCode = (int)LDAP_ERROR.SETTING;
            ADConnectModel adInfo = new ADConnectModel();
            if (ASDBRemoteObjectWrapper.GetADConnectInfo(ref adInfo) != 0 || !adInfo.DirectroryServiceFlag || string.IsNullOrEmpty(adInfo.IPAddress))
            {
                // ディレクトリを使わない設定なら、ログイン画面の認証失敗（パスワード誤り）のまま
                if (!adInfo.DirectroryServiceFlag)
                {
                    // Only a disabled flag clears the code. A failed settings read or an empty
                    // address with the flag on returns null with SETTING.
                    errorCode = (int)LDAP_ERROR.NONE;
                }
                APLog.Print("ADAccess", APLog.LogLevel.Info, "GetLDAPUser() directory service is not set");
                return null;
            }

            // サーバーの応答を先に確かめ、通信エラーと認証エラーを分ける
            if (!CanConnect(adInfo.IPAddress, adInfo.Port))
            {
                errorCode = (int)LDAP_ERROR.CONNECT;
                APLog.Print("ADAccess", APLog.LogLevel.Error, "GetLDAPUser() cannot connect " + adInfo.IPAddress + ":" + adInfo.Port);
                return null;
            }
            // From here on, every null return keeps NONE, so a rejected bind, an unknown account
            // and an unregistered user all look alike to the caller.
            errorCode = (int)LDAP_ERROR.NONE;

            // With runtimeAdCon the searched account is the OS user, but the bind below still uses
            // userId and password, so these must be the connecting account's credentials.
            string accountName = runtimeAdCon ? Environment.UserName : userId;
            // An empty account name or password returns null before any bind is attempted.
            if (string.IsNullOrEmpty(accountName) || string.IsNullOrEmpty(password))
            {
                return null;
            }

            string path = "LDAP://" + adInfo.IPAddress + ":" + adInfo.Port + (string.IsNullOrEmpty(adInfo.BaseDN) ? "" : "/" + adInfo.BaseDN);
            try
            {
                // The bind is not made until FindOne runs, so rejected credentials surface as the
                // exception caught below rather than here.
                using (DirectoryEntry entry = new DirectoryEntry(path, userId, password, AuthenticationTypes.None))
                using (DirectorySearcher searcher = new DirectorySearcher(entry))
                {
                    // スキーマ 0: ActiveDirectory（アカウント名は sAMAccountName）
                    searcher.Filter = "(sAMAccountName=" + EscapeFilter(accountName) + ")";
                    // Only the account name is loaded, because the search result is used just to
                    // prove that the account exists.
                    searcher.PropertiesToLoad.Add("sAMAccountName");
                    if (searcher.FindOne() == null)
                    {
                        APLog.Print("ADAccess", APLog.LogLevel.Info, "GetLDAPUser() not found in directory: " + accountName);
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // 認証の拒否（資格情報の誤り）
                APLog.Print("ADAccess", APLog.LogLevel.Info, "GetLDAPUser() bind refused: " + ex.Message);
                return null;
            }

            Collection<UserDataModel> users = new Collection<UserDataModel>();
            // The ASM user list is read up to the MaxUser constant. A negative result returns null
            // with code NONE, the same as a rejected login.
            if (ASDBRemoteObjectWrapper.GetUserList(ref users, ConstantManager.Instance.GetAsInt("MaxUser")) < 0)
            {
                return null;
            }
            foreach (UserDataModel user in users)
            {
                // The first case-insensitive match wins, so IDs that differ only in case resolve
                // to whichever comes first in the list.
                if (string.Equals(user.UserId, accountName, StringComparison.OrdinalIgnoreCase))
                {
                    return user;
                }
            }
            APLog.Print("ADAccess", APLog.LogLevel.Info, "GetLDAPUser() not registered in ASM: " + accountName);
            return null;
        }

        /// <summary>
        /// サーバーのポートに接続できるか
        /// </summary>
        private static bool CanConnect(string address, int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // BeginConnect with a bounded wait gives the probe a 3000 ms limit. On timeout
                    // the client is disposed, abandoning the pending attempt.
                    IAsyncResult result = client.BeginConnect(address, port, null, null);
                    if (!result.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    {
                        return false;
                    }
                    // EndConnect rethrows a refused or failed connection, which the catch turns
                    // into false.
                    client.EndConnect(result);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// LDAP 検索フィルタの特殊文字を退避する (RFC 4515)
        /// </summary>
        private static string EscapeFilter(string value)
        {
            // Backslash must be replaced first; otherwise the backslashes added for the other
            // characters would be escaped again. For example, a(b becomes a\28b, not a\5c28b.
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }
}
