namespace Lorvolin.Bus.AdminConsole.PropEditorNX
{
    /// <summary>
    /// PropEditorNXメインアプリケーション（編集対象の機種・バージョン・起動元）
    /// </summary>
    public partial class PropEditorNXMainModel
    {
        /// <summary>レコーダー機種</summary>
        public Define.NvRecType RecType { get; set; }

        /// <summary>レコーダーバージョン</summary>
        public Define.NvRecVersion RecVersion { get; set; }

        /// <summary>起動元</summary>
        public Define.ActionMode ActMode { get; set; }
    }
}
