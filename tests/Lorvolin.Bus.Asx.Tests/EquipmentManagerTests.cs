using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>EquipmentManager: a camera's local time is read in its recorder's time zone and summer time.</summary>
    public class EquipmentManagerTests
    {
        [Fact]
        public void CameraTimeUsesParentRecorderTimeZoneAndSummerPeriod()
        {
            var summerOn = new DateTime?[] { new DateTime(2026, 3, 29, 2, 0, 0) };
            var summerOff = new DateTime?[] { new DateTime(2026, 10, 25, 3, 0, 0) };
            var cameras = new Collection<CameraKey> { new CameraKey(9102, 1, false, 60) };
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9101, "NX300", "1.00", new TimeInfo(60, 0, summerOn, summerOff, ""), cameras));

            AsDateTime summer = EquipmentManager.ToAsDateTime(9102, new DateTime(2026, 7, 1, 12, 0, 0));
            Assert.True(summer.Summertime);
            Assert.Equal(new DateTime(2026, 7, 1, 10, 0, 0), summer.Gmt);

            AsDateTime winter = EquipmentManager.ToAsDateTime(9101, new DateTime(2026, 12, 1, 12, 0, 0));
            Assert.False(winter.Summertime);
            Assert.Equal(new DateTime(2026, 12, 1, 11, 0, 0), winter.Gmt);
        }
    }
}
