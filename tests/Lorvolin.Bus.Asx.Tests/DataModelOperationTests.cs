using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Operation data models (011): the timeline record's three-word binary form, as the timeline server sends it.</summary>
    public class DataModelOperationTests
    {
        /// <summary>A record comes back from its binary form with its times, and the time zone and event keep their sign.</summary>
        [Theory]
        [InlineData(-330, true, -5)]
        [InlineData(540, false, 12)]
        public void TimelineRecordRoundTripsThroughBinaryWithSign(int timeZone, bool summertime, int eventType)
        {
            var record = new TimeLineInfoResult
            {
                Start = new DateTime(2026, 12, 13, 23, 59, 58),
                Fin = new DateTime(2026, 12, 14, 0, 4, 7),
                Tzn = timeZone,
                Dst = summertime,
                Event = (EventType)eventType,
            };
            TimeLineInfoResult back = TimeLineInfoResult.FromBinary(record.ToBinary());
            Assert.Equal(record.Start, back.Start);
            Assert.Equal(record.Fin, back.Fin);
            Assert.Equal(timeZone, back.Tzn);
            Assert.Equal(summertime, back.Dst);
            Assert.Equal(eventType, (int)back.Event);
        }
    }
}
