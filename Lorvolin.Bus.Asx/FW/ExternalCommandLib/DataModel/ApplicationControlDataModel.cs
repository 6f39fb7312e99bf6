/*
 * Carries only the command type for an application-control external command.
 */
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel
{
    public class ApplicationControlDataModel
    {
        public HttpCommandType CommandType { get; set; }

    }
}
