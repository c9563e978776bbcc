using System.Diagnostics;

namespace Intel.PROSet.CommonInterface
{
    /// <summary>
    /// Writes the utility's trace lines to the trace listeners.
    /// </summary>
    public class TraceObj
    {
        public void Info(string strMessage)
        {
            Trace.TraceInformation(strMessage);
        }

        public void Error(string strMessage)
        {
            Trace.TraceError(strMessage);
        }
    }
}
