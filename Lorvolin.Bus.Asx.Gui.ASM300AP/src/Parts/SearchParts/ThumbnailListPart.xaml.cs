/*
 * Code-behind for a thumbnail user control that defines no logic of its own and only loads its
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// スレッドサムネイルの1コマ(DataContextはThumbnailListPartViewModel)
    /// </summary>
    public partial class ThumbnailListPart : UserControl
    {
        public ThumbnailListPart()
        {
            InitializeComponent();
        }
    }
}
