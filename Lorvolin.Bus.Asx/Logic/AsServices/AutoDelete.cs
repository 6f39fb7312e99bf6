/*
 * Runs a background purge of old operation log rows at configured times of day. Initialize reads
 * twelve configured delete times into an int table. Execute starts a one-shot 10-second timer and
 * then blocks until Stop sets the end flag. Each tick maps the current clock time to the latest
 * configured time not after it. It purges only when that slot differs from the last one purged and
 * the system setting enables auto delete. The tick re-arms the timer in its finally block, so
 * checks repeat about every ten seconds until Stop or Dispose releases the timer.
 */
using System;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;

// AS3000R
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Services;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// クラス名      : AutoDelete
    /// クラス概要    : 自動削除サービスクラス
    /// </summary>
    public class AutoDelete : IServiceExecutor, IDisposable
    {
        #region クラス変数

        // サービス名
        private string _name;

        // 終了フラグ
        private bool _isEnd;

        // ログ自動削除フラグ
        private bool _logAutoDelFlag = false;

        // ログ保存日数
        private int _logSaveDays = 0;

        // 自動削除実行時刻
        private int _execAutoDelTime;

        // 現在時刻
        private string _timeNow;

        // チェッカー
        private System.Timers.Timer _timer = new System.Timers.Timer();

        // 削除時間配列
        private ArrayList _deleteTimeArray = new ArrayList();
        /// <summary>
        /// Numeric form of the configured times, one slot per entry read in SetDeleteTime; an entry
        /// that fails to parse stays 0. GetApproximateValue sorts this array in place on every
        /// tick, so its order no longer follows the key order.
        /// </summary>
        private int[] _deletetIntArray;
        private const string TIME_SPLIT = ":";

        #endregion

        #region クラス定数
        // 削除するログの配列

        private static string[] DeleteLogCountArray = new string[]
        {  
            "AutoDeleteTime1",
            "AutoDeleteTime2",
            "AutoDeleteTime3",
            "AutoDeleteTime4",
            "AutoDeleteTime5",
            "AutoDeleteTime6",
            "AutoDeleteTime7",
            "AutoDeleteTime8",
            "AutoDeleteTime9",
            "AutoDeleteTime10",
            "AutoDeleteTime11",
            "AutoDeleteTime12"
        };
        #endregion

        #region リソース数取得メソッド
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : GDIとユーザ数のリソース数取得
        /// </summary>
        [DllImport("User32")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        /// <summary>
        /// The Win32 GetGuiResources flag 0 asks for the number of GDI objects held by the current
        /// process.
        /// </summary>
        private static int GetGuiResourcesGDICount()
        {
            return GetGuiResources(System.Diagnostics.Process.GetCurrentProcess().Handle, 0);
        }

        /// <summary>
        /// Flag 1 asks for the number of USER objects held by the current process.
        /// </summary>
        private static int GetGuiResourcesUserCount()
        {
            return GetGuiResources(System.Diagnostics.Process.GetCurrentProcess().Handle, 1);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// クラス名      : AutoDelete
        /// プロパティ概要： ログ自動削除フラグ                
        /// </summary>
        public bool LogAutoDel
        {
            get { return _logAutoDelFlag; }
            set { _logAutoDelFlag = value; }
        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// プロパティ概要： ログ保存日数                
        /// </summary>
        public int LogSaveDays
        {
            get { return _logSaveDays; }
            set { _logSaveDays = value; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : コンストラクタ
        /// </summary>
        /// <param name="name">サービス名</param>
        public AutoDelete(string name)
        {
            _name = name;
        }
        #endregion

        #region 共通メソッド
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 実行メソッド
        /// </summary>
        public void Execute()
        {
            // Registers the tick handler, arms the timer and then blocks the calling thread; the
            // method returns only after Stop sets _isEnd.
            APLog.Print("AutoDelete", APLog.LogLevel.Debug, "Execute()");

            
            //Timer初期化処理
            if (_timer == null)
            {
                // Stop and Dispose null the timer, so it is recreated here before Execute arms it
                // again.
                _timer = new System.Timers.Timer();
            }

            // イベント呼出し
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(ExecAutoDelCheker);

            // １０秒間隔でチェック
            _timer.Interval = 10 * 1000;

            // 1回だけ実行なのでAutoResetはfalse
            _timer.AutoReset = false;

            // インスタンス取得後直ぐにTimer開始
            _timer.Enabled = true;

            // 処理終了フラグ判定
            while (_isEnd == false)
            {
                // The end flag is checked once a second, so Execute returns at most about a second
                // after Stop.
                Thread.Sleep(1000);
            }
        
        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 初期化メソッド
        /// </summary>
        ///<param name="executeArgs">サービスに渡すコマンドライン引数</param>
        public void Initialize(string[] executeArgs)
        {
            APLog.Print("TRACE", APLog.LogLevel.Log3, "AutoDelete.Initialize()");
            // Clearing the flag lets a following Execute loop run. SetDeleteTime must run before
            // the first tick, because the tick handler reads _deletetIntArray.
            _isEnd = false;
            SetDeleteTime();
        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : サービス名プロパティ
        /// </summary>
        public string Name { get { return _name; } }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : サービス停止メソッド
        /// </summary>
        public void Stop()
        {
            // Setting the flag ends the wait loop in Execute. The timer is then disposed and
            // nulled, so a later Execute creates a fresh one.
            APLog.Print("TRACE", APLog.LogLevel.Log3, "AutoDelete.Stop()");

            // 終了フラグ
            _isEnd = true;


            //Timer解放
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }

        
        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 完了結果を取得する
        /// </summary>
        /// <returns>true : 完了
        ///          false: 未完了</returns>
        public bool IsEnd()
        {
            APLog.Print("TRACE", APLog.LogLevel.Log3, "AutoDelete.IsEnd()");
            return _isEnd;
        }

        #region IDisposable メンバー

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            //Timer解放
            if (disposing)
            {
                // Uses the same null-guarded release as Stop, so calling Stop and Dispose in
                // either order disposes the timer once.
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }
        #endregion



        #endregion

        #region 内部メソッド


        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : システム情報取得メソッド
        /// </summary>
        private void GetSystemInfo()
        {

            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Debug, "Star");

            // システム取得       
            SystemSettingModel systemDataModel = new SystemSettingModel();
            SystemSetting systemSettingInfo = new SystemSetting();

            // A zero return means the settings were read. On any other return, LogAutoDel and
            // LogSaveDays keep their previous values.
            if (systemSettingInfo.GetSystemSetting(out systemDataModel, (SQLiteDBConnection)null) == 0)
            {
                LogAutoDel = systemDataModel.LogAutoDelFlag;
                LogSaveDays = systemDataModel.LogSaveDays;

            }
            systemSettingInfo.Dispose();

        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 削除時間配列を設定する処理
        /// </summary>
        private void SetDeleteTime()
        {
            APLog.Print("SetDeleteTime", APLog.LogLevel.Debug, "Start");
            // 削除時間配列 
            for (int i = 0; i < DeleteLogCountArray.Length; i++)
            {
                // One string is read per key, in key order, so index i of _deleteTimeArray
                // corresponds to DeleteLogCountArray[i].
                _deleteTimeArray.Add(DBCommon.GetStringValueFromXml(DeleteLogCountArray, i));
            }
            SetDeleteTimeIntArray(_deleteTimeArray);
            APLog.Print("SetDeleteTime", APLog.LogLevel.Debug, "End");
        }

        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : ログ削除処理
        /// </summary>
        private void DeleteOperationLog()
        {
            // セット処理の経過をログ表示する。
            // 操作ログセット処理の開始
            APLog.Print("AutoDelete.DeleteOperationLog", APLog.LogLevel.Debug, "Start");

            SqlAutoDelete sqlAutoDel = new SqlAutoDelete();
            // Passes the retention days loaded by GetSystemInfo on this tick to the SQL helper,
            // which builds its date cutoff from them.
            sqlAutoDel.LogSaveDays = LogSaveDays;
            SQLiteDBConnection.ExecTransCommandCallback execCallBack = new SQLiteDBConnection.ExecTransCommandCallback(sqlAutoDel.DeleteLogInfoExecTrans);
            // Runs the helper's delete callback through ExecTransCommand against the LogInfo
            // target, so the DELETE executes inside that transaction call.
            SQLiteDBConnection.ExecTransCommand("LogInfo", execCallBack, 0, 1000, false);
            sqlAutoDel.Dispose();
            // 操作ログセット処理の終了
            APLog.Print("AutoDelete.DeleteOperationLog", APLog.LogLevel.Debug, "End");

        }

        #region メソッド　自動削除針
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 自動削除を行う針メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecAutoDelCheker(object sender, System.Timers.ElapsedEventArgs e)
        {
            object sutoDelArgument = null;
            int approximatedValue = 0;

            // Example: at 14:35 the clock string is "143500", which has no ":" and parses to
            // 143500. With times {60000, 120000, 180000}, the lookup yields 120000. If
            // _execAutoDelTime already holds 120000, the tick returns. Otherwise the settings are
            // reloaded and, when enabled, the purge runs and 120000 is recorded, so the purge runs
            // once per slot.
            try
            {
                // 時間を取得
                _timeNow = DateTime.Now.ToString("HHmm00");

                // 「:」除外し数値変換する
                sutoDelArgument = SplitInNumelic(_timeNow, TIME_SPLIT);

                // 現在時刻から近似値を算出
                approximatedValue = GetApproximateValue(_deletetIntArray, Convert.ToInt32(sutoDelArgument));

                //自動削除実行となる近似値以外の時には処理せず抜ける！
                if (_execAutoDelTime.Equals( approximatedValue))
                {
                    // This slot has already been purged. Because _execAutoDelTime starts at 0, the
                    // first tick after start purges unless the current slot is 0.
                    return;
                }

               // LogAutoDelFlag と LogSaveDays を取得
                GetSystemInfo();

                //自動削除フラグがオンになっていたら、処理実行！
                if (LogAutoDel == true)
                {

                    //ログ削除
                    DeleteOperationLog();

                    //実行済み時間を今回実行した近似値に更新する！
                    _execAutoDelTime = approximatedValue;

                    //メモリの開放前と開放後のメモリ数、開放後（GC後）のGDI、USERのリソース数を取得！
                    APLog.Print("ExecAutoDelCheker", APLog.LogLevel.Debug, "★ReleaseMemory Before= " + GC.GetTotalMemory(false));
                    // Heap sizes before and after a forced full collection are logged, followed by
                    // the process handle counts.
                    GC.Collect();
                    APLog.Print("ExecAutoDelCheker", APLog.LogLevel.Debug, "☆ReleaseMemory After= " + GC.GetTotalMemory(false));
                    int gdiCount = GetGuiResourcesGDICount();
                    int userCound = GetGuiResourcesUserCount();
                    APLog.Print("ExecAutoDelCheker", APLog.LogLevel.Debug, "■GDI Resource:" + gdiCount + " ■USER Resource:" + userCound);
                }
                // When auto delete is off, the slot is left unrecorded. The next tick in the same
                // slot therefore reloads the settings and purges as soon as the flag is turned on.
                return;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the finally block still re-arms the
                // one-shot timer and later ticks keep running.
                APLog.PrintEx("ExecAutoDelCheker", APLog.LogLevel.Error, "AutoDelete.ExecAutoDelCheker() ex=" + ex.ToString());
            }
            finally
            {
                //Timer未解放のためEnableプロパティを変更
                _timer.Enabled = true;

            }
        }

        #endregion

        #region メソッド　削除時間配列をint配列に格納する
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 削除時間配列をint配列に格納する
        /// </summary>
        /// <param name="deleteArray"></param>
        private void SetDeleteTimeIntArray(ArrayList deleteArray)
        {
            // メソッドコール（開始）
            APLog.Print("SetDeleteTimeIntArray", APLog.LogLevel.Debug, "Start");

            // The array gets one slot per list entry. An entry rejected by SplitInNumelic leaves
            // its slot at 0, which sorts first and is not above any clock value.
            _deletetIntArray = new int[deleteArray.Count];
            object tempObj = null;

            for (int i = 0; i <= deleteArray.Count - 1; i++)
            {
                // Example: "12:00:00" loses its colons to become "120000" and is stored as the
                // integer 120000.
                tempObj = SplitInNumelic(deleteArray[i].ToString(), TIME_SPLIT);
                if (tempObj != null)
                {
                    _deletetIntArray[i] = Convert.ToInt32(tempObj);
                }
            }

            //メソッドコール（終了）
            APLog.Print("SetDeleteTimeIntArray", APLog.LogLevel.Debug, "End");
        }
        #endregion

        #region メソッド　与えられた値と配列内要素の差を計算し最も近しい配列要素値を返す
        /// <summary>
        /// クラス名      : AutoDelete
        /// メソッド概要  : 与えられた値と配列内要素の差を計算し最も近しい配列要素値を返す
        /// </summary>
        /// <param name="array">要素を格納した配列（昇順に並べ替える）</param>
        /// <param name="value">配列の要素値</param>
        /// <returns>最も近似値の配列要素値</returns>
        private static int GetApproximateValue(int[] array, int value)
        {
            // メソッドコール（開始）
            APLog.Print("GetApproximateValue", APLog.LogLevel.Log3, "Start");

            // 昇順に並べ替える
            Array.Sort(array);

            // value値に一致するインデックスを取得（無い場合は、その値を超えない次に近しい値を指す、負の数）
            int index = Array.BinarySearch(array, value);

            // A negative BinarySearch result is the bitwise complement of the insertion point, and
            // Math.Abs(index) - 1 recovers it. For example, -3 gives 2, the index of the first
            // element greater than value.
            if (index < 0)
            {
                // 負の数は使えないので、違う数値に置き換える。
                index = Math.Abs(index) - 1;

                // 配列擬似内のインデックスならば
                if ((index < array.Length) && (index > 0))
                {
                    // value値を超えない次に近しい値のインデックスが負の数のときに取得したインデックスの場合、取得したインデックスよりずれている場合があるので両方チェック
                    if (Math.Abs((value - array[index - 1])) <= Math.Abs((value - array[index])))
                    {
                        // The lower neighbour is at least as near, so it is taken.
                        index--;
                    }
                }
                else if (index >= array.Length)
                {
                    // Value is above every element, so the largest element is taken.
                    index = array.Length - 1;
                }
                // The net rule is the greatest element not above value. For example, 143500 in
                // {60000, 120000, 180000} gives 120000 whichever neighbour is nearer. When value
                // is below every element, index 0 wraps to the last element, so 50000 gives
                // 180000, the final slot of the previous day. An exact match skips this block and
                // is returned as is.
                if (value < array[index])
                {
                    if (index == 0)
                    {
                        index = array.Length - 1;
                    }
                    else
                    {
                        index--;
                    }
                }
            }
            //近似値を返す
            return array[index];
        }




        #endregion

        #region 所属不明メソッド
        /// <summary>
        /// Removes every occurrence of the separator and returns the rest as a boxed int. Returns
        /// null when the rest does not parse as a number, for example "ab:cd".
        /// </summary>
        private static object SplitInNumelic(string targetString, string splitValue)
        {
            //分割文字消去数値化開始！
            string splitedValue = "";
            splitedValue = targetString.Replace(splitValue, "");

            // 数値ならば返す
            if (IsNumeric(splitedValue))
            {
                return Convert.ToInt32(splitedValue);
            }

            // 数値じゃない場合は、nullで返す
            APLog.Print("SplitInNumelic", APLog.LogLevel.Error, "数値ではないのでnullを返却");
            return null;
        }







        # region IsNumeric()
        //文字列が数値かどうかを返す。
        public static bool IsNumeric(string stTarget)
        {

            double dTest;
            // NumberStyles.Any with the invariant culture accepts signs, decimal points, exponents
            // and group separators, whatever the machine's regional settings are.
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out dTest);

        }

        /// <summary>
        /// A null object is not numeric; any other object is tested through its ToString text.
        /// </summary>
        public static bool IsNumeric(Object targetObj)
        {
            APLog.Print("IsNumeric", APLog.LogLevel.Debug, "Start");

            // オブジェクトnullチェック
            return (targetObj != null) && IsNumeric(targetObj.ToString());

        }
        #endregion
        #endregion
        #endregion


    }
}
