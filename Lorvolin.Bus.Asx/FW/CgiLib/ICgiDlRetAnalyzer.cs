using System.Net;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    // Interface of CGI ret analyzer.
    public interface ICgiDlRetAnalyzer
    {
        // CGI command analysis.
        // [ARGUMENTS]
        //  cgi                  : CGI name.
        //  aryHttpBody          : HTTP response body.
        //  statusCode           : HTTP response status code.
        //  authenticationErr    : if used basic authentication and authentication error occurred then true.
        // [RETURN VALUES]
        // Depending on execution result of command, this value is instance of InfoType corresponding to each commands.
        object Analyze(string cgi, byte[] aryHttpBody, HttpStatusCode statusCode, bool authenticationErr);
    }
}
