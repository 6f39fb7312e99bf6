/*
 * Serializable reply returned by IWcfAsDb.GetTimeLineInfo: an integer status starting at 1 and an
 * initially empty collection of uint arrays.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[System.Serializable]
	public class GetTimeLineInfoResult2
	{
		public int Result = 1;

		public Collection<uint[]> TimeLineInfoColl = new Collection<uint[]>();
	}
}
