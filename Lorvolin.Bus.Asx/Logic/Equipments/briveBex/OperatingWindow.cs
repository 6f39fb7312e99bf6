/*
 * Opens a camera's operating screen in a web browser and manages this host's entry in the
 * enterprise-mode site list, as a command bound to one briveBexComponent. Prepare, Delete and
 * startOperatingWindow each first check for a child camera (nonzero ID with DisplayImage value 2)
 * and, if so, forward the call to the OperatingWindow command that EquipmentManager returns for
 * that ID. Otherwise startOperatingWindow builds the device URL and either launches a chosen
 * browser found through its registry App Paths entry or falls back to the user's default browser,
 * which GetDefaultBrowser reads from the http UserChoice ProgId. Failures come back as negative
 * integer codes rather than as exceptions.
 */
using System;
using System.Diagnostics;
using System.Linq;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    class OperatingWindow : IOperatingWindow, Lorvolin.Bus.Asx.FW.Common.ICommand
    {
        /// <summary>
        /// The four browser constants are matched as substrings of the http UserChoice ProgId in
        /// GetDefaultBrowser, and OLDEDGE is also compared for exact equality in
        /// startOperatingWindow.
        /// </summary>
        private const string CHROME = "Chrome";
        /// <summary>
        /// Webブラウザの名称 OLDEdge
        /// </summary>
        private const string OLDEDGE = "AppXq0fevzme2pys62n3e0fbqa7peapykr8v";
        /// <summary>
        /// Webブラウザの名称 NEWEdge
        /// </summary>
        private const string NEWEDGE = "Edge";
       /// <summary>
        /// Webブラウザの名称 Firefox
        /// </summary>
        private const string FIREFOX = "FirefoxURL";

        //-----------------------------
        // コマンド（CommandDefine）
        //-----------------------------
        /// <summary>
        /// 操作画面（コマンド名）
        /// </summary>
        const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";

        //-----------------------------
        // 機器制御IF
        //-----------------------------
        /// <summary>
        /// 機器制御IF
        /// </summary>
        private briveBexComponent _equipment;

        //---------------------------------------------------
        // Constructor(コンストラクタ)
        //---------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="equipment"></param>
        public OperatingWindow(IEquipment equipment)
        {
            // The cast throws InvalidCastException when the equipment is not a briveBexComponent,
            // so this command only works for that equipment type.
            _equipment = (briveBexComponent)equipment;
        }

        //-----------------------------
        // コマンド実行メソッド（ICommandMethod）
        //-----------------------------
        /// <summary>
        /// 事前処理
        /// </summary>
        /// <param name="cameraID">識別ID</param>
        /// <returns>処理結果IF</returns>
        public int Prepare(int cameraID)
        {
            //初期化
            int ret = 2;

            // Any exception from the child check, the query or the forwarded call is logged and
            // returned as -99.
            try
            {
                //子カメラの場合
                if ((cameraID != 0) && (_equipment.DisplayImage[cameraID] == 2))
                {
                    //子カメラの操作画面は、親カメラのコマンドを呼び出す。
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(cameraID, COMMAND_TYPE_OPERATINGWINDOW, null);
                    // If the query does not report OK, ret keeps its initial value 2.
                    if (commandInfo.CommandStatus == CommandStatus.OK)
                    {
                        // The forwarded call keeps the child's cameraID, unlike
                        // startOperatingWindow, which passes 0 to the forwarded command.
                        ret = ((IOperatingWindow)commandInfo.Command).Prepare(cameraID);
                    }
                }
                else
                {
                    // Only the non-forwarded branch sets MultiBrowser, and it always returns 3.
                    _equipment.MultiBrowser = true;
                    ret = 3;
                }
            }
            catch (Exception e)
            {
                APLog.PrintEx("briveBex", APLog.LogLevel.ERROR, "ex=" + e.ToString());
                ret = -99;
            }

            return ret;
        }

        /// <summary>
        /// 事後処理
        /// </summary>
        /// <param name="cameraID">識別ID</param>
        public void Delete(int cameraID)
        {
            //子カメラの場合
            if ((cameraID != 0) && (_equipment.DisplayImage[cameraID] == 2))
            {
                //子カメラの操作画面は、親カメラのコマンドを呼び出す。
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(cameraID, COMMAND_TYPE_OPERATINGWINDOW, null);
                // Delete has no exception handling, so errors from the query or the site-list
                // calls reach the caller.
                if (commandInfo.CommandStatus == CommandStatus.OK)
                {
                    ((IOperatingWindow)commandInfo.Command).Delete(cameraID);
                }
            }
            else
            {
                //企業モード対象機器一覧の情報を取得
                ASDBRemoteObjectWrapper.LoadEnterpriseModeSiteList();

                // The removal sits between the load and the save, so the saved list is the loaded
                // one without this host's entry.
                ASDBRemoteObjectWrapper.DelEnterpriseModeSiteList(_equipment.HostName);

                //企業モード対象機器一覧の情報を設定ファイルへ保存
                ASDBRemoteObjectWrapper.WriteEnterpriseModeSiteList();
            }
        }

        //-----------------------------
        // コマンド実行メソッド（IOperatingWindow）
        //-----------------------------
        /// <summary>
        /// 操作画面起動
        /// </summary>
        /// <param name="cameraID">識別ID</param>
        /// <param name="selectBrowser">起動ブラウザ</param>
        /// <returns>処理結果IF</returns>
        public int startOperatingWindow(int cameraID, int selectBrowser)
        {
            // result stays 0 when a browser process is started or when no branch assigns a code.
            int result = 0;
            string ipAdrs = "";

            //-----------------------------
            // 操作画面起動
            //-----------------------------
            //子カメラの場合
            if ((cameraID != 0) && (_equipment.DisplayImage[cameraID] == 2))
            {
                //子カメラの操作画面は、親カメラのコマンドを呼び出す。
                CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(cameraID, COMMAND_TYPE_OPERATINGWINDOW, null);
                if (commandInfo.CommandStatus == CommandStatus.OK)
                {
                    // Forwards with cameraID 0 rather than the child's ID; a non-OK query returns
                    // 0 without launching anything.
                    result = ((IOperatingWindow)commandInfo.Command).startOperatingWindow(0, selectBrowser);
                }
                return result;
            }

            ipAdrs = _equipment.SSLString + "://" + _equipment.HostName;
            if (_equipment.HttpPort != 80)
            {
                ipAdrs += (":" + _equipment.HttpPort);
            }
            try
            {
                // Any value outside 1 to 3 (0, negatives, 4 and up, 11 included) uses the default
                // browser instead of a chosen one.
                if ((selectBrowser == 0) || (selectBrowser < 0) || (selectBrowser > 3))
                {
                    int defBrowser;

                    // If reading the registry fails, def is null and defBrowser is 0.
                    string def = GetDefaultBrowser(out defBrowser);

                    // When no exe path is found, the code comes from the default browser's
                    // identifier; identifier 0 (an unrecognised or unreadable ProgId) has no App
                    // Paths lookup, so it always reaches the final else and opens the URL through
                    // the shell.
                    if (GetBrowserExePath(defBrowser) is null)
                    {
                        if (defBrowser == 1)
                        {
                            result = -8;
                        }
                        else if (defBrowser == 2)
                        {
                            result = -2;
                        }
                        else if (defBrowser == 3)
                        {
                            result = -3;
                        }
                        else if(defBrowser == 11)
                        {
                            // Default identifier 11 maps to -1 here and default identifier 1 maps
                            // to -8, while a chosen browser 1 maps to -1 below.
                            result = -1;
                        }
                        else
                        {
                            Process.Start(ipAdrs);
                        }
                    }
                    else if (def == OLDEDGE)
                    {
                        // Reached only when an exe path was found and the ProgId equals OLDEDGE
                        // exactly; a ProgId that only contains it does not match here.
                        result = -9;
                    }
                    else
                    {
                        // Passing only the URL lets the shell open it with the registered default
                        // handler.
                        Process.Start(ipAdrs);
                    }
                }
                else
                {
                    // Chosen browser 1 looks up msedge.exe, 2 chrome.exe and 3 firefox.exe.
                    string exe_path = GetBrowserExePath(selectBrowser);

		            // The URL is passed to the browser executable as its command-line argument.
		            if (exe_path != null)
		            {
		                // ブラウザが存在する場合
		                Process.Start(exe_path, ipAdrs);
		            }
		            else
		            {
                        // Only 1, 2 or 3 reach this branch, so one of these codes is always set.
                        if (selectBrowser == 1)
                        {
                            result = -1;
                        }
                        else if (selectBrowser == 2)
                        {
                            result = -2;
                        }
                        else if (selectBrowser == 3)
                        {
                            result = -3;
                        }
                    } 

                }

            } catch (System.ComponentModel.Win32Exception we)
            {
                // Win32Exception is thrown by Process.Start when the executable or URL cannot be
                // launched; every handler logs the exception with the requested selectBrowser and
                // maps the exception type to its own code from -4 to -7, or -99 for anything else.
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "startOperatingWindow() ex:" + we.ToString() + "BrowserError No. =" + selectBrowser.ToString());
                result = -4;
            }
            catch (System.ObjectDisposedException oe)
            {
                // ObjectDisposedException derives from InvalidOperationException, so its handler
                // must come before that one; the reverse order does not compile.
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "startOperatingWindow() ex:" + oe.ToString() + "BrowserError No. =" + selectBrowser.ToString());
                result = -5;
            }
            catch (System.IO.FileNotFoundException fe)
            {
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "startOperatingWindow() ex:" + fe.ToString() + "BrowserError No. =" + selectBrowser.ToString());
                result = -6;
            }
            catch (System.InvalidOperationException ioe)
            {
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "startOperatingWindow() ex:" + ioe.ToString() + "BrowserError No. =" + selectBrowser.ToString());
                result = -7;
            }
            catch (Exception e)
            {
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "startOperatingWindow() ex:" + e.ToString() + "BrowserError No. =" + selectBrowser.ToString());
                result = -99;
            }

            return result;
        }


        /// <summary>
        /// 起動ブラウザのパスを取得する
        /// </summary>
        /// <param name="selectBrowser">ブラウザの識別値</param>
        /// <returns>ブラウザのパス</returns>
        private static string GetBrowserExePath(int selectBrowser)
        {
            Microsoft.Win32.RegistryKey key = null;

            string browserPath = null;
            
            try
            {

                // Identifiers 1 and 11 both map to the Edge App Paths key; any other value leaves
                // key null, so the method returns null.
                if ((selectBrowser == 1) || (selectBrowser == 11))
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\msedge.exe");
                }
                else if (selectBrowser == 2)
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\chrome.exe");
                }
                else if (selectBrowser == 3)
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\firefox.exe");
                }

                if (key != null)
                {
                    // GetValue(null) reads the key's default value, the registered executable
                    // path; a non-string value fails the cast and is caught below.
                    browserPath = (string)key.GetValue(null);
                }
            }
            catch (Exception e)
            {
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "GetBrowserExePath() ex=" + e.ToString());
                browserPath = null;
            }

            // The path is logged on every call, including when it is null.
            APLog.Print("briveBex", APLog.LogLevel.ERROR, "GetBrowserExePath() path=" + browserPath);
            return browserPath;
        }


        /// <summary>
        /// デフォルトブラウザを取得する
        /// </summary>
        /// <param name="intDefaultBrowser">ブラウザの識別値</param>
        /// <returns>ProgId</returns>
        private static string GetDefaultBrowser(out int intDefaultBrowser)
        {
            try
            {
                // Set first so the out parameter has a value on every path; a ProgId that matches
                // none of the constants leaves it 0.
                intDefaultBrowser = 0;

                // 「シェルの関連付け」のHttpスキーマーの「ユーザーエクスペリエンス」から「ProgIid」を取得し、
                //使用するブラウザ判定で使用する
                string defaultBrowser =
                    (string)Registry.CurrentUser.OpenSubKey(
                    @"SOFTWARE\Microsoft\Windows\Shell\" +
                    @"Associations\UrlAssociations\http\UserChoice")
                    .GetValue("ProgId");


                // The checks run in this order and the first substring match wins, for example a
                // ProgId "ChromeHTML" gives 2; a missing UserChoice key or ProgId value causes a
                // NullReferenceException, which the catch turns into 0 and a null return.
                if (defaultBrowser.Contains(OLDEDGE))
                {
                    intDefaultBrowser = 1;
                }
                else if(defaultBrowser.Contains(NEWEDGE))
                {
                    intDefaultBrowser = 11;
                }
                else if (defaultBrowser.Contains(CHROME))
                {
                    intDefaultBrowser = 2;
                }
                else if (defaultBrowser.Contains(FIREFOX))
                {
                    intDefaultBrowser = 3;
                }

                APLog.Print("briveBex", APLog.LogLevel.ERROR, "GetDefaultBrowser() defaultBrowser=" + defaultBrowser + ", num=" + intDefaultBrowser.ToString());

                // Returns the raw ProgId, which startOperatingWindow compares against OLDEDGE.
                return defaultBrowser;
            }
            catch (Exception e)
            {
                APLog.Print("briveBex", APLog.LogLevel.ERROR, "GetDefaultBrowser() ex=" + e.ToString());
                intDefaultBrowser = 0;
                return null;
            }
        }
    }
}
