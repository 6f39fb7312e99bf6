// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig (face-matching panel, another product):
// the face server connection settings the operator client sets before the panel connects.
namespace ASM970.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// 顔照合サーバーの接続設定
    /// </summary>
    public static class XmlConfig
    {
        public static string ASM200_Protocol { get; set; }
        public static string ASM200_SessionID { get; set; }
        public static string ASM200_ParamInfo { get; set; }
        public static string ASM200_CameraInfo { get; set; }
        public static string ASM200_Agent { get; set; }
        public static string ASM200_Timeout { get; set; }

        /// <summary>設定を消す</summary>
        public static void Clear()
        {
            ASM200_Protocol = ASM200_SessionID = ASM200_ParamInfo = ASM200_CameraInfo = ASM200_Agent = ASM200_Timeout = null;
        }
    }
}
