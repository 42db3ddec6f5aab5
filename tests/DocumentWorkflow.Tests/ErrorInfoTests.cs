/*
 * Checks that ErrorInfo.Message joins an exception's message with its inner exceptions' messages,
 * outermost first, with no separator of its own, and returns an empty string for null.
 */
using System;
using OptimaSDKLib.Utils;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class ErrorInfoTests
    {
        [Fact]
        public void MessageJoinsExceptionWithItsInnerOnes()
        {
            var e = new InvalidOperationException("outer. ",
                new ArgumentException("middle. ", new Exception("inner")));
            Assert.Equal("outer. middle. inner", ErrorInfo.Message(e));
            Assert.Equal("", ErrorInfo.Message(null));
        }
    }
}
