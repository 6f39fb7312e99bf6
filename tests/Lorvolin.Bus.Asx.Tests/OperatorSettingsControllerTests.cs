/*
 * Sorts four controller camera rows with CameraNumNaturalComparer in both directions and checks
 * the order: numbered rows by their number, then rows with a blank number, then the row marked
 * IsNotEdit, with descending reversing the whole order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Controller settings: the camera-number list of the controller tab sorts numbered rows by number, then rows without a number, then rows that cannot be edited.</summary>
    public class OperatorSettingsControllerTests
    {
        [Fact]
        public void CameraNumberColumnSortsNumbersThenBlanksThenLockedRows()
        {
            var locked = new ControllerCameraListViewModel { CameraNum = 1, DispCameraNum = "1", IsNotEdit = true };
            var blank = new ControllerCameraListViewModel { DispCameraNum = string.Empty };
            var twelve = new ControllerCameraListViewModel { CameraNum = 12, DispCameraNum = "12" };
            var seven = new ControllerCameraListViewModel { CameraNum = 7, DispCameraNum = "7" };
            var rows = new List<ControllerCameraListViewModel> { locked, blank, twelve, seven };

            // Ascending puts 7 before 12 by value and the blank row after the numbered ones. The
            // locked row goes last even though its number 1 is the smallest.
            rows.Sort((a, b) => new CameraNumNaturalComparer(ListSortDirection.Ascending).Compare(a, b));
            Assert.Equal(new[] { seven, twelve, blank, locked }, rows);

            // Descending is the exact reverse, so the locked row now comes first.
            rows.Sort((a, b) => new CameraNumNaturalComparer(ListSortDirection.Descending).Compare(a, b));
            Assert.Equal(new[] { locked, blank, twelve, seven }, rows);
        }
    }
}
