/*
 * Sends CGI requests over HttpConnection to networked devices through the CgiSender singleton. The
 * requests register an administrator user, restart a recorder, set recorder HTTPS and HTTPS-client
 * flags, read cipher information and fetch still images. The three credential fields are filled
 * only by the three-argument constructor and are read only by SendCgiUserAuthSetting. That method
 * Base64-encodes and URL-encodes them for each device and writes each device's outcome into its
 * DeviceStatus. Recorder methods take a session uid from the caller, and SendCgiRestartRecorder
 * hands it to ReleaseRecorderUId in a finally block. Image methods turn a WebException into a null
 * Bitmap, while the recorder setting methods rethrow it.
 */
using System;
using System.Net;
using System.Drawing;
using System.Linq;
using System.Collections.ObjectModel;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Text;
using System.Web;
using System.Globalization;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器設定編集：Server、Client Setup、Deviceメソッド一覧Logicクラスです。
    /// ウィザード（フレーム）
    /// 作成日： 2014/7/8
    /// </summary>
    public class SendCgiForEquipmentSetting
    {
        /// <summary>
        /// SendCgiUserAuthSetting searches an HTTP 200 reply body for this text, ignoring case; if
        /// it is found, the registration counts as failed even though the request succeeded.
        /// </summary>
        private const string HttpRegAdminErrorResponse = "Invalid Value";       // HTTP管理者ユーザー登録エラーHttp応答
        /// <summary>
        /// Passed as the timeout argument of each CallDlCgi image download in this class.
        /// </summary>
        private const int Timeout = 30000;
        #region private
        /// <summary>
        /// Used only by SendCgiUserAuthSetting; after the parameterless constructor these stay
        /// null, and Encoding.GetBytes then throws ArgumentNullException for any device that needs
        /// registration.
        /// </summary>
        private string _userName;
        private string _password;
        private string _repassword;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the credential fields null, which is enough for every method except
        /// SendCgiUserAuthSetting on devices with NoUserRegist set.
        /// </summary>
        public SendCgiForEquipmentSetting()
        {
        }
        /// <summary>
        /// ユーザー認証設定のコンストラクタです。
        /// </summary>
        /// <param name="userName">user name</param>
        /// <param name="password">password</param>
        /// <param name="repassword">re password</param>
        public SendCgiForEquipmentSetting(string userName, string password, string repassword)
        {
            _userName = userName;
            _password = password;
            _repassword = repassword;
        }
        #endregion

        #region Method

        /// <summary>
        /// ユーザー認証設定
        /// </summary>
        public ObservableCollection<EquipmentSettingDataModel> SendCgiUserAuthSetting(ObservableCollection<EquipmentSettingDataModel> equipmentList)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, string.Format("Start. list count:{0}", equipmentList.Count));
            ObservableCollection<EquipmentSettingDataModel> resultList = new ObservableCollection<EquipmentSettingDataModel>();

            //メイン機器とHttp(Http or VariousHttp)のNoUserRegist：falseを除いた全てのIPアドレスにユーザー認証情報を送信する
            //Http(Http or VariousHttp)のNoUserRegistがfalseの場合、Httpスレッドは通信を行う。
            List<EquipmentSettingDataModel> sendCgiEquipmentList = equipmentList.Where(data => data.IsMaster == false).ToList();
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, string.Format("Start the administrator user registration. Tartget device count:{0}", sendCgiEquipmentList.Count));
            // Every non-master device is added to resultList with a DeviceStatus set, so the
            // result holds the same objects as equipmentList, changed in place and in the same
            // order, with the masters left out.
            foreach (EquipmentSettingDataModel equipment in sendCgiEquipmentList)
            {
                // When NoUserRegist is true a registration CGI is sent; when it is false the
                // device is marked LoginFinished without any network call.
                if (equipment.NoUserRegist)
                {
                    HttpConnection conn = new HttpConnection(equipment.IpAddress, equipment.HttpPort, equipment.SslFlag, (HttpConnection.AuthenticationType)equipment.Authentication, false);
                    Encoding enc = Encoding.GetEncoding("UTF-8");
                    // Each credential is UTF-8 encoded, then Base64-encoded, then URL-encoded
                    // below, because Base64 output can contain '+', '/' and '='. For example
                    // "admin" becomes "YWRtaW4=" and then "YWRtaW4%3d".
                    string encUserName = Convert.ToBase64String(enc.GetBytes(_userName));
                    string encPassword = Convert.ToBase64String(enc.GetBytes(_password));
                    string encRePassword = Convert.ToBase64String(enc.GetBytes(_repassword));
                    UserAuthenticationData result;
                    try
                    {
                        // Recorders use a separate CGI definition; both branches pass the same
                        // three encoded values, a literal "0" and a value from
                        // CgiSender.GetRandomValue.
                        if (equipment.EquipmentType == Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.EquipmentSettingType.Recorder)
                        {
                            result = (UserAuthenticationData)CgiSender.Instance.CallCgi(conn, "Recorder_UserAuthentication_Cgi", HttpUtility.UrlEncode(encUserName), HttpUtility.UrlEncode(encPassword), HttpUtility.UrlEncode(encRePassword), "0", CgiSender.GetRandomValue);
                        }
                        else
                        {
                            result = (UserAuthenticationData)CgiSender.Instance.CallCgi(conn, "UserAuthentication_Cgi", HttpUtility.UrlEncode(encUserName), HttpUtility.UrlEncode(encPassword), HttpUtility.UrlEncode(encRePassword), "0", CgiSender.GetRandomValue);
                        }
                    }
                    catch (WebException ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, conn.HostName + ", Error = " + ex);
                        // A WebException becomes RequestTimeout with an empty body, so the device
                        // falls into the non-OK branch and is marked Error while the loop goes on
                        // to the remaining devices; any other exception type leaves the method and
                        // stops the loop.
                        result = new UserAuthenticationData(HttpStatusCode.RequestTimeout, string.Empty);
                    }
                    // Only HTTP 200 can lead to LoginFinished; any other status, including the
                    // RequestTimeout set above, marks the device Error.
                    if (result.HttpResult == HttpStatusCode.OK)
                    {
                        //HTTP管理者ユーザー登録に失敗すること：xを判定するように修正
                        if (result.HttpReplyText.IndexOf(HttpRegAdminErrorResponse, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            equipment.DeviceStatus = DeviceStatus.Error;
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, string.Format("[ERROR] The administrator user registration was error terminated. Result:{0} IPAddress:{1}", HttpRegAdminErrorResponse, conn.HostName));
                        }
                        else
                        {
                            equipment.DeviceStatus = DeviceStatus.LoginFinished;
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, string.Format("[OK] The administrator user registration was normal terminated. IPAddress:{0}", conn.HostName));
                        }
                    }
                    else
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, string.Format("[ERROR] The administrator user registration was error terminated. Invalid HTTP request. Http Result:{0} IPAddress:{1}", result.HttpResult, conn.HostName));
                        equipment.DeviceStatus = DeviceStatus.Error;
                    }
                }
                else
                {
                    equipment.DeviceStatus = DeviceStatus.LoginFinished;
                }
                resultList.Add(equipment);
            }
            return resultList;
        }

        //レコーダー再起動
        public void SendCgiRestartRecorder(string ipAddress, int httpPort, string proxyHostName, int proxyPort, bool useProxy, string userName, SecureString recorderPass, string uid, int recModelID, bool sslFlag, HttpConnection.AuthenticationType authentication, string version)
        {
            HttpConnection conn=null;

            // Only the listed model IDs get a connection that carries userName and recorderPass;
            // every other model connects with null credentials.
            if (recModelID == 20015 || recModelID == 20016 || recModelID == 20017 || recModelID == 20018 || recModelID == 20022
                    || recModelID == 20019 || recModelID == 20020 || recModelID == 20021)//RG,RM,RXNU
            {                
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, userName, recorderPass, sslFlag, authentication, false);
            }
            else
            {
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, null, null, sslFlag, authentication, false);              
            }
            RecorderBinFileComponent recBinFileComp = new RecorderBinFileComponent();
            try
            {
                // A null or empty version is fetched from the recorder through GetInfoCgiSender
                // before the model checks, so the fetch happens for any model, including those
                // that never read the version.
                if (string.IsNullOrEmpty(version))
                {
                    version = GetInfoCgiSender.Instance.SendGetInfoCgi(conn, global::Lorvolin.Bus.Asx.Logic.Equipments.EquipmentHardwareType.Recorder, 0).Item.Version;
                }
                // The button type defaults to "4" and model 20000 uses "1". The two listed model
                // groups switch to "5" at or above a version threshold. For example, a model in
                // the second group with version "2.10" parses to 2.1 and gets "5", while "2.05"
                // keeps "4".
                string valParamButtomType = "4";
                if (recModelID == 20000)
                {
                    valParamButtomType = "1";
                }
                else if (recModelID == 20014 || recModelID == 20012 || recModelID == 20013 || recModelID == 20011)//NS1      
                {
                    // The version is read with the invariant culture, so "5.80" is 5.8 in every
                    // locale; a non-numeric version throws FormatException.
                    if (double.Parse(version, CultureInfo.InvariantCulture) >= 5.8)
                    {
                        valParamButtomType = "5";
                    }
                }
                else if (recModelID == 20015 || recModelID == 20016 || recModelID == 20017 || recModelID == 20018 || recModelID == 20022
                         || recModelID == 20019 || recModelID == 20020 || recModelID == 20021)//RG/RM/RX
                {
                    if (double.Parse(version, CultureInfo.InvariantCulture) >= 2.1)
                    {
                        valParamButtomType = "5";
                    }
                }

                CgiSender.Instance.CallCgi(conn, "Recorder_SaveLoad_Cgi",
                    uid,
                    valParamButtomType,
                    CgiSender.GetRandomValue);

            }
            catch (WebException)
            {
                throw;
            }
            finally
            {
                // Runs after success and after any exception, so the uid session is logged out
                // either way. ReleaseRecorderUId logs and swallows its own WebException, so a
                // logout failure of that kind does not replace the original exception.
                if (!string.IsNullOrEmpty(uid))
                {
                    this.ReleaseRecorderUId(conn, uid);
                }
            }
        }

        /// <summary>
        /// ビデオフォーマット設定
        /// </summary>
        public void SendCgiHttpsClntRecorder(string ipAddress, int httpPort, string proxyHostName, int proxyPort, bool useProxy, string uid, SortedList<int, CameraModel> cameraModelList, bool sslFlag, HttpConnection.AuthenticationType authentication)
        {
            // Connects without credentials, whatever the recorder model is.
            HttpConnection conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, null, null, sslFlag, authentication, false);
            RecorderBinFileComponent recBinFileComp = new RecorderBinFileComponent();
            try
            {
                string setHttpClnt = string.Empty;

                // Appends, for keys 1 to 128 in order, the ToString() of that CameraModel's Ssl,
                // or "0" when the key is missing. For example, Ssl values of 1 at keys 1 and 3
                // give a string starting "101". Keys outside 1..128 are ignored.
                for (int camNo = 0; camNo < 128; camNo++)
                {
                    if (cameraModelList.ContainsKey(camNo + 1))
                    {
                        setHttpClnt = setHttpClnt + cameraModelList[camNo + 1].Ssl.ToString();//127は10usStntting
                    }
                    else
                    {
                        setHttpClnt = setHttpClnt + (0.ToString());
                    }
                }
                CgiSender.Instance.CallCgi(conn, "Recorder_SetHttpsclnt_Cgi",
                    uid,
                    setHttpClnt);
            }
            catch (WebException)
            {
                throw;
            }
        }

        public void SendCgiSetHttpsRecorder(string ipAddress, int httpPort, string proxyHostName, int proxyPort, bool useProxy, string userName, SecureString recorderPass, string uid, int recModelID, bool sslFlag, string setSsl, HttpConnection.AuthenticationType authentication)
        {
            HttpConnection conn = null;
            // The same model-ID rule as SendCgiRestartRecorder decides whether credentials are
            // sent; setSsl is passed to the recorder unchanged.
            if (recModelID == 20015 || recModelID == 20016 || recModelID == 20017 || recModelID == 20018 || recModelID == 20022
                    || recModelID == 20019 || recModelID == 20020 || recModelID == 20021)//RG,RM,RXNU
            {
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, userName, recorderPass, sslFlag, authentication, false);
            }
            else
            {
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, null, null, sslFlag, authentication, false);
            }
            RecorderBinFileComponent recBinFileComp = new RecorderBinFileComponent();
            try
            {
                CgiSender.Instance.CallCgi(conn, "Recorder_SetHttps_Cgi",
                    uid,
                    setSsl);
            }
            catch (WebException)
            {
                throw;
            }
        }


        /// <summary>
        /// Cipher暗号化設定
        /// </summary>
        public CipherInfoData SendCgiSetCipherRecorder(string ipAddress, int httpPort, string proxyHostName, int proxyPort, bool useProxy, string userName, SecureString recorderPass, string uid, bool isNuSeries, bool sslFlag, HttpConnection.AuthenticationType authentication)
        {
            APLog.PrintEx("Setting", APLog.LogLevel.INFO, ipAddress + ":" + httpPort.ToString());
            HttpConnection conn = null;
            // Only isNuSeries decides whether userName and recorderPass go on the connection.
            if (isNuSeries)
            {
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, userName, recorderPass, sslFlag, authentication, false);
            }
            else
            {
                conn = new HttpConnection(ipAddress, httpPort, proxyHostName, proxyPort, useProxy, null, null, sslFlag, authentication, false);
            }
            RecorderBinFileComponent recBinFileComp = new RecorderBinFileComponent();
            CipherInfoData cipherRsltData = null;
            try
            {
                // A WebException propagates to the caller, so this method returns null only if
                // CallCgi itself returns null.
                cipherRsltData = (CipherInfoData)CgiSender.Instance.CallCgi(conn, "Cipher_Cgi",
                    uid);
            }
            catch (WebException)
            {
                throw;
            }
            return cipherRsltData;
        }

        /// <summary>
        /// レコーダー解放処理
        /// </summary>
        /// <param name="conn">接続するHttpConnectionクラス</param>
        /// <param name="recorderUId">ユーザーID</param>
        public void ReleaseRecorderUId(HttpConnection conn, string recorderUId)
        {
            // Works as a best-effort logout: a WebException is logged at ERROR level and not
            // rethrown, so callers running it in a finally block carry on.
            try
            {
                CgiSender.Instance.CallCgi(conn, "GetBinFile_Logout_Cgi",
                    recorderUId,
                    CgiSender.GetRandomValue);
            }
            catch (WebException e)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, conn.HostName + ", Error = " + e);
            }
        }



        /// <summary>
        /// 新機能に向けたCGI調査
        /// NX400のカメラから画像を取得する(AIプライバシーガード・シャドー機能の背景の2次元マスクを表示するため)
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImageFromNX400Recorder(HttpConnection connection, Boolean aiPrivacyGuard)
        {
            APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromNX400Recorder()");

            // A null connection throws before any request is made; a WebException during the
            // download returns null, so callers must handle a null Bitmap.
            if (connection == null)
            { throw new ArgumentNullException("connection"); }
            try
            {
                // The AI camera CGI is called with no extra parameters; the other request passes
                // "640".
                if (aiPrivacyGuard)
                {
                    return (Bitmap)CgiSender.Instance.CallDlCgi(connection, "NX400AICameraGetImage_Cgi", 1, Timeout, null, null);
                }
                return (Bitmap)CgiSender.Instance.CallDlCgi(connection, "NX400GetImage_Cgi", 1, Timeout, null, new string[] { "640" });
            }
            catch (WebException e)
            {
                APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromNX400Recorder() ★WebException ex=" + e.Message);

                return null;
            }
        }

        /// <summary>
        /// 新機能に向けたCGI調査
        /// ネットワークカメラから画像を取得する
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImageFromEncoder(HttpConnection connection, int ch)
        {
            APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromEncoder()");

            if (connection == null)
            { throw new ArgumentNullException("connection"); }
            try
            {
                // ch is sent as text after "640" and is not range-checked here; as with the other
                // image methods, a WebException yields null.
                return (Bitmap)CgiSender.Instance.CallDlCgi(connection, "Nt304GetImage_Cgi", 1, Timeout, null, new string[] { "640", ch.ToString() });
            }
            catch (WebException e)
            {
                APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromEncoder() ★WebException ex=" + e.Message);

                return null;
            }
        }

        /// <summary>
        /// 新機能に向けたCGI調査
        /// カメラから画像を取得する
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImageFromCamera(HttpConnection connection)
        {
            APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromCamera()");

            if (connection == null)
            { throw new ArgumentNullException("connection"); }
            try
            {
                // Same download path as the other image methods, with "640" as the only extra
                // parameter.
                return (Bitmap)CgiSender.Instance.CallDlCgi(connection, "CommonGetImage_Cgi", 1, Timeout, null, new string[] { "640" });
            }
            catch (WebException e)
            {
                APLog.Print("Setting", APLog.LogLevel.INFO, "SendCgiForEquipmentSetting.GetImageFromCamera() ★WebException ex=" + e.Message);

                return null;
            }
        }

        #endregion
    }

}
