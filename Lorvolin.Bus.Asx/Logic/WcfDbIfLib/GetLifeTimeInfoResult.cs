/*
 * Serializable reply to IWcfAsDb.GetLifeTimeInfo, holding a DateTime and an integer status that
 * defaults to 1.
 */
using System;
using System.ServiceModel;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[System.Serializable]
	public class GetLifeTimeInfoResult
	{
		public DateTime LifeTime;

		public int Result = 1;
	}
}
