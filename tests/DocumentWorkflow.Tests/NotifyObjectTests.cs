using System;
using System.Collections.Generic;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class NotifyObjectTests
    {
        [Fact]
        public void NameChangeRaisesBeforeNoticeThenChange()
        {
            var control = new TextWorkflowControl { Name = "stara" };
            var events = new List<string>();
            control.BeforePropertyChanged += (s, e) => events.Add("before " + e.PropertyName + " " + control.Name);
            control.PropertyChanged += (s, e) => events.Add(e.PropertyName + " " + control.Name);

            control.Name = "nowa";

            Assert.Equal(new[] { "before Name stara", "Name nowa", "Self nowa" }, events);
        }

        [Fact]
        public void ValidationOfPropertiesAndObject()
        {
            var loginInfo = new LoginInfo { UserName = "jan" };
            Assert.Equal(string.Empty, loginInfo["UserName"]);
            Assert.Null(loginInfo.Error);
            Assert.Throws<ArgumentException>(() => loginInfo["NoSuchProperty"]);
            Assert.Throws<ArgumentException>(() => loginInfo[""]);
            Assert.True(loginInfo.Validate());
        }
    }
}
