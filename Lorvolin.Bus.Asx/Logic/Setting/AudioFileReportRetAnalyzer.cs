/*
 * Turns a 200 OK response made of key=value lines into an object with PlayState, FileNo, Level and
 * AudioOutMute strings; any other status gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;
using static System.Net.Mime.MediaTypeNames;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class AudioFileReportRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            if (statusCode == HttpStatusCode.OK)
            {
                string[] strings = cgi?.Split(Environment.NewLine.ToArray());

                Dictionary<string , string > analyzeData = new Dictionary<string , string >();

                // Lines without '=' are skipped, including the empty pieces left by splitting on
                // each newline character.
                for (int i = 0; i < strings.Length; i++)
                {
                    string str = strings[i];
                    if (str.Contains("="))
                    {
                        // Only the first two pieces are used, so "Level=1=2" stores Level as "1".
                        string[] splitStr = str.Split('=');
                        string key = splitStr[0];
                        string value = splitStr[1];
                        // Each key may appear only once in the body, because Add throws when a key
                        // repeats.
                        analyzeData.Add(key, value);
                    }
                }
                // All four keys must be present in the body, since the indexer throws for any key
                // that is missing.
                return new { PlayState = analyzeData["PlayState"], FileNo = analyzeData["FileNo"], Level = analyzeData["Level"], AudioOutMute = analyzeData["AudioOutMute"] };
            }

            return default;
        }
    }
}
