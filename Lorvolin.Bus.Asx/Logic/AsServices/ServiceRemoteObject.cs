using System;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// サービスホスト（AsService）のリモートオブジェクト
    /// 運用クライアントから警報受信サービスの初期化を依頼されます。
    /// 処理はサービスホストが InitializeSyteTixRemote に登録したものが行います。
    /// </summary>
    public class ServiceRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// インスタンスの有効期限無し
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// 警報受信サービス初期化デリゲート
        /// </summary>
        public delegate void InitializeSyteTixHandler();

        /// <summary>
        /// 警報受信サービス初期化リモート用イベント変数（リモーティングが生成するインスタンスに依らず、プロセスで一つ）
        /// </summary>
        public static event InitializeSyteTixHandler InitializeSyteTixRemote = null;

        /// <summary>
        /// 警報受信サービスを初期化します。
        /// </summary>
        public void InitializeSyteTix()
        {
            InitializeSyteTixRemote();
        }
    }
}
