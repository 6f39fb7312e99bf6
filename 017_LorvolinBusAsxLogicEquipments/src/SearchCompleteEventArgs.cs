using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索の完了
    /// </summary>
    public class SearchCompleteEventArgs : EventArgs
    {
    }
}
