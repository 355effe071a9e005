/*
 * Provides NLog-based logging helpers and a switch that sets the serialization format of a WCF
 * REST response.
 */
using System;
using NLog;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace Quarefen.Utilities
{
    public static class LogUtils
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        public static void LogMessage(string Message)
        {
            // Checking the level first skips the call entirely when tracing is off.
            if (Log.IsTraceEnabled)
                Log.Trace(Message);
        }

        public static void LogException(Exception ex)
        {
            if (Log.IsErrorEnabled)
            {
                Log.Error("Exception : {0}", ex.Message);

                // Each exception produces two Error entries: the bare message above, then the
                // message with the inner message, if any, and the stack trace.
                if (ex.InnerException != null)
                    Log.Error("Exception : {0} {1} \t Inner Exception : {2} {3} \t Stack trace : {4}", ex.Message, Environment.NewLine,
                        ex.InnerException.Message, Environment.NewLine, ex.StackTrace);
                else
                    Log.Error("Exception : {0} {1} \t Stack trace : {2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }
        }
    }

    public class Utils
    {
        public void ExtractFormat(string format)
        {
            // The match is exact and case-sensitive: "json" or an empty value gives JSON, and any
            // other text, such as "JSON" or "xml", gives XML. WebOperationContext.Current must
            // exist, so call this only inside a WCF operation.
            if (!string.IsNullOrEmpty(format))
            {
                if (format == "json")
                {
                    
                        WebOperationContext.Current.OutgoingResponse.Format = WebMessageFormat.Json;
                }
                else
                    WebOperationContext.Current.OutgoingResponse.Format = WebMessageFormat.Xml;
            }
            else
                WebOperationContext.Current.OutgoingResponse.Format = WebMessageFormat.Json;
        }
    }
}
