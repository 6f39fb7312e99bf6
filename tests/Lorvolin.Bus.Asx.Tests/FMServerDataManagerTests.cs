using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Face-server error alarm: SyteTix turns the server's message into an error ID, the operator client's alarm
    /// handler (AlarmEventControl) turns the ID back into the text it shows.
    /// </summary>
    public class FMServerDataManagerTests
    {
        [Theory]
        [InlineData("E1001 disk full", "E1001")]
        [InlineData("  ", "")]
        public void ErrorMessageToIdAndBackToInfo(string message, string info)
        {
            string id = FMServerDataManager.Instance.ConvertFMServerErrorMessageToErrorID(message);
            Assert.Equal(info, FMServerDataManager.Instance.ConvertErrorIDToErrorInfo(id));
        }
    }
}
