/*
 * Adds the optional "HS" encryption layer to camera CGI traffic, switched on by a nonzero HSMode
 * constant; with HSMode 0 the URL methods pass input through, and response decoding skips
 * decryption. UidCtl reads an AS60_ERR value from responses while CryptMode is "0" and, on "98",
 * records the host in a named shared-memory hashtable under a named mutex. IsEnCrypt looks hosts
 * up in that table, and GetUri or GetParamUri then move the query behind ?ASPECIAL= in
 * TripleDES-encoded form. GetUri leaves _current_encrypt set for DecodResponse, so call GetUri
 * before decoding the matching response.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    #region [HsSecurity]
    /// <summary>
    /// セキュリティクラス
    /// </summary>
    public class HsSecurity : IDisposable
    {
        #region [過剰アクセスエラー定義]
        /// <summary>
        /// The encoded query is appended after this marker in place of the usual "?".
        /// </summary>
        const string ASPECIAL = "?ASPECIAL=";
        const string AS60_ERR = "AS60_ERR=";
        /// <summary>
        /// The quotes belong to the value: a body containing AS60_ERR="98" matches AS60_ERR_98
        /// below.
        /// </summary>
        public const string AS60_ERR_99 = "\"99\"";
        const string AS60_ERR_98 = "\"98\"";
        #endregion // ~過剰アクセスエラー定義

        #region [暗号化モード定義]
        public const string HSMOD_ON = "1";
        const string HSMOD_OFF = "0";
        public const string HSMOD = "HSMode";

        const string CRYPT_MODE_START = "0";
        const string CRYPT_MODE_LOGIN = "1";
        const string CRYPT_MODE_STATUS = "2";
        public const string CRYPT_MODE_HTTP_DL = "3";
        #endregion // ~暗号化モード定義

        #region [共有メモリ定義]
        /// <summary>
        /// This member name is also passed directly to every SharedMemoryManager call below.
        /// </summary>
        public const SharedMemoryName MMF_NAME = SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1;
        /// <summary>
        /// The mutex is only opened with TryOpenExisting, never created here: if no process has
        /// created it, IsEnCrypt returns false and AddUidAndAs60Err writes without locking.
        /// </summary>
        public const string MUTEX_NAME = "MUTEXD9A0C118099C4586B891F1359C3699C1";
        #endregion //~ 共有メモリ定義

        #region [共有メモリアクセスエラー]
        /// <summary>
        /// Starts as "99" and is switched to "98" only by UidCtl or the AS60ERR setter; it is never
        /// reset back.
        /// </summary>
        string _as60err = AS60_ERR_99;
        public string AS60ERR
        {
            get { return _as60err; }
            set { _as60err = value; }
        }

        /// <summary>
        /// Compared with the CRYPT_MODE_* strings; the empty default matches none of them, so
        /// IsEnCrypt goes on to the hashtable lookup.
        /// </summary>
        string _crypt_mode = "";
        public string CryptMode
        {
            get { return _crypt_mode; }
            set { _crypt_mode = value; }
        }
        #endregion // ~共有メモリアクセスエラー

        #region [メンバー変数宣言]
        /// <summary>
        /// Written by GetUri and read by DecodResponse; one flag per instance, so any GetUri call
        /// between a request and its decode changes it.
        /// </summary>
        bool _current_encrypt;
        /// <summary>
        /// Created only when HSMode is nonzero, so it can stay null; Dispose checks for that.
        /// </summary>
        SharedMemoryManager _sharedMemoryManager;
        #endregion // ~メンバー変数宣言

        #region [コンストラクタ]
        public HsSecurity()
        {
            // HS暗号化
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return;
            }
            // The instance keeps this manager alive, while the table operations below go through
            // static calls keyed by the same name.
            _sharedMemoryManager = new SharedMemoryManager(SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1, 1024000L, MemoryMappedFileAccess.ReadWrite, MemoryMappedFileOptions.DelayAllocatePages, null, HandleInheritability.Inheritable);
            // Each new instance with HSMode on calls the same clear as InitializeUidAndAs60Err,
            // affecting the table that every holder of this name uses.
            SharedMemoryManager.ClearMemoryMapHashtable(SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1);
        }
        #endregion // ~コンストラクタ

        #region [メソッド]
        /// <summary>
        /// HSの機能を初期化（ログイン時に行う）
        /// </summary>
        public void InitializeUidAndAs60Err()
        {
            // HS暗号化 
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return;
            }
            try
            {
                SharedMemoryManager.ClearMemoryMapHashtable(SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1);
            }
            catch (Exception ex)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "InitializeUidAndAs60Err 例外: " + ex.Message);
                // Logged and rethrown, so a failed clear reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// 認証でない場合のURLを作成
        /// </summary>
        /// <param name="strUri"></param>
        /// <returns></returns>
        public Uri GetUri(string strUri)
        {
            // HS暗号化 
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return new Uri(strUri);
            }

            // Reset first so that a plain request does not keep a true flag left by an earlier
            // encrypted one.
            _current_encrypt = false;

            // 通常URLを作成
            Uri uri = new Uri(strUri);

            // 暗号化エリアかどうか
            if (IsEnCrypt(uri.Host) || (CRYPT_MODE_LOGIN == _crypt_mode && AS60_ERR_98 == _as60err))
            {
                // パラメータ取得
                string param = uri.Query.TrimStart(new char[] { '?' });
                // 暗号化
                param = TripleDESCrypt.Encode(param);
                // URL作成
                uri = new Uri(uri.Scheme + "://" + uri.Host + ":" + uri.Port + uri.AbsolutePath + uri.Fragment + ASPECIAL + param);
                _current_encrypt = true;
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "GetUri 暗号化有");
            }

            return uri;
        }
        /// <summary>
        /// ログイン暗号化クエリの作成
        /// </summary>
        /// <param name="strUri"></param>
        /// <returns></returns>
        public string GetParamUri(string strUri)
        {
            // HS暗号化 
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return strUri;
            }
            // 通常URLを作成
            Uri uri = new Uri(strUri);

            // 暗号化エリアかどうか
            if (IsEnCrypt(uri.Host))
            {
                // パラメータ取得
                string param = uri.Query.TrimStart(new char[] { '?' });
                // An empty query returns the input unchanged even for a registered host; unlike
                // GetUri, this method never sets _current_encrypt and ignores the login/"98" case.
                if (!string.IsNullOrEmpty(param))
                {
                    // 暗号化
                    param = TripleDESCrypt.Encode(param);
                    // 暗号化したURLを返す
                    return uri.Scheme + "://" + uri.Host + ":" + uri.Port + uri.AbsolutePath + uri.Fragment
                        + ASPECIAL + param;
                }
            }
            // 通常のURLを返す
            return strUri;
        }

        /// <summary>
        /// ボディの復号化
        /// </summary>
        /// <param name="aryResBody"> bodyのバイト配列 </param>
        /// <param name="host">URLのHOSTの値</param>
        /// <param name="codePage">エンコード方法</param>
        /// <returns></returns>
        public string DecodResponse(byte[] aryResBody, string host, Encoding codePage)
        {
            // Null and empty bodies both give "", before any mode check.
            if (aryResBody == null || aryResBody.Length == 0)
            {
                return "";
            }
            // In HTTP download mode, text is returned only when the body starts with ASCII
            // "ErrorNo"; any other body, such as file data, gives "".
            if (CRYPT_MODE_HTTP_DL == _crypt_mode)
            {
                if (aryResBody.Length >= 7 &&
                    aryResBody[0] == 'E' && aryResBody[1] == 'r' && aryResBody[2] == 'r' && aryResBody[3] == 'o' &&
                    aryResBody[4] == 'r' && aryResBody[5] == 'N' && aryResBody[6] == 'o')
                {
                    return codePage.GetString(aryResBody, 0, aryResBody.Length);
                }
                return "";
            }

            // BOM付きUTF-8の先頭のBOMを切る
            int index = 0;
            // Skips a UTF-8 byte order mark EF BB BF; a body that is only the mark gives "".
            if (aryResBody.Length >= 3 && aryResBody[0] == 0xEF && aryResBody[1] == 0xBB && aryResBody[2] == 0xBF)
            {
                if (aryResBody.Length == 3)
                {
                    return "";
                }
                index = 3;
            }

            // 暗号化を行わないエリアかどうか
            if (!IsEnCrypt(host))
            {
                // Unregistered hosts, and every host while HSMode is 0 or the mode is "0" or "2",
                // are decoded as plain text.
                return codePage.GetString(aryResBody, index, aryResBody.Length - index);
            }

            // 暗号化かどうか（暗号化したリクエスト）
            if (_current_encrypt)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "DecodResponse 復号化有");
                // Decode gets the whole array, so a skipped BOM is still passed on, and codePage
                // is not used on this path.
                return TripleDESCrypt.Decode(aryResBody);
            }

            // A registered host whose request went out unencrypted (GetUri not called or flag
            // false) is read as plain text.
            return codePage.GetString(aryResBody, index, aryResBody.Length - index);
        }
        /// <summary>
        /// uidとas60エラーコードの記録処理
        /// </summary>
        /// <param name="prefix">URLのPrefix</param>
        /// <param name="sResBody">ボディ</param>
        public void UidCtl(Uri prefix, string sResBody)
        {
            // HS暗号化 
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return;
            }
            // Hosts are recorded only while CryptMode is "0" (start).
            if (CRYPT_MODE_START == _crypt_mode)
            {
                int index = sResBody.IndexOf(AS60_ERR);
                // Returns when the marker is absent (-1) and also when it sits at position 0 of
                // the body.
                if (0 >= index)
                {
                    return;
                }
                // Example: "x AS60_ERR=\"98\"\n..." gives value[1] = "\"98\"\n...", which after
                // Trim starts with "\"98\"".
                string[] value = sResBody.Substring(index).Split(new char[] { '=' });
                if (2 > value.Length)
                {
                    return;
                }
                if (value[1].Trim().StartsWith(AS60_ERR_98))
                {
                    _as60err = AS60_ERR_98;
                }
                // Because _as60err is never reset, a host is also recorded when this body shows
                // another code but "98" was stored earlier.
                if (AS60_ERR_98 != _as60err)
                {
                    return;
                }
                AddUidAndAs60Err(prefix.Host, _as60err);
            }
        }
        /// <summary>
        /// クリアパスワードチェック
        /// </summary>
        /// <param name="sPassword"></param>
        /// <returns>true :チェックOK/false :チェックNG</returns>
        public static bool IsPassword(string sPassword)
        {
            // Rules: 8 to 32 characters, at least one ASCII lowercase letter, one uppercase letter
            // and one digit, and nothing else. "Abcdefg1" passes; "abcdefg1" (no uppercase) and
            // "Abcdef1!" (symbol) fail.
            if (string.IsNullOrEmpty(sPassword))
            {
                return false;
            }

            if (8 > sPassword.Length || sPassword.Length > 32)
            {
                return false;
            }

            // a～zを含んでいること
            bool bExistsAZ = System.Text.RegularExpressions.Regex.IsMatch(sPassword, "[a-z]");
            // A～Zを含んでいること
            bool bExistsAZ1 = System.Text.RegularExpressions.Regex.IsMatch(sPassword, "[A-Z]");
            // 0～9を含んでいること
            bool bExistsNum = System.Text.RegularExpressions.Regex.IsMatch(sPassword, "[0-9]");
            // 上記以外を含んでいないこと
            bool bOthers = System.Text.RegularExpressions.Regex.IsMatch(sPassword, "[^A-Za-z0-9]");
            if (bExistsAZ && bExistsAZ1 && bExistsNum && !bOthers)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// HOSTとas60エラーコードの記録処理
        /// </summary>
        /// <param name="host">HOST</param>
        /// <param name="as60err">as60エラーコード</param>
        void AddUidAndAs60Err(string host, string as60err)
        {
            // Locks only when the named mutex already exists; otherwise the write goes ahead
            // unlocked.
            Mutex mutex = null;
            try
            {
                if (Mutex.TryOpenExisting(MUTEX_NAME, out mutex))
                {
                    mutex.WaitOne();
                }
                SharedMemoryManager.AddMemoryMapHashtable(SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1, host, as60err);
            }
            catch (Exception ex)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "AddUidAndAs60Err 例外: " + ex.Message);
                throw;
            }
            finally
            {
                if (mutex != null)
                {
                    // Released in finally so the lock is freed even when the write throws.
                    mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// 暗号化を行うかチェック
        /// </summary>
        /// <param name="host">HOST</param>
        /// <returns></returns>
        public bool IsEnCrypt(string host)
        {
            if (ConstantManager.Instance.GetAsInt(HSMOD) == 0)
            {
                return false;
            }
            // Start and status modes skip the lookup and return false before the mutex is touched.
            APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "IsEnCrypt Start");
            // STARTの場合
            if (CRYPT_MODE_START == _crypt_mode)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "IsEnCrypt End1");
                return false;
            }
            // STATUSの場合
            else if (CRYPT_MODE_STATUS == _crypt_mode)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "IsEnCrypt End2");
                return false;
            }

            Mutex mutex = null;
            try
            {
                // No existing mutex means no lookup: the host is treated as unencrypted.
                if (!Mutex.TryOpenExisting(MUTEX_NAME, out mutex))
                {
                    return false;
                }
                mutex.WaitOne();
                return SharedMemoryManager.MemoryMapHashtableContains(SharedMemoryName.ASM200D9A0C118099C4586B891F1359C3699C1, host);
            }
            catch (Exception ex)
            {
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "IsEnCrypt 例外: " + ex.Message);
                // Rethrows only when HSMode reads exactly "1"; a value such as "2" (nonzero, so HS
                // is on) logs and returns false.
                if (ConstantManager.Instance.GetAsString(HSMOD) == HSMOD_ON)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                if (mutex != null)
                {
                    // Runs after the return value is computed, releasing the lock taken at
                    // WaitOne.
                    mutex.ReleaseMutex();
                }
                APLog.Print("HsSecurity", APLog.LogLevel.NORMAL, "IsEnCrypt End3");
            }
        }
        #endregion // ~メソッド

        /// <summary>
        /// Disposes managed state and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null when HSMode was 0 at construction; setting it to null makes repeat Dispose
                // calls do nothing.
                if (_sharedMemoryManager != null)
                {
                    _sharedMemoryManager.Dispose();
                    _sharedMemoryManager = null;
                }
            }
        }
    }
    #endregion
}
