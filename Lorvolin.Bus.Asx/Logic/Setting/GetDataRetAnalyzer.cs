/*
 * Parses a 200 OK response made of lines into a dictionary. Each key is the text before a line's
 * first comma and its value is the rest of the line; any other status gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class GetDataRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            if (statusCode == HttpStatusCode.OK)
            {
                string[] strings = cgi?.Split(Environment.NewLine.ToArray());

                Dictionary<string, string> response = new Dictionary<string, string>();

                // Lines without a comma are skipped, including the empty pieces left by splitting
                // on each newline character.
                foreach (string type in strings)
                {
                    if (type.Contains(","))
                    {
                        string[] typeAndValue = type.Split(',');
                        // With more than one comma, the line is cut at the first comma only, so
                        // "Name,a,b" maps Name to "a,b".
                        if (typeAndValue.Length > 2)
                        {

                            int change = type.IndexOf(',');
                            string resType = type.Substring(0, change);
                            string resValue = type.Substring(change + 1);

                            // When a key repeats, the first value is kept and later ones are
                            // ignored.
                            if (!response.ContainsKey(resType))
                            {
                                response.Add(resType, resValue);
                            }
                        }
                        else
                        {
                            string resType = typeAndValue[0];
                            string resValue = typeAndValue[1];

                            if (!response.ContainsKey(resType))
                            {
                                response.Add(resType, resValue);
                            }
                        }
                    }
                }

                return response;
            }

            return default;
        }
    }
}
