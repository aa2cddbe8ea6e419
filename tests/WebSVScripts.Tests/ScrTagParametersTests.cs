using System;
using System.Collections.Generic;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.AppClient;
using Kernel.Logic.Util;
using Kernel.Tag;
using SmartView.CustomLogic;
using Xunit;

namespace WebSVScripts.Tests
{
    public class ScrTagParametersTests
    {
        /// <summary>
        /// Replaces any record of the same name with fresh fields, so every test starts from Value
        /// 10, MinValue 0, MaxValue 100, InitialValue 5, EngUnits bar and RetentiveValue true, with
        /// Simulation left false.
        /// </summary>
        private static string AddTag(string name)
        {
            TagTable.Tags[name] = new TagRecord { Name = name, Value = "10", MinValue = "0", MaxValue = "100", InitialValue = "5", EngUnits = "bar", Description = "Main pump", RetentiveValue = true };
            return name;
        }

        #region SCREEN TAGS

        [Fact]
        public void ScreenTagsAreBoundByNameInAnyCase()
        {
            ScrTagParameters logic = new ScrTagParameters();
            logic.setScreenTag("tag", new ScriptTagWrapper(AddTag("CaseTag")));
            logic.setScreenTag("IBKGCOLOR", new ScriptTagWrapper(AddTag("CaseColour")));
            // Binds a name other than Tag or iBkgColor; the test expects getScreenTag to keep
            // nothing for it.
            logic.setScreenTag("Other", new ScriptTagWrapper("CaseTag"));

            Assert.Equal("CaseTag", logic.getScreenTag("TAG")._Name);
            Assert.Equal("CaseColour", logic.getScreenTag("iBkgColor")._Name);
            Assert.Null(logic.getScreenTag("Other"));
        }

        [Fact]
        public void ScreenTagValueReadsTheBoundTag()
        {
            ScrTagParameters logic = new ScrTagParameters();
            logic.setScreenTag("Tag", new ScriptTagWrapper(AddTag("ValueTag")));

            Assert.Equal("0", logic.getScreenTagValue("#Tag.MinValue"));
            Assert.Equal("10", logic.getScreenTagValue("#Tag"));
            // Expects null, not a KeyNotFoundException from TagTable, when the screen tag was
            // never bound.
            Assert.Null(logic.getScreenTagValue("#Other.MinValue"));
        }

        [Fact]
        public void BindingAnotherTagFiresChangingAndChangedOnce()
        {
            ScrTagParameters logic = new ScrTagParameters();
            List<string> calls = new List<string>();
            logic.RegisterOnScreenTagChanging(screenTag => calls.Add("changing " + screenTag));
            logic.RegisterOnScreenTagChanged(screenTag => calls.Add("changed " + screenTag));

            logic.setScreenTag("Tag", new ScriptTagWrapper(AddTag("EventTag")));
            // Binds the same tag name a second time; the test expects this to raise no second pair
            // of events.
            logic.setScreenTag("Tag", new ScriptTagWrapper("EventTag"));

            Assert.Equal(new[] { "changing Tag", "changed Tag" }, calls);
        }

        [Fact]
        public void AHandlerRegisteredTwiceIsCalledOnceAndNotAfterUnregister()
        {
            ScrTagParameters logic = new ScrTagParameters();
            List<string> calls = new List<string>();
            Kernel.Tag.Interfaces.ScreenTagChangedHandler handler = screenTag => calls.Add(screenTag);
            logic.RegisterOnScreenTagChanged(handler);
            logic.RegisterOnScreenTagChanged(handler);

            logic.setScreenTag("Tag", new ScriptTagWrapper(AddTag("RegisterTag")));
            // After unregistering, the second binding must not reach the handler, so only one call
            // is recorded.
            logic.UnregisterOnScreenTagChanged(handler);
            logic.setScreenTag("Tag", new ScriptTagWrapper(AddTag("RegisterOther")));

            Assert.Equal(new[] { "Tag" }, calls);
        }

        #endregion

        #region OPEN

        [Fact]
        public void OpeningFillsTheScreenFromTheTag()
        {
            TagTable.Tags["OpenColour"] = new TagRecord { Name = "OpenColour", Value = "Red" };
            // The command queue is static and shared by every test, so the test compares against
            // the count taken before opening.
            int startups = RunServiceClientHelper.Commands.Count;

            Screen screen = Screen.Open<ScrTagParameters>(AddTag("OpenTag"), "OpenColour");

            string[] texts = new string[6];
            for (int i = 0; i < 6; i++)
            {
                texts[i] = ((ITextBox)screen.Document.Objects["TextBox" + (i + 1)]).Text;
            }
            // TextBox1 to TextBox6 are expected to show MinValue, MaxValue, InitialValue,
            // EngUnits, Description and Value, in that order, matching the fields set by AddTag.
            Assert.Equal(new[] { "0", "100", "5", "bar", "Main pump", "10" }, texts);
            Assert.True(((ICheckBox)screen.Document.Objects["CheckBox1"]).IsChecked);
            Assert.Equal("OpenTag", ((ILabel)screen.Document.Objects["Label1"]).Text);
            // The fill comes from the colour tag's Value, which Screen.Open binds as iBkgColor.
            Assert.Equal("Red", ((IRectangle)screen.Document.Objects["Rectangle1"]).Fill);
            Assert.True(RunServiceClientHelper.Commands.Count > startups);
        }

        [Fact]
        public void OpeningWithoutAColourTagLeavesTheFillEmpty()
        {
            // With no colour tag, Screen.Open skips binding iBkgColor, so Rectangle1 keeps its
            // default null Fill.
            Screen screen = Screen.Open<ScrTagParameters>(AddTag("NoColourTag"));

            Assert.Null(((IRectangle)screen.Document.Objects["Rectangle1"]).Fill);
            Assert.Equal("NoColourTag", ((ILabel)screen.Document.Objects["Label1"]).Text);
        }

        #endregion

        #region BUTTONS

        [Theory]
        [InlineData("Button2", "TextBox1", "MinValue", "2.5")]
        [InlineData("Button3", "TextBox2", "MaxValue", "250")]
        [InlineData("Button4", "TextBox3", "InitialValue", "7")]
        [InlineData("Button5", "TextBox4", "EngUnits", "psi")]
        [InlineData("Button6", "TextBox5", "Description", "Spare pump")]
        public void ATextBoxButtonChangesItsMember(string button, string textBox, string member, string text)
        {
            // The tag name includes the button so that each row of the theory uses its own tag.
            string tag = AddTag("Text" + button);
            Screen screen = Screen.Open<ScrTagParameters>(tag);

            ((ITextBox)screen.Document.Objects[textBox]).Text = text;
            screen.Click(button);

            Assert.Equal(text, TagTable.Read(tag + "." + member));
            // A freshly opened screen on the same tag must show the written member, which checks
            // the value on open as well as in the table.
            Assert.Equal(text, ((ITextBox)Screen.Open<ScrTagParameters>(tag).Document.Objects[textBox]).Text);
        }

        [Fact]
        public void Button7ChangesTheValue()
        {
            Screen screen = Screen.Open<ScrTagParameters>(AddTag("ValueButtonTag"));

            ((ITextBox)screen.Document.Objects["TextBox6"]).Text = "42";
            screen.Click("Button7");

            Assert.Equal("42", TagTable.Tags["ValueButtonTag"].Value);
        }

        [Fact]
        public void Button8ChangesTheRetentiveValue()
        {
            Screen screen = Screen.Open<ScrTagParameters>(AddTag("RetentiveTag"));

            ((ICheckBox)screen.Document.Objects["CheckBox1"]).IsChecked = false;
            screen.Click("Button8");

            Assert.False(TagTable.Tags["RetentiveTag"].RetentiveValue);
        }

        [Fact]
        public void Button9StartsAndStopsTheSimulation()
        {
            Screen screen = Screen.Open<ScrTagParameters>(AddTag("SimulationTag"));
            ICheckBox simulate = (ICheckBox)screen.Document.Objects["CheckBox2"];

            // Checking CheckBox2 and clicking should set Simulation; clearing it and clicking
            // again should reset it.
            simulate.IsChecked = true;
            screen.Click("Button9");
            Assert.True(TagTable.Tags["SimulationTag"].Simulation);

            simulate.IsChecked = false;
            screen.Click("Button9");
            Assert.False(TagTable.Tags["SimulationTag"].Simulation);
        }

        [Fact]
        public void ANumberThatCannotBeReadLeavesTheTagUnchanged()
        {
            Screen screen = Screen.Open<ScrTagParameters>(AddTag("BadNumberTag"));

            ((ITextBox)screen.Document.Objects["TextBox1"]).Text = "abc";

            // Click invokes the handler with DoNotWrapExceptions, so the FormatException arrives
            // unwrapped and Refresh is not reached.
            Assert.Throws<FormatException>(() => screen.Click("Button2"));
            // MinValue must still hold the "0" set by AddTag after the failed click.
            Assert.Equal("0", TagTable.Tags["BadNumberTag"].MinValue);
        }

        #endregion
    }
}
