/*
 * Declares the winmm PlaySound entry point and its flag values for the alarm buzzer. The flags are
 * OR-ed together, e.g. SND_FILENAME | SND_ASYNC | SND_LOOP gives 0x00020009: a file path played
 * repeatedly in the background.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームイベントコントロール（ブザー音の再生）
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// winmm PlaySound のフラグ
        /// </summary>
        [Flags]
        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_LOOP = 0x0008,
            SND_PURGE = 0x40,
            SND_FILENAME = 0x00020000,
        }

        internal static class NativeMethods
        {
            /// <summary>
            /// CharSet.Auto lets the marshaller pick the Unicode or ANSI export to match the
            /// string.
            /// </summary>
            [DllImport("winmm.dll", CharSet = CharSet.Auto)]
            internal static extern bool PlaySound(string pszSound, IntPtr hmod, PlaySoundFlags fdwSound);
        }
    }
}
