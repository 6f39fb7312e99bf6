// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.ExceptionAfterProc (face-matching panel, another
// product): what is done with an exception caught in the panel's handlers (written to the trace).
using System;
using System.Diagnostics;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// 例外の後処理
    /// </summary>
    public static class ExceptionAfterProc
    {
        public static void AfterProc(Exception ex)
        {
            Trace.WriteLine(ex.ToString());
        }
    }
}
