using System.Net;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    // Interface of CGI ret analyzer.
    public interface ICgiRetAnalyzer
    {
        // CGI command analysis.
        // [ARGUMENTS]
        //  cgi                  : CGI name.
        //  statusCode           : HTTP response status code.
        //  authenticationErr    : if used basic authentication and authentication error occurred then true.
        // [RETURN VALUES]
        // Depending on execution result of command, this value is instance of InfoType corresponding to each commands.
        object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr);
    }
}
