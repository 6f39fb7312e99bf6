namespace n3rConverter
{
    /// <summary>
    /// ASM300 インストール確認
    /// HKLM SOFTWARE\Lorvolin\ASM300 の ProductCode が読めた時だけ起動を許可する
    /// </summary>
    internal class ASM200Check : ILicCheck
    {
        public bool check()
        {
            RegAccessASM rAsm = new RegAccessASM();
            return rAsm.OpenASMKey;
        }
    }
}
