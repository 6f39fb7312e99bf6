/*
 * Seeds the POS transaction table with two transactions on the same day and searches them through
 * SqlPOSInfo. A whole-day period finds both, an empty condition list also finds both, and an added
 * amount condition keeps only the larger transaction.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The operator client's POS transaction search (SqlPOSInfo over the asdb.db POS tables).</summary>
    [Collection("ASDB database")]
    public class PosSearchTests
    {
        [Fact]
        public void PeriodSearchReturnsBothTransactionsAndAConditionNarrowsThem()
        {
            SettingTestDatabase.Create();
            // Transaction 88 (terminal 5, amount 120.5) starts at 10:00 and transaction 89
            // (terminal 6, amount 30) at 11:00. Both fall inside the 00:00–23:59:59 period below.
            SettingTestDatabase.Execute("INSERT INTO T_POS_TRANSACTION (INTERNAL_TRANSACTION_ID, STORE_ID, TERMINAL_ID, TRANSACTION_ID, OPERATOR_ID, START_TIME, END_TIME, TRANSACTION_AMOUNT) VALUES " +
                "(1, '12', '5', '88', '9', '2026-12-13 10:00:00', '2026-12-13 10:02:00', 120.5), (2, '12', '6', '89', '9', '2026-12-13 11:00:00', '2026-12-13 11:01:00', 30)");
            var pos = new SqlPOSInfo("127.0.0.1", "pos", null, 10, 30);
            var period = new List<POSSearchConditionItemModel>
            {
                new POSSearchConditionItemModel { MainItem = "POS_SEARCH_CONDITION_START_TIME", Value = new DateTimeOffset(2026, 12, 13, 0, 0, 0, TimeSpan.Zero) },
                new POSSearchConditionItemModel { MainItem = "POS_SEARCH_CONDITION_END_TIME", Value = new DateTimeOffset(2026, 12, 13, 23, 59, 59, TimeSpan.Zero) },
            };

            // The two hits come back under keys 0 and 1: key 0 is transaction 88, and key 1 is the
            // 11:00 one. With only two rows, HasNext stays false.
            Dictionary<int, POSSearchResultModel> both = pos.GetPOSSearchResult("user1", period, 0);
            Assert.Equal(SqlPOSInfo.SqlResult.Success, pos.Result);
            Assert.Equal(2, both.Count);
            Assert.Equal("88", both[0].TransactionID);
            Assert.Equal(new DateTime(2026, 12, 13, 11, 0, 0), both[1].StartTime.Gmt);
            Assert.False(pos.HasNext);

            Assert.Equal(2, pos.GetPOSSearchResult("user1", new List<POSSearchConditionItemModel>(), 0).Count);

            // "Greater than 100" keeps 120.5 and drops 30, so the single hit is terminal 5.
            period.Add(new POSSearchConditionItemModel { MainItem = "POS_SEARCH_CONDITION_ALL_AMOUNT", SubItem = SearchType.GreaterThan, Value = 100m });
            Dictionary<int, POSSearchResultModel> one = pos.GetPOSSearchResult("user1", period, 0);
            Assert.Equal("5", Assert.Single(one).Value.TerminalID);
        }
    }
}
