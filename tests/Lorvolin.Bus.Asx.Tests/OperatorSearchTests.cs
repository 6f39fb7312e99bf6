using System.Threading;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client REC event / VMD search (SearchManager, the search part's search runner): each target recorder
    /// is asked for its "VmdSearch" command in turn; a target with no camera and a recorder that gives no command end
    /// with their own status, and no result is left.
    /// </summary>
    public class OperatorSearchTests
    {
        [Fact]
        public void SearchEndsEachTargetWithItsStatus()
        {
            var noCamera = new SearchTargetEquipmentInfo { EquipmentId = 9391 };
            var notConnected = new SearchTargetEquipmentInfo { EquipmentId = 9392 };
            notConnected.TargetCameraIdList.Add(9393);
            var targets = new SearchTargetEquipmentInfoCollection { noCamera, notConnected };

            var manager = new SearchManager();
            manager.BeginSearch(targets, new SearchCondition { SearchType = SearchCondition.KindOfSearch.RecordSearch });
            for (int i = 0; i < 500 && manager.IsBusy; i++)
            {
                Thread.Sleep(10);
            }

            Assert.False(manager.IsBusy);
            Assert.Equal(SearchProcessStatus.NotFindCamera, manager.GetSearchStatus(9391).Status);
            Assert.Equal(SearchProcessStatus.NotConnectRecorder, manager.GetSearchStatus(9392).Status);
            Assert.Null(manager.GetSearchStatus(9393));
            Assert.Equal(0, manager.GetTotalSearchMatchCounts());
            Assert.Empty(manager.GetSearchResult(0));
        }
    }
}
