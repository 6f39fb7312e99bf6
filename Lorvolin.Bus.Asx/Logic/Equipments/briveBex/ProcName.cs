/*
 * Names the video display processes, each with its own group of shared-memory areas.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// 映像を表示するプロセス(共有メモリのエリアの組: MASTERは操作画面、SUBnはライブモニター)
    /// </summary>
    public enum ProcName
    {
        MASTER = 0,
        SUB0 = 1,
        SUB1 = 2,
        SUB2 = 3,
    }
}
