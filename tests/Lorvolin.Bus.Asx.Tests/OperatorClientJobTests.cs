using System;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBService;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client (asm300ope): the links of its jobs that use no WPF type, run against the
    /// ASDB service (004) as the client reaches it.
    /// </summary>
    [Collection("IPC")]
    public class OperatorClientJobTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>Start: App waits for the database service through StatusCheckASDBService; a running service answers 0.</summary>
        [Fact]
        public void StartFindsTheDatabaseService()
        {
            Assert.Equal(0, new StatusCheckASDBService().CheckRestartASDBService());
        }

        /// <summary>Expiry timer: a registration past its period is expired; one within it has days left.</summary>
        [Fact]
        public void ExpiryTimerFindsAnExpiredRegistration()
        {
            int remainDays = 0;
            Assert.False(LicenceKeyManage.Instance.CheckRegistKeyPeriod(DateTime.Now.AddDays(-61), ref remainDays));
            Assert.True(LicenceKeyManage.Instance.CheckRegistKeyPeriod(DateTime.Now.AddDays(-10), ref remainDays));
            Assert.Equal(50, remainDays);
        }
    }
}
