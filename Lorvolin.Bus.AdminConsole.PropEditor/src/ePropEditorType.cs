namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// 別アプリケーションで編集する機種（値は MngDeviceInfo.ModelVerCode の Nd3 / Nd2）
    /// </summary>
    public enum ePropEditorType
    {
        Ad300 = 32,     ///< ND300（管理Ex Admin）
        Ad200 = 33,     ///< ND200（管理Ex Admin）
    }
}
