// Stand-in for ASM970.Lib.EvApi.SearchStatus (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class SearchStatus : EventArgs
    {
        public int Status { get; set; }
    }
}
