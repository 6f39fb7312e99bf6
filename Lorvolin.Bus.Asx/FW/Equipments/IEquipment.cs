using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// インスタンスを必要とする機器への共通命令
    /// </summary>
    public interface IEquipment {
        /// <summary>
        /// 機器の初期設定を行う
        /// </summary>
        /// <param name="id">カメラID</param>
        /// <param name="equipmentType">機器の型番</param>
        /// <param name="version">機器のバージョン</param>
        void Load(int id, EquipmentType equipmentType, string version);

        /// <summary>
        /// 接続経路を認識する必要がある場合に接続経路を渡して初期設定を行う
        /// </summary>
        /// <param name="id">カメラID</param>
        /// <param name="equipmentType">機器の型番</param>
        /// <param name="version">機器のバージョン</param>
        /// <param name="connection">接続経路 (ipアドレス/ポート番号/参照カメラ)</param>
        void Load(int id, EquipmentType equipmentType, string version, string connection);

        /// <summary>
        /// ログオン後の初期化を行う
        /// </summary>
        /// <param name="allFrameRate">全体のフレームレートの設定値</param>
        void AfterLogOn(int allFrameRate);

        /// <summary>
        /// ActiveXインスタンスを生成する
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="type">映像コーデック方式(型番)</param>
        /// <param name="dewarpCheckResult">WarpDewarpライセンスチェック結果</param>
        /// <returns>ActiveXへの共通命令</returns>
        IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult);

        /// <summary>
        /// ActiveXにイベントを削除する
        /// </summary>
        /// <param name="activeX">ActiveXへの共通命令</param>
        /// <param name="cameraId">カメラID</param>
        void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId);

        /// <summary>
        /// ActiveXにイベントを追加する
        /// </summary>
        /// <param name="activeX">ActiveXへの共通命令</param>
        /// <param name="cameraId">カメラID</param>
        void AddActiveXEvent(IVideoActiveX activeX, int cameraId);

        /// <summary>
        /// 機器個別のコマンドを作成する
        /// </summary>
        /// <param name="name">コマンド名</param>
        /// <param name="queryParameter">問い合わせ用のパラメータ集</param>
        /// <returns>コマンド情報</returns>
        CommandInfo QueryCommand(string name, IQueryParameter queryParameter);      // コマンド情報取得

        /// <summary>
        /// コマンドを実行して結果を取得する
        /// </summary>
        /// <param name="name">コマンド名</param>
        /// <param name="additionalInfo">追加 パラメータ(デモ用GUID)</param>
        /// <returns>実行結果を表す文字列</returns>
        string GetInfo(string name, object additionalInfo);

        ///<summary>
        /// コマンド実行が可能か
        /// </summary>
        /// <param name="name"> コマンド名 </param>
        /// <param name="queryParameter"> 問い合わせ用のパラメータ集 </param>
        /// <returns> true 実行可能 false 実行不可能 </returns>
        bool IsQueryCommand(string name, IQueryParameter queryParameter);
    }
}
