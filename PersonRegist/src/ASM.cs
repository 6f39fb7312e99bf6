namespace PersonRegist
{
    /// <summary>
    /// 呼出し元の製品（レジストリの参照先）
    /// </summary>
    public enum ASM
    {
        ASM200,
        ASM970,
    }
}
