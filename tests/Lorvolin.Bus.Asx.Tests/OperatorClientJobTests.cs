using System;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client (asm300ope): the links of its jobs that use no WPF type.
    /// </summary>
    public class OperatorClientJobTests
    {
        /// <summary>
        /// Expiry timer: ExpirationTimer's tick asks LicenceKeyManage.CheckRegistKeyPeriod about the
        /// registration date; a registration past its period is expired, one within it has days left.
        /// </summary>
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
