/*
 * Declares the log message types and the handler signatures for log, connection-status and
 * controller-info events.
 */
namespace ThreeDWelding
{
    public enum EventsMsgType { Info, Warning, Error, Fatal, Title }

    public delegate void LogEventHandler(object source, LogEventArgs e);

    public delegate void ConnectionStatusChangedHandler(object source, ConnectionStatusChangedArgs e);

    public delegate void ScanControllerInfoHandler(object source, ScanControllerInfoArgs e);
}
