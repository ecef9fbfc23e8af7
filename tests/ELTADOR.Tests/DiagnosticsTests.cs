/*
 * Checks FileLogger.LogErrorMessage: each call appends one line ending in " - " and the message,
 * and once the file has grown past one megabyte (padded directly with 1 MiB of 'x') the next call
 * starts the file over, so only the new line is left.
 */
using System;
using System.IO;
using ELTADOR.Framework.Diagnostics;
using Xunit;

namespace ELTADOR.Tests
{
    public class FileLoggerTests
    {
        [Fact]
        public void LogErrorMessageAppendsAndStartsOverPastOneMegabyte()
        {
            // A GUID in the name keeps parallel runs from sharing a log; the finally block deletes
            // it even when an assert fails.
            string log = Path.Combine(Path.GetTempPath(), "eltador-" + Guid.NewGuid().ToString("N") + ".log");
            try
            {
                FileLogger.LogErrorMessage(log, "first");
                FileLogger.LogErrorMessage(log, "second");
                string[] lines = File.ReadAllLines(log);
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(" - first", lines[0]);
                Assert.EndsWith(" - second", lines[1]);

                File.AppendAllText(log, new string('x', 1024 * 1024));
                FileLogger.LogErrorMessage(log, "third");
                lines = File.ReadAllLines(log);
                Assert.EndsWith(" - third", Assert.Single(lines));
            }
            finally
            {
                File.Delete(log);
            }
        }
    }
}
