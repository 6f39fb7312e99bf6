namespace Lorvolin.Bus.Asx.FW.Services
{
    /// <summary>
    /// サービスエグゼキュータ
    /// AsServiceBase が OnStart で Initialize を呼び、別スレッドで Execute を実行し、
    /// OnStop で Stop を呼びます。
    /// </summary>
    public interface IServiceExecutor
    {
        /// <summary>
        /// サービス名
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="executeArgs">サービスに渡すコマンドライン引数</param>
        void Initialize(string[] executeArgs);

        /// <summary>
        /// 実行します。停止されるまで戻りません。
        /// </summary>
        void Execute();

        /// <summary>
        /// 停止します。
        /// </summary>
        void Stop();

        /// <summary>
        /// 完了結果を取得します。
        /// </summary>
        /// <returns>true : 完了　false: 未完了</returns>
        bool IsEnd();
    }
}
