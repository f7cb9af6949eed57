using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using CsAutomation;
using Xunit;

namespace CsAutomation.Tests
{
    public class CsLoggerTests
    {
        [Fact]
        public void WriteAppendsATimedLineToTheLogUnderApplicationData()
        {
            string message = "logged " + Guid.NewGuid();
            csLogger.Write(message);

            // Read by reflection, so renaming the private field breaks this test.
            string folder = (string)typeof(csLogger).GetField("m_exePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder);
            string log = File.ReadAllText(folder + "\\log.txt");
            // Time fields carry no leading zero, as in "[9:5:3:42]".
            string unpadded = @"(0|[1-9]\d*)";
            // Multiline $ matches only before \n, so a CRLF line ends in \r.
            Assert.Matches(new Regex("^\\[" + unpadded + ":" + unpadded + ":" + unpadded + ":" + unpadded + "\\] : " + Regex.Escape(message) + "\r?$", RegexOptions.Multiline), log);
        }
    }
}
