using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>EquipmentManager: a camera's local time is read in its recorder's time zone and summer time; Load makes the recorders.</summary>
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

            // Load makes the recorder from its catalog type.
            EquipmentManager.Instance.Load();
            Assert.Equal("NX300", EquipmentManager.Instance.GetInfo<string>(9101, "IconType"));
            Assert.IsType<Lorvolin.Bus.Asx.Logic.Equipments.briveBex.briveBexComponent>(EquipmentManager.Instance.Equipments[9101]);
        }

        /// <summary>Summer time runs from the ON time (included) to the OFF time (excluded); an id without key information reads in this PC's zone.</summary>
        [Fact]
        public void SummerPeriodBoundsAndUnknownEquipmentUsesLocalZone()
        {
            var summerOn = new DateTime?[] { new DateTime(2026, 3, 29, 2, 0, 0) };
            var summerOff = new DateTime?[] { new DateTime(2026, 10, 25, 3, 0, 0) };
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9111, "NX300", "1.00", new TimeInfo(-300, 0, summerOn, summerOff, ""), new Collection<CameraKey>()));

            AsDateTime atOn = EquipmentManager.ToAsDateTime(9111, summerOn[0].Value);
            Assert.True(atOn.Summertime);
            Assert.Equal(new DateTime(2026, 3, 29, 6, 0, 0), atOn.Gmt);
            Assert.False(EquipmentManager.ToAsDateTime(9111, summerOff[0].Value).Summertime);

            DateTime local = new DateTime(2026, 1, 5, 8, 0, 0);
            Assert.Equal(DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime(), EquipmentManager.ToAsDateTime(9199, local).Gmt);
        }

        /// <summary>An ASR500 time difference is signed hhmm: -330 is minus three and a half hours.</summary>
        [Fact]
        public void Asr500TimeZoneKeepsSignOfMinutes()
        {
            Assert.Equal(-210, EquipmentManager.GetEquipmentTimeZoneASR500(-330));
        }

        /// <summary>A model name finds its catalog by prefix only when exact match is not asked; a command of an equipment not loaded is not implemented.</summary>
        [Fact]
        public void CatalogByPrefixAndCommandOfUnknownEquipment()
        {
            Assert.Equal("NX300", EquipmentManager.Instance.FindCatalogName("NX300-A", false));
            Assert.Null(EquipmentManager.Instance.FindCatalogName("NX300-A", true));
            Assert.Equal(CommandStatus.NotImplemented, EquipmentManager.Instance.QueryCommand(9198, "CameraZoom").CommandStatus);
        }


        /// <summary>Load takes a catalog's first definition when the version has none, and makes nothing for a catalog with no class.</summary>
        [Fact]
        public void LoadFallsBackToFirstVersionAndSkipsCatalogWithoutClass()
        {
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9121, "NX300", "9.99", null, new Collection<CameraKey>()));
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9122, "NO-SUCH-CATALOG", "1.00", null, new Collection<CameraKey>()));
            EquipmentManager.Instance.Load();
            Assert.IsType<Lorvolin.Bus.Asx.Logic.Equipments.briveBex.briveBexComponent>(EquipmentManager.Instance.Equipments[9121]);
            Assert.False(EquipmentManager.Instance.Equipments.ContainsKey(9122));
        }

        /// <summary>An equipment id finds its own recorder even where another recorder has a camera of that id (the tables number apart).</summary>
        [Fact]
        public void EquipmentIdFindsItsOwnRecorderWhenACameraHasTheSameId()
        {
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9131, "NX300", "1.00", null, new Collection<CameraKey> { new CameraKey(9132, 1, false, 0) }));
            EquipmentManager.AddEquipmentKey(new EquipmentKey(9132, "NX300", "1.00", null, new Collection<CameraKey> { new CameraKey(9133, 2, false, 0) }));
            EquipmentManager.Instance.Load();
            IVideoActiveX activeX = EquipmentManager.Instance.NewVideoActiveX(9132, 9133, "H264", false);
            Assert.Equal(9132, activeX.EquipmentId);
            Assert.Equal(2, activeX.ChannelNo);
        }
    }
}
