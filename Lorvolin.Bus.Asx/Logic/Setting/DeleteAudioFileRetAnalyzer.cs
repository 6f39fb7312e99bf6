/*
 * Reports success only for a 204 No Content response whose body is null or empty; every other case
 * returns false.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class DeleteAudioFileRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            if (statusCode == HttpStatusCode.NoContent)
            {
                return string.IsNullOrEmpty(cgi);
            }

            return false;
        }
    }
}
