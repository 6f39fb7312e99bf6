/*
 * Serializable result holding an integer status that starts at 1 and an initially empty collection
 * of TimeLineInfoResult items; the service contract's GetTimeLineInfo returns
 * GetTimeLineInfoResult2 instead.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[System.Serializable]
	public class GetTimeLineInfoResult
	{
		public int Result = 1;

		public Collection<TimeLineInfoResult> TimeLineInfoColl = new Collection<TimeLineInfoResult>();
	}
}
