/*
 * Serializable input to IWcfAsDb.GetTimeLineInfo, giving a port, start and finish times, an IP
 * address string and a list of ints.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[Serializable]
	public class GetTimeLineInfoParameter
	{
		public int recPort;

		public DateTime recStart;

		public DateTime recFin;

		/// <summary>
		/// The string and the list start empty, so a caller that sets neither still sends non-null
		/// values.
		/// </summary>
		public string recIpAddress = string.Empty;
		public List<int> recChList = new List<int>();
	}
}
