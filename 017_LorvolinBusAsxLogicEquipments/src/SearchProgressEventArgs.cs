using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索の進捗
    /// </summary>
    public class SearchProgressEventArgs : EventArgs
    {
    }
}
