using System;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client (asm300ope): the start's licence registry and the equipment tree's icons.
    /// </summary>
    public class OperatorTabItemsTests
    {
        /// <summary>App's first start: CreateRegistry makes the licence key but writes no trial start, so the licence
        /// still reads as unregistered.</summary>
        [Fact]
        public void CreateRegistryWritesNoTrialStart()
        {
            LicenceKeyManage licence = LicenceKeyManage.InstanceDirect;
            licence.CreateRegistry(DateTime.Now.ToString("s", null), 5, new DateTime(0));
            licence.GetRegistryDirect(false);

            Assert.Equal(DateTime.MaxValue, licence.StartDate);
            Assert.Equal(LicenceKeyManage.LicenseStatus.None, licence.CheckLicense());
        }

        /// <summary>Equipment tree: a camera in error shows its own kind's NG icon; an index off the list falls back
        /// to the icon type.</summary>
        [Fact]
        public void IconManagerNgIconKeepsTheKind()
        {
            int ng = IconManager.ChangeIconNG(IconManager.SerchCameraIconType(3));
            Assert.Equal("CAMERA_NG.bmp", IconManager.Instance.EquipmentImageList.Images.Keys[ng]);
            Assert.Equal("CAMERA", IconManager.SearchEquipmentImageIndex(ng, "x"));
            Assert.Equal("GXD300", IconManager.SearchEquipmentImageIndex(-1, "GXD300"));
        }
    }
}
