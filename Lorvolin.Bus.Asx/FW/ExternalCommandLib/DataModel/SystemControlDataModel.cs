/*
 * Carries only the command type for a system-control external command.
 */
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel
{
    public class SystemControlDataModel
    {
        public HttpCommandType CommandType { get; set; }

    }
}
