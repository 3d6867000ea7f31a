/*
 * Line-based log sink the update routines send all their messages through.
 */
namespace IxmeFen.Func
{
  public interface IFuncLogger
  {
    string LogFile { get; }

    void WriteLine(string logLine);
  }
}
