namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// レコーダー情報（起動引数のバージョン文字列と出力ファイルのバージョンの対応）
    /// </summary>
    public class XmlDataClass
    {
        /// <summary>起動引数のバージョン文字列（例: Nx400V450）</summary>
        public string ArgVer;

        /// <summary>出力ファイル名に使うバージョン</summary>
        public string BinVer;
    }
}
