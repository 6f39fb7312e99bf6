using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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

        /// <summary>A POS search condition with an item comes back from its binary form with the item.</summary>
        [Fact]
        public void PosSearchConditionWithItemRoundTripsThroughBinaryFormatter()
        {
            var condition = new POSSearchConditionModel { InternalSearchConditionID = 4, Title = "Large sales" };
            condition.Items.Add(new POSSearchConditionItemModel { MainItem = "POS_SEARCH_CONDITION_ALL_AMOUNT", SubItem = SearchType.GreaterThan, Value = 100m });
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, condition);
                stream.Position = 0;
                var back = (POSSearchConditionModel)new BinaryFormatter().Deserialize(stream);
                Assert.Equal("Large sales", back.Title);
                Assert.Equal(100m, Assert.Single(back.Items).Value);
            }
        }
    }
}
