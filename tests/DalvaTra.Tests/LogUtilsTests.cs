/*
 * Sends NLog output to an in-memory target that keeps only the message text, then checks that
 * LogUtils writes a plain message as one entry and an exception as separate entries, first the
 * outer message and then the inner one.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;
using Quarefen.Utilities;
using Xunit;

namespace DalvaTra.Tests
{
    public class LogUtilsTests
    {
        [Fact]
        public void LogsMessagesAndExceptionsWithTheirInnerException()
        {
            MemoryTarget target = new MemoryTarget { Layout = "${message}" };
            // Replaces NLog's global configuration, and Trace as the lowest level lets every level
            // through, so Logs holds entries in call order.
            SimpleConfigurator.ConfigureForTargetLogging(target, LogLevel.Trace);

            LogUtils.LogMessage("rating read");
            LogUtils.LogException(new InvalidOperationException("outer fault", new TimeoutException("inner fault")));

            Assert.Equal("rating read", target.Logs[0]);
            Assert.Contains("outer fault", target.Logs[1]);
            Assert.Contains("inner fault", target.Logs[2]);
        }
    }
}
