/*
 * Creates the named, system-wide mutexes and shared-memory managers that this process shares with
 * other processes, and publishes them through static properties. The constructor fills every
 * static field, so it must run before any property is read; until then each property returns null.
 * Several mutexes are also handed to singleton event managers, so those managers and any code
 * using the properties lock the same object. Clear disposes what the constructor made, and the
 * static WaitMutex and ReleaseMutex helpers wrap waiting and releasing with logging.
 */
using System;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using System.Runtime.InteropServices;

using System.IO.MemoryMappedFiles;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// <para>
    /// 文　　　　名：AsmMutex.cs
    /// 概　　　　要：Mutexに関する共通クラス
    /// </para>
    /// </summary>
    class AsmMutex
    {
        private const UInt32 STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        private const UInt32 SECTION_QUERY = 0x0001;
        private const UInt32 SECTION_MAP_WRITE = 0x0002;
        private const UInt32 SECTION_MAP_READ = 0x0004;
        private const UInt32 SECTION_MAP_EXECUTE = 0x0008;
        private const UInt32 SECTION_EXTEND_SIZE = 0x0010;
        private const UInt32 SECTION_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED |
                                                    SECTION_QUERY |
                                                    SECTION_MAP_WRITE |
                                                    SECTION_MAP_READ |
                                                    SECTION_MAP_EXECUTE |
                                                    SECTION_EXTEND_SIZE;
        private const UInt32 PAGE_READWRITE = 0x04;

        // 排他のチェック用
        private const Int32 ERROR_ALREADY_EXISTS = 183;

        //メインプロセスのメインスレッドの開始処理に他プロセスからの割り込み禁止のためのMutex
        private static Mutex m_Mutex;
        /// <summary>メインプロセスのメインスレッドの開始処理に他プロセスからの割り込み禁止のためのMutex</summary>
        public static Mutex Mutex { get { return m_Mutex; } }

        //共有メモリマネージャ
        private static SharedMemoryManager _sharedMemoryManager;
        /// <summary>共有メモリマネージャ</summary>
        public static SharedMemoryManager SharedMemoryManager
        { get { return _sharedMemoryManager; } }

        //シーケンスログ時刻共有メモリマネージャ
        private static SharedMemoryManager _sequenceLogDateTime;
        /// <summary>シーケンスログ時刻共有メモリマネージャ</summary>
        public static SharedMemoryManager SequenceLogDateTime
        { get { return _sequenceLogDateTime; } }

        //共有メモリのタイプ
        private static SharedMemoryName _memName;
        /// <summary>共有メモリのタイプ</summary>
        public static SharedMemoryName MemName { get { return _memName; } }


        //メッセージの書き込み／読み込みのためのMutex
        private static Mutex m_MutexMessage;
        /// <summary>メッセージの書き込み／読み込みのためのMutex</summary>
        public static Mutex MutexMessage { get { return m_MutexMessage; } }


        //エラー情報イベントの書き込みのための排他制御用Mutex
        private static Mutex m_NoticeEventMutex;
        /// <summary>エラー情報イベントの書き込みのための排他制御用Mutex</summary>
        public static Mutex NoticeEventMutex { get { return m_NoticeEventMutex; } }


        //顔認証検出結果イベントの書き込みのための排他制御用Mutex
        private static Mutex m_NoticeFaceTrackResultMutex;
        /// <summary>顔認証検出結果イベントの書き込みのための排他制御用Mutex</summary>
        public static Mutex NoticeFaceTrackResultMutex { get { return m_NoticeFaceTrackResultMutex; } }


        //アラーム消去イベントの書き込みのための排他制御用Mutex
        private static Mutex m_NoticeAlarmDeleteMutex;
        /// <summary>アラーム消去イベントの書き込みのための排他制御用Mutex</summary>
        public static Mutex NoticeAlarmDeleteMutex { get { return m_NoticeAlarmDeleteMutex; } }

        //IP再起動時のイベントの書き込みのための排他制御用Mutex
        private static Mutex m_IpRebootEventMutex;
        /// <summary>IP再起動時のイベントの書き込みのための排他制御用Mutex</summary>
        public static Mutex IpRebootEventMutex { get { return m_IpRebootEventMutex; } }

        //シーケンスログ取得時において、1.不変のトラックID、2.シーケンスログ情報を共有メモリに書き込むための排他処理
        private static Mutex _onClickMutex;
        /// <summary>シーケンスログ取得時において、1.不変のトラックID、2.シーケンスログ情報を共有メモリに書き込むための排他処理</summary>
        public static Mutex onClickMutex { get { return _onClickMutex; } }

        /// <summary>
        /// Public so other code can open the same system-wide mutex by this name; the constructor
        /// creates it with this constant.
        /// </summary>
        public const string ON_CLICK_TIMER_MUTEX_NAME = "OnClickTimerMutex";

        //hsSecurity
        private static MemoryMappedFile _hsSecurity_mmf;
        //hsSecurity
        public static MemoryMappedFile hsSecurity_mmf { get { return _hsSecurity_mmf; } }

        private static Mutex _hsSecurity_mutex;
        public static Mutex hsSecurity_mutex { get { return _hsSecurity_mutex; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsmMutex()
        {
            bool bFirstRun;
            // Asking for ownership and releasing it at once when granted leaves the mutex existing under this
            // name without this thread holding it. It must not be renamed, since every process
            // opens the same system-wide object by this string.
            _hsSecurity_mutex = new Mutex(true, "MUTEXD9A0C118099C4586B891F1359C3699C1", out bFirstRun);
            if (bFirstRun) _hsSecurity_mutex.ReleaseMutex();
            // InitializeUidAndAs60Err is called only after the hsSecurity mutex exists under its
            // name and is no longer held by this thread.
            HsSecurity hsSecurity = new HsSecurity();
            hsSecurity.InitializeUidAndAs60Err();
            
            //メッセージの書き込み／読み込みのためのMutex
            m_MutexMessage = new Mutex(false, "MainMessageMutex");
            
            //エラー情報イベントの書き込みの排他制御用Mutex
            m_NoticeEventMutex = new Mutex(false, "NoticeEventMutex");
            // The manager gets the same instance the static property returns, so both lock one
            // mutex.
            Logic.Equipments.Common.ErrorEventManager.Instance.NoticeEventMutex = m_NoticeEventMutex;

            //顔認証または視認性向上検出結果イベントの書き込みの排他制御用Mutex
            m_Mutex = new Mutex(false, "MainSharedMemMutex");
            // One mutex is shared by four event managers here and one more below, so writes from
            // any of them exclude each other, not just writes of the same kind.
            m_NoticeFaceTrackResultMutex = new Mutex(false, "NoticeFaceTrackResultMutex");
            Logic.Equipments.Common.FaceTrackEventManager.Instance.NoticeEventMutex = m_NoticeFaceTrackResultMutex;
            Logic.Equipments.Common.VisibilityEnhancementEventManager.Instance.NoticeEventMutex = m_NoticeFaceTrackResultMutex;
            Logic.Equipments.Common.ReturnEventManager.Instance.NoticeEventMutex = m_NoticeFaceTrackResultMutex;

            //顔認証枠修正が入った場合に書き込みするイベント排他用Mutex
            Logic.Equipments.Common.PcMorRectEditEventManager.Instance.NoticeEventMutex = m_NoticeFaceTrackResultMutex;

            //アラーム消去イベントの書き込みのための排他制御用Mutex
            m_NoticeAlarmDeleteMutex = new Mutex(false, "NoticeAlarmDeleteMutex");
            Logic.Equipments.Common.AlarmDeleteEventManager.Instance.NoticeEventMutex = m_NoticeAlarmDeleteMutex;

            //IP再起動時のイベントの書き込みのための排他制御用Mutex
            m_IpRebootEventMutex = new Mutex(false, "MainIpRebootEventMutex");

            //シーケンスログ取得時において、1.不変のトラックID、2.シーケンスログ情報を共有メモリに書き込むための排他処理
            _onClickMutex = new Mutex(false, ON_CLICK_TIMER_MUTEX_NAME);

            // Both managers get the size argument 1024; the first uses the same shared-memory name
            // that _memName is set to below.
            _sharedMemoryManager = new SharedMemoryManager(SharedMemoryName.SHARE_MEMUORY_NAME_ASMAP300, 1024L);
            _sequenceLogDateTime = new SharedMemoryManager(SharedMemoryName.SHARE_MEMUORY_NAME_LOG_DATE_TIME, 1024L);

            //防犯・レジ画面モード
            _memName = SharedMemoryName.SHARE_MEMUORY_NAME_ASMAP300;
        }

        /// <summary>
        /// Nothing is released here; releasing is done by Clear.
        /// </summary>
        ~AsmMutex()
        {
        }

        /// <summary>
        /// プロセスの最後にメモリの開放を行う
        /// </summary>
        public void Clear()
        {
            uint error = (uint)Marshal.GetLastWin32Error();

            // Each field is dereferenced without a null check, so Clear must only be called after
            // the constructor has run. After Clear, the static properties still return the
            // disposed objects.
            _sharedMemoryManager.Dispose();

            _hsSecurity_mutex.Dispose();

            m_MutexMessage.Dispose();

            m_NoticeEventMutex.Dispose();

            m_Mutex.Dispose();

            _sequenceLogDateTime.Dispose();

            m_NoticeFaceTrackResultMutex.Dispose();

            m_NoticeAlarmDeleteMutex.Dispose();

            m_IpRebootEventMutex.Dispose();

            _onClickMutex.Dispose();
        }

        /// <summary>
        /// ミューテックス取得
        /// </summary>
        /// <param name="mutex">Mutex</param>
        /// <param name="timeout">タイムアウト(省略時は無期限)</param>
        /// <returns>True:ロック出来た場合</returns>
        public static bool WaitMutex(Mutex mutex, int timeout = Timeout.Infinite)
        {
            try
            {
                // The false argument means no synchronization-context exit before the wait. With
                // Timeout.Infinite (-1) the call blocks until ownership is granted. With a finite
                // timeout it returns false when time runs out; for example, with timeout 500 and
                // another process holding the mutex for one second, it returns false after about
                // 500 ms, and the caller then does not own it and must not release it.
                return mutex.WaitOne(timeout, false);
            }
            catch (AbandonedMutexException ex)
            {
                // When this exception is thrown, the previous owner's thread ended while still
                // holding the lock. The wait has then completed and this thread owns the mutex,
                // so the method returns true.
                APLog.Print("Program.WaitMutex", APLog.LogLevel.ERROR, ex.ToString());
                return true;
            }
        }

        /// <summary>
        /// ミューテックス解放
        /// </summary>
        /// <param name="mutex">Mutex</param>
        public static void ReleaseMutex(Mutex mutex)
        {
            try
            {
                // A null mutex is ignored, so callers can pass a field that was never created.
                if (mutex != null)
                {
                    // Only AbandonedMutexException is caught here. Any other exception from
                    // ReleaseMutex goes to the caller; for example, Mutex.ReleaseMutex throws
                    // ApplicationException when the calling thread does not own the mutex.
                    mutex.ReleaseMutex();
                }
            }
            catch (AbandonedMutexException ex)
            {
                // The error is logged under the label "Program.ReleaseMutex" and not rethrown, so
                // the caller goes on as if the release had succeeded.
                APLog.Print("Program.ReleaseMutex", APLog.LogLevel.ERROR, ex.ToString());
            }
        }
    }
}
