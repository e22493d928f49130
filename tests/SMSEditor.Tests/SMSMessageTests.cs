using System;
using System.Globalization;
using System.Threading;
using SMSEditor;
using Xunit;

namespace SMSEditor.Tests
{
    /// <summary>
    /// The download builds each SMSMessage from a time the helper has written with
    /// DateTime.ToString() in the current culture; SMSMessage must read it back in that culture.
    /// </summary>
    public class SMSMessageTests
    {
        private static SMSMessage Received(string received)
        {
            return new SMSMessage("Anna Berg", "Are we still on for Friday?", "+1(555) 201 3344", "10001", "1",
                DateTime.Now.Date.ToString(), false, received, string.Empty, "GK");
        }

        [Fact]
        public void ReceivedTimeWrittenInADayFirstCultureKeepsItsDate()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                DateTime received = new DateTime(2024, 3, 11, 18, 15, 0);

                Assert.Equal(received, Received(received.ToString()).Received);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void UnreadableReceivedTimeFailsTheMessage()
        {
            Assert.Throws<FormatException>(() => Received("20240311T181500"));
        }
    }
}
