/*
 * Checks the change notifications and validation of the workflow types: the order of the
 * before-change and change events, that each setting raises an event carrying its own property
 * name, and how the data-error indexer answers for known, unknown and empty property names.
 */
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
            // Each handler logs the Name it reads while it runs, so the log shows that
            // BeforePropertyChanged fires while the old value is still in place and
            // PropertyChanged fires after the new one is stored.
            control.BeforePropertyChanged += (s, e) => events.Add("before " + e.PropertyName + " " + control.Name);
            control.PropertyChanged += (s, e) => events.Add(e.PropertyName + " " + control.Name);

            control.Name = "nowa";

            // The expected log also holds a second PropertyChanged named Self after the Name
            // event, so a handler that counts events sees two for each change of Name.
            Assert.Equal(new[] { "before Name stara", "Name nowa", "Self nowa" }, events);
        }

        [Fact]
        public void ControlSettingsAnnounceTheirOwnNames()
        {
            var text = new TextWorkflowControl { Name = "uwagi" };
            var real = new RealWorkflowControl { Name = "kurs" };
            var decimalControl = new DecimalWorkflowControl { Name = "kwota" };
            var events = new List<string>();
            text.PropertyChanged += (s, e) => events.Add("text " + e.PropertyName);
            real.PropertyChanged += (s, e) => events.Add("real " + e.PropertyName);
            decimalControl.PropertyChanged += (s, e) => events.Add("decimal " + e.PropertyName);

            text.MaxLength = 120;
            text.MultiLine = 3;
            text.ScrollBars = ScrollBarsType.Both;
            real.NumberDecimal = 4;
            decimalControl.NumberDecimal = 3;

            // Each entry pairs the sender with the property name, so a setter that reported a
            // sibling property's name, or raised the event on another control, would fail this
            // list.
            Assert.Equal(new[] { "text MaxLength", "text MultiLine", "text ScrollBars", "real NumberDecimal", "decimal NumberDecimal" }, events);

            var tableList = new MultiLineControlList();
            var position = new Position();
            events.Clear();
            tableList.PropertyChanged += (s, e) => events.Add("list " + e.PropertyName);
            position.PropertyChanged += (s, e) => events.Add("position " + e.PropertyName);
            tableList.Values = new System.Collections.ObjectModel.ObservableCollection<ListControlValue>();
            position.RelatedEmployees = new System.Collections.ObjectModel.ObservableCollection<EmployeeSummary>();
            Assert.Equal(new[] { "list Values", "position RelatedEmployees" }, events);
        }

        [Fact]
        public void ValidationOfPropertiesAndObject()
        {
            var loginInfo = new LoginInfo { UserName = "jan" };
            Assert.Equal(string.Empty, loginInfo["UserName"]);
            Assert.Null(loginInfo.Error);
            // A known property with a valid value gives an empty string, while an unknown or empty
            // property name is expected to throw ArgumentException rather than return a message.
            Assert.Throws<ArgumentException>(() => loginInfo["NoSuchProperty"]);
            Assert.Throws<ArgumentException>(() => loginInfo[""]);
            Assert.True(loginInfo.Validate());
        }
    }
}
