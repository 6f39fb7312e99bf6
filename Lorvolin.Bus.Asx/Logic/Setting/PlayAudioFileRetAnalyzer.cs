/*
 * Returns the second comma-separated field of a 200 OK body after trailing newline characters are
 * trimmed, so "1,5" gives "5". Another status, or a body without a comma, gives null.
 */
using System;
using System.Linq;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class PlayAudioFileRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            if (statusCode == HttpStatusCode.OK)
            {
                string cgiString = cgi?.TrimEnd(Environment.NewLine.ToArray());
                if (cgiString.Contains(","))
                {
                    string[] strings = cgiString.Split(',');

                    string status = strings[0];
                    return strings[1];
                }
            }

            return default;
        }
    }
}
