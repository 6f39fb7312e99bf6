using System;
using Lorvolin.Bus.Asx.FW.DateLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>025 DateLib: the video control's frame dates and the screens' date format.</summary>
    public class FrameworkDateTests
    {
        /// <summary>A frame date keeps its milliseconds only when asked; a text in no device format is refused.</summary>
        [Fact]
        public void FrameDateKeepsMillisecondsOnlyWhenAsked()
        {
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 5, 250), AsDateTime.GetDateTimeFromString("2026/12/13 10:00:05.250", true));
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 5), AsDateTime.GetDateTimeFromString("2026/12/13 10:00:05.250", false));
            Assert.Throws<FormatException>(() => AsDateTime.GetDateTimeFromString("13.12.2026 10:00", false));
        }

        /// <summary>The date part follows the chosen order (month by name or number) and the time the 12- or 24-hour notation.</summary>
        [Theory]
        [InlineData(AsDateFormat.Ddmmmyyyy, false, "13/Dec/2026 01:05:09 PM")]
        [InlineData(AsDateFormat.Mmddyyyy, true, "12/13/2026 13:05:09")]
        [InlineData(AsDateFormat.Yyyymmdd, true, "2026/12/13 13:05:09")]
        public void DateFollowsOrderAndTimeFollowsNotation(AsDateFormat format, bool twentyFourHours, string expected)
        {
            Assert.Equal(expected, new AsDateFormatter(format, twentyFourHours).FormatDateTime(new DateTime(2026, 12, 13, 13, 5, 9)));
        }
    }
}
