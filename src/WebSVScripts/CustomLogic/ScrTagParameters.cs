/*
 * Backs a screen that edits the parameters of one tag. It binds the screen's controls by name,
 * holds two screen-tag slots (Tag and iBkgColor) that the runtime fills through setScreenTag, and
 * raises changing and changed events around each replacement of a slot. Document must be set
 * before any handler runs, and Tag holds ScriptTagWrapper.Default until setScreenTag replaces it.
 * OnOpen copies the tag's MinValue, MaxValue, InitialValue, EngUnits, Description, value and
 * RetentiveValue into the controls, and each Button2 to Button8 MouseUp handler writes one edited
 * field back. Button9 starts or stops simulation of the tag, and the GetTags, GetScreenTags and
 * Func methods return subscribed tag properties or computed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PHIFunctionLibrary;
using PHIFunctionLibrary.Libs;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Graphics.Objects.ScriptObjects.Wrapper;
using Kernel.Tag;
using Kernel.Tag.Interfaces;
using Kernel;
using Kernel.AppClient;
using Kernel.Logic;
using Kernel.Logic.Util;


namespace SmartView.CustomLogic
{
    /// <summary>
    /// Implements IDocumentLogic so the runtime can call OnOpen, Startup and the MouseUp handlers
    /// on it. All control fields stay null until the Document setter runs, so every handler that
    /// touches a control depends on that setter having run first.
    /// </summary>
    public class ScrTagParameters : IDocumentLogic
    {
        /// <summary>
        /// Screen-tag slot for the edited tag. It starts as ScriptTagWrapper.Default, so member
        /// reads before setScreenTag("Tag", ...) go against the default wrapper.
        /// </summary>
        private Kernel.Tag.ScriptTagWrapper m_Tag = Kernel.Tag.ScriptTagWrapper.Default;
        /// <summary>
        /// Second screen-tag slot, read by the expression method that returns iBkgColor.Value. Like
        /// m_Tag, it starts as ScriptTagWrapper.Default.
        /// </summary>
        private Kernel.Tag.ScriptTagWrapper m_iBkgColor = Kernel.Tag.ScriptTagWrapper.Default;
        /// <summary>
        /// Static, so it is shared by every instance of this class: whichever instance last had
        /// Document set decides the window that all the static Window members act on.
        /// </summary>
        private static IGWindow m_oWindow;
        /// <summary>
        /// Control references from here down are filled only by the Document setter. Each is looked
        /// up by its designer name, so renaming a control on the screen without changing the
        /// matching string leaves the field null.
        /// </summary>
        private IRectangle m_Rectangle1;
        private IMultitagViewer m_MultiTagViewer1;
        private IButton m_Button1;
        private IButton m_Button2;
        private ITextBox m_TextBox1;
        private IButton m_Button3;
        private ITextBox m_TextBox2;
        private IButton m_Button4;
        private ITextBox m_TextBox3;
        private ILabel m_Label12;
        private ILabel m_Label1;
        private IButton m_Button5;
        private ITextBox m_TextBox4;
        private IButton m_Button6;
        private ITextBox m_TextBox5;
        private IButton m_Button7;
        private ITextBox m_TextBox6;
        private ICheckBox m_CheckBox1;
        private IButton m_Button8;
        private ICheckBox m_CheckBox2;
        private IButton m_Button9;

        /// <summary>
        /// Write-only binding point that the runtime uses to hand over the screen. Setting it again
        /// re-resolves every control and replaces the shared window.
        /// </summary>
        public IGDocumentWrapper Document
        {
            set
            {
                // Assigns the static window, so it also changes what Width, Height, Close and the
                // other static members act on for every other instance.
                ScrTagParameters.m_oWindow = value.getWindow();
                // Each lookup result is cast to a control interface. A null lookup result stays
                // null after the cast, but an object of a different type throws
                // InvalidCastException and stops the remaining assignments.
                this.m_Rectangle1 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle1");
                this.m_MultiTagViewer1 = (IMultitagViewer)value.getScriptGraphicObjectByName("MultiTagViewer1");
                this.m_Button1 = (IButton)value.getScriptGraphicObjectByName("Button1");
                this.m_Button2 = (IButton)value.getScriptGraphicObjectByName("Button2");
                this.m_TextBox1 = (ITextBox)value.getScriptGraphicObjectByName("TextBox1");
                this.m_Button3 = (IButton)value.getScriptGraphicObjectByName("Button3");
                this.m_TextBox2 = (ITextBox)value.getScriptGraphicObjectByName("TextBox2");
                this.m_Button4 = (IButton)value.getScriptGraphicObjectByName("Button4");
                this.m_TextBox3 = (ITextBox)value.getScriptGraphicObjectByName("TextBox3");
                this.m_Label12 = (ILabel)value.getScriptGraphicObjectByName("Label12");
                this.m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
                this.m_Button5 = (IButton)value.getScriptGraphicObjectByName("Button5");
                this.m_TextBox4 = (ITextBox)value.getScriptGraphicObjectByName("TextBox4");
                this.m_Button6 = (IButton)value.getScriptGraphicObjectByName("Button6");
                this.m_TextBox5 = (ITextBox)value.getScriptGraphicObjectByName("TextBox5");
                this.m_Button7 = (IButton)value.getScriptGraphicObjectByName("Button7");
                this.m_TextBox6 = (ITextBox)value.getScriptGraphicObjectByName("TextBox6");
                this.m_CheckBox1 = (ICheckBox)value.getScriptGraphicObjectByName("CheckBox1");
                this.m_Button8 = (IButton)value.getScriptGraphicObjectByName("Button8");
                this.m_CheckBox2 = (ICheckBox)value.getScriptGraphicObjectByName("CheckBox2");
                this.m_Button9 = (IButton)value.getScriptGraphicObjectByName("Button9");
            }
        }

        #region WINDOW
        /// <summary>
        /// Access to the script object Window
        /// </summary>
        static IGWindow Window
        {
            // Returns null until some instance has had Document set.
            get { return ScrTagParameters.m_oWindow; }
        }

        /// <summary>
        /// Property Width of script object Window
        /// </summary>        
        static double Width
        {
            // Both accessors dereference m_oWindow directly, so using them before any Document set
            // throws NullReferenceException; the same holds for Height, Left, Top and Title below.
            set { ScrTagParameters.m_oWindow.Width = value; }
            get { return ScrTagParameters.m_oWindow.Width; }
        }

        /// <summary>
        /// Property Height of script object Window
        /// </summary>        
        static double Height
        {
            set { ScrTagParameters.m_oWindow.Height = value; }
            get { return ScrTagParameters.m_oWindow.Height; }
        }

        /// <summary>
        /// Property Left of script object Window
        /// </summary>        
        static double Left
        {
            set { ScrTagParameters.m_oWindow.Left = value; }
            get { return ScrTagParameters.m_oWindow.Left; }
        }

        /// <summary>
        /// Property Top of script object Window
        /// </summary>        
        static double Top
        {
            set { ScrTagParameters.m_oWindow.Top = value; }
            get { return ScrTagParameters.m_oWindow.Top; }
        }

        /// <summary>
        /// Property Title of script object Window
        /// </summary>        
        static string Title
        {
            set { ScrTagParameters.m_oWindow.Title = value; }
            get { return ScrTagParameters.m_oWindow.Title; }
        }

        /// <summary>
        /// Method Maximize of script object Window
        /// </summary>        
        static void Maximize()
        {
            // Maximize, Minimize, Restore, Close and Print all forward to the shared window and
            // need Document to have been set on some instance first.
            m_oWindow.Maximize();
        }

        /// <summary>
        /// Method Minimize of script object Window
        /// </summary>        
        static void Minimize()
        {
            m_oWindow.Minimize();
        }

        /// <summary>
        /// Method Restore of script object Window
        /// </summary>        
        static void Restore()
        {
            m_oWindow.Restore();
        }

        /// <summary>
        /// Method Close of script object Window
        /// </summary>        
        static void Close()
        {
            m_oWindow.Close();
        }

        /// <summary>
        /// Method Print of script object Window
        /// </summary>        
        static void Print(string title)
        {
            // The title string is passed through unchanged to the window's Print.
            m_oWindow.Print(title);
        }
        #endregion

        #region RECTANGLE1
        /// <summary>
        /// Access to the script object Rectangle1
        /// </summary>
        private IRectangle Rectangle1
        {
            get { return m_Rectangle1; }
        }
        #endregion

        #region MULTITAGVIEWER1
        /// <summary>
        /// Access to the script object MultiTagViewer1
        /// </summary>
        private IMultitagViewer MultiTagViewer1
        {
            get { return m_MultiTagViewer1; }
        }
        #endregion

        #region BUTTON1
        /// <summary>
        /// Access to the script object Button1
        /// </summary>
        private IButton Button1
        {
            get { return m_Button1; }
        }
        #endregion

        #region BUTTON2
        /// <summary>
        /// Access to the script object Button2
        /// </summary>
        private IButton Button2
        {
            get { return m_Button2; }
        }
        #endregion

        #region TEXTBOX1
        /// <summary>
        /// Access to the script object TextBox1
        /// </summary>
        private ITextBox TextBox1
        {
            get { return m_TextBox1; }
        }
        #endregion

        #region BUTTON3
        /// <summary>
        /// Access to the script object Button3
        /// </summary>
        private IButton Button3
        {
            get { return m_Button3; }
        }
        #endregion

        #region TEXTBOX2
        /// <summary>
        /// Access to the script object TextBox2
        /// </summary>
        private ITextBox TextBox2
        {
            get { return m_TextBox2; }
        }
        #endregion

        #region BUTTON4
        /// <summary>
        /// Access to the script object Button4
        /// </summary>
        private IButton Button4
        {
            get { return m_Button4; }
        }
        #endregion

        #region TEXTBOX3
        /// <summary>
        /// Access to the script object TextBox3
        /// </summary>
        private ITextBox TextBox3
        {
            get { return m_TextBox3; }
        }
        #endregion

        #region LABEL12
        /// <summary>
        /// Access to the script object Label12
        /// </summary>
        private ILabel Label12
        {
            get { return m_Label12; }
        }
        #endregion

        #region LABEL1
        /// <summary>
        /// Access to the script object Label1
        /// </summary>
        private ILabel Label1
        {
            get { return m_Label1; }
        }
        #endregion

        #region BUTTON5
        /// <summary>
        /// Access to the script object Button5
        /// </summary>
        private IButton Button5
        {
            get { return m_Button5; }
        }
        #endregion

        #region TEXTBOX4
        /// <summary>
        /// Access to the script object TextBox4
        /// </summary>
        private ITextBox TextBox4
        {
            get { return m_TextBox4; }
        }
        #endregion

        #region BUTTON6
        /// <summary>
        /// Access to the script object Button6
        /// </summary>
        private IButton Button6
        {
            get { return m_Button6; }
        }
        #endregion

        #region TEXTBOX5
        /// <summary>
        /// Access to the script object TextBox5
        /// </summary>
        private ITextBox TextBox5
        {
            get { return m_TextBox5; }
        }
        #endregion

        #region BUTTON7
        /// <summary>
        /// Access to the script object Button7
        /// </summary>
        private IButton Button7
        {
            get { return m_Button7; }
        }
        #endregion

        #region TEXTBOX6
        /// <summary>
        /// Access to the script object TextBox6
        /// </summary>
        private ITextBox TextBox6
        {
            get { return m_TextBox6; }
        }
        #endregion

        #region CHECKBOX1
        /// <summary>
        /// Access to the script object CheckBox1
        /// </summary>
        private ICheckBox CheckBox1
        {
            get { return m_CheckBox1; }
        }
        #endregion

        #region BUTTON8
        /// <summary>
        /// Access to the script object Button8
        /// </summary>
        private IButton Button8
        {
            get { return m_Button8; }
        }
        #endregion

        #region CHECKBOX2
        /// <summary>
        /// Access to the script object CheckBox2
        /// </summary>
        private ICheckBox CheckBox2
        {
            get { return m_CheckBox2; }
        }
        #endregion

        #region BUTTON9
        /// <summary>
        /// Access to the script object Button9
        /// </summary>
        private IButton Button9
        {
            get { return m_Button9; }
        }
        #endregion

        #region SCREENTAGS
        /// <summary>
        /// Replacing the tag goes through the setter so that listeners hear about it; the getter
        /// returns the current wrapper as is.
        /// </summary>
        private Kernel.Tag.ScriptTagWrapper Tag
        {
            get
            {
                return this.m_Tag;
            }
            set
            {
                // Only the _Name values are compared. Assigning a different wrapper that has the
                // same _Name is ignored completely: the old wrapper is kept and no events fire.
                // For example, if the slot holds a tag named "Area/Pump1", assigning another
                // wrapper named "Area/Pump1" changes nothing.
                if (this.m_Tag._Name != value._Name)
                {
                    // Changing fires while m_Tag still holds the old wrapper and Changed fires
                    // after the swap, so a Changing handler reads the old tag and a Changed
                    // handler reads the new one.
                    this.OnScreenTagChanging("Tag");
                    this.m_Tag = value;
                    this.OnScreenTagChanged("Tag");
                }
            }
        }

        /// <summary>
        /// Same replace-and-notify pattern as Tag, for the background-colour slot; the event
        /// argument is "iBkgColor".
        /// </summary>
        private Kernel.Tag.ScriptTagWrapper iBkgColor
        {
            get
            {
                return this.m_iBkgColor;
            }
            set
            {
                // As with Tag, a new wrapper with an equal _Name leaves the old one in place and
                // raises no events.
                if (this.m_iBkgColor._Name != value._Name)
                {
                    this.OnScreenTagChanging("iBkgColor");
                    this.m_iBkgColor = value;
                    this.OnScreenTagChanged("iBkgColor");
                }
            }
        }


        /// <summary>
        /// Runtime entry point for filling the slots by name. Names outside the two known ones are
        /// ignored without error.
        /// </summary>
        public void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag)
        {
            // ToUpper makes the match case-insensitive, so "tag", "Tag" and "TAG" all select the
            // Tag slot. A null varName throws NullReferenceException here.
            switch (varName.ToUpper())
            {
                case "TAG":
                    Tag = tag;
                    break;
                case "IBKGCOLOR":
                    iBkgColor = tag;
                    break;
            }
        }

        /// <summary>
        /// Reads a slot by name with the same case-insensitive matching as setScreenTag;
        /// getScreenTagValue relies on it to resolve the first segment of an expression.
        /// </summary>
        public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
        {
            switch (varName.ToUpper())
            {
                case "TAG":
                    return Tag;
                case "IBKGCOLOR":
                    return iBkgColor;
                default:
                    // An unknown name yields null rather than an exception, which callers then
                    // dereference at their own risk.
                    return null;
            }
        }

        /// <summary>
        /// Turns an expression such as "#Tag.MinValue" into a runtime member path and returns what
        /// ScreenTagItem.NormalizeRuntimeCall makes of it. Any exception along the way, including
        /// an unknown slot name, ends in a null return.
        /// </summary>
        public object getScreenTagValue(string screenTagExpr)
        {
            string[] exprSplited;
            string membersExpr;
            try
            {
                // Starts with the whole expression as the only segment, so an expression without
                // dots still yields one segment.
                exprSplited = new string[] { screenTagExpr };
                // With a dot present, "#Tag.MinValue" becomes ["#Tag", "MinValue"]; the first
                // segment names the slot and the rest are member names.
                if (screenTagExpr.Contains('.'))
                    exprSplited = screenTagExpr.Split('.');
                //First split the tag path using / and get only the tag name, omiting complete tag path
                string screenTagName = this.getScreenTag(exprSplited[0].Replace("#", ""))._Name.Split('/').Last();

                // Example: if the Tag slot holds a tag named "Area/Pump1", the first segment
                // "#Tag" becomes "Tag" (every '#' is removed), resolves to that wrapper, and keeps
                // only "Pump1". An unknown slot returns null from getScreenTag, and the ._Name
                // access then throws into the empty catch.
                membersExpr = screenTagName;
                if (exprSplited.Length > 1)
                {
                    // Rejoins the remaining segments with dots after the resolved name, so
                    // ["#Tag", "MinValue"] becomes "Pump1.MinValue" and a plain "#Tag" stays
                    // "Pump1".
                    for (int i = 1; i < exprSplited.Length; i++)
                    {
                        membersExpr += "." + exprSplited[i];
                    }
                }

                // Any exception from NormalizeRuntimeCall is also swallowed by the catch below.
                return Kernel.Tag.ScreenTagItem.NormalizeRuntimeCall(membersExpr);
            }
            catch { }
            // Reached only when an exception was caught; the empty catch discards what went wrong,
            // so callers cannot tell a failed lookup from a null value.
            return null;
        }
        

        #region ON SCREEN TAG CHANGING

        /// <summary>
        /// The OnScreenTagChanging event handler registration.
        /// </summary>
        private ScreenTagChangingHandler ScreenTagChangingHandler;

        /// <summary>
        /// OnScreenTagChanging event.
        /// </summary>
        public event ScreenTagChangingHandler ScreenTagChanging
        {
            // Lock-free add: it reads the current delegate, builds the combined one, and publishes
            // it with CompareExchange only if the field still holds the value it read. If another
            // thread changed the field in between, it loops and retries with the newer value.
            add
            {
                ScreenTagChangingHandler onScreenTagChanging;
                // Snapshot of the field. CompareExchange later returns what the field actually
                // held, and the loop ends once that equals this snapshot, meaning the swap took
                // effect.
                ScreenTagChangingHandler current = this.ScreenTagChangingHandler;
                do
                {
                    onScreenTagChanging = current;
                    ScreenTagChangingHandler onScreenTagChanging2 = (ScreenTagChangingHandler)Delegate.Combine(onScreenTagChanging, value);
                    // Delegate.Combine with a null current value returns just the new handler, so
                    // the first subscription needs no special case.
                    current = System.Threading.Interlocked.CompareExchange<ScreenTagChangingHandler>(ref this.ScreenTagChangingHandler, onScreenTagChanging2, onScreenTagChanging);
                }
                while (current != onScreenTagChanging);
            }
            // Mirror of add, using Delegate.Remove. Removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one sets the field to null.
            remove
            {
                ScreenTagChangingHandler onScreenTagChanging;
                ScreenTagChangingHandler current = this.ScreenTagChangingHandler;
                do
                {
                    onScreenTagChanging = current;
                    // Delegate.Remove removes only the last occurrence of value from the list, so
                    // a handler added twice needs two removals.
                    ScreenTagChangingHandler value2 = (ScreenTagChangingHandler)Delegate.Remove(onScreenTagChanging, value);
                    current = System.Threading.Interlocked.CompareExchange<ScreenTagChangingHandler>(ref this.ScreenTagChangingHandler, value2, onScreenTagChanging);
                }
                while (current != onScreenTagChanging);
            }
        }

        /// <summary>
        /// Register to the OnScreenTagChanging event on the runtime.
        /// </summary>
        /// <param name="handler">The handler that will be registered to the event.</param>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // Registering first strips any existing entries that match the same method and target,
            // so calling this twice with the same handler still leaves exactly one subscription.
            if (this.ScreenTagChangingHandler != null)
            {
                // The null check only skips the scan when nothing is subscribed;
                // UnregisterOnScreenTagChanging repeats the same check itself.
                this.UnregisterOnScreenTagChanging(handler);
            }
            // Goes through the event's add accessor, so the compare-and-swap loop applies here
            // too.
            this.ScreenTagChanging += handler;
        }

        /// <summary>
        /// Remove registration of the handle from the OnScreenTagChanging event on the runtime.
        /// </summary>
        /// <param name="handler">The handler that will be unregistered to the event.</param>
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // Matches by Method and Target rather than by delegate identity, so a freshly created
            // delegate for the same method on the same object removes the earlier registration.
            if (this.ScreenTagChangingHandler != null)
            {
                // Iterates over a snapshot of the invocation list, so removing entries through the
                // event during the loop does not disturb the iteration.
                Delegate[] handlers = ScreenTagChangingHandler.GetInvocationList();
                foreach (Delegate del in handlers)
                {
                    // Every matching entry is removed, not just the first, because the loop
                    // continues after a match.
                    if (del.Method == handler.Method && del.Target == handler.Target) { this.ScreenTagChanging -= (ScreenTagChangingHandler)del; }
                }
            }
        }

        /// <summary>
        /// Function called when OnScreenTagChanging event is fired.
        /// </summary>
        /// <param name="screenTag">Name of the variable that is about to change</param>
        private void OnScreenTagChanging(string screenTag)
        {
            //Invoke the handlers
            if (this.ScreenTagChangingHandler != null)
            {
                // Invokes all subscribers synchronously, in subscription order, with the slot name
                // ("Tag" or "iBkgColor"). An exception from one handler stops the rest and
                // propagates into the slot setter before the slot is replaced.
                this.ScreenTagChangingHandler(screenTag);
            }
        }

        #endregion

        #region ON SCREEN TAG CHANGED

        /// <summary>
        /// The OnScreenTagChanged event handler registration.
        /// </summary>
        private ScreenTagChangedHandler ScreenTagChangedHandler;

        /// <summary>
        /// OnScreenTagChanged event.
        /// </summary>
        public event ScreenTagChangedHandler ScreenTagChanged
        {
            // Same lock-free Combine-and-CompareExchange loop as ScreenTagChanging, applied to the
            // changed-event field.
            add
            {
                ScreenTagChangedHandler onScreenTagChanged;
                ScreenTagChangedHandler current = this.ScreenTagChangedHandler;
                do
                {
                    onScreenTagChanged = current;
                    ScreenTagChangedHandler onScreenTagChanged2 = (ScreenTagChangedHandler)Delegate.Combine(onScreenTagChanged, value);
                    current = System.Threading.Interlocked.CompareExchange<ScreenTagChangedHandler>(ref this.ScreenTagChangedHandler, onScreenTagChanged2, onScreenTagChanged);
                }
                while (current != onScreenTagChanged);
            }
            // Same lock-free removal loop as ScreenTagChanging; removing the last handler leaves
            // the field null.
            remove
            {
                ScreenTagChangedHandler onScreenTagChanged;
                ScreenTagChangedHandler current = this.ScreenTagChangedHandler;
                do
                {
                    onScreenTagChanged = current;
                    ScreenTagChangedHandler value2 = (ScreenTagChangedHandler)Delegate.Remove(onScreenTagChanged, value);
                    current = System.Threading.Interlocked.CompareExchange<ScreenTagChangedHandler>(ref this.ScreenTagChangedHandler, value2, onScreenTagChanged);
                }
                while (current != onScreenTagChanged);
            }
        }

        /// <summary>
        /// Register to the OnScreenTagChanged event on the runtime.
        /// </summary>
        /// <param name="handler">The handler that will be registered to the event.</param>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Same deduplicating registration as RegisterOnScreenTagChanging: matching entries are
            // removed first, then the handler is added once.
            if (this.ScreenTagChangedHandler != null)
            {
                this.UnregisterOnScreenTagChanged(handler);
            }
            this.ScreenTagChanged += handler;
        }

        /// <summary>
        /// Remove registration of the handle from the OnScreenTagChanged event on the runtime.
        /// </summary>
        /// <param name="handler">The handler that will be unregistered to the event.</param>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Removes every subscriber whose Method and Target equal those of the given handler,
            // scanning a snapshot of the invocation list.
            if (this.ScreenTagChangedHandler != null)
            {
                Delegate[] handlers = ScreenTagChangedHandler.GetInvocationList();
                foreach (Delegate del in handlers)
                {
                    // A static method has a null Target, so two delegates for the same static
                    // method match each other here.
                    if (del.Method == handler.Method && del.Target == handler.Target)
                        this.ScreenTagChanged -= (ScreenTagChangedHandler)del;
                }
            }
        }

        /// <summary>
        /// Function called when OnScreenTagChanged event is fired.
        /// </summary>
        /// <param name="screenTag">Name of the variable that is changed</param>
        private void OnScreenTagChanged(string screenTag)
        {
            //Invoke the handlers
            if (this.ScreenTagChangedHandler != null)
            {
                // Runs after the slot already holds the new wrapper, so subscribers can read the
                // replacement through getScreenTag or getScreenTagValue.
                this.ScreenTagChangedHandler(screenTag);
            }
        }

        #endregion

        #endregion

        #region INTERNAL VARIABLES

        #endregion

        #region IDocumentLogic Members
        /// <summary>
        /// Function to fire OnOpen event
        /// </summary> 
        public void OnOpen(ILogicalUnit sender)
        {
            // Populates the edit controls from the tag currently in the Tag slot. Each member
            // value is cast to string, which requires the member to hold a string or null; any
            // other type throws InvalidCastException and leaves the later controls unfilled.
            this.TextBox1.Text = (string)this.Tag.GetMember(".MinValue").Value;
            this.TextBox2.Text = (string)this.Tag.GetMember(".MaxValue").Value;
            this.TextBox3.Text = (string)this.Tag.GetMember(".InitialValue").Value;
            this.TextBox4.Text = (string)this.Tag.GetMember(".EngUnits").Value;
            this.TextBox5.Text = (string)this.Tag.GetMember(".Description").Value;
            // Reads the tag's own value rather than a member; Button7 later writes this same text
            // box back to Tag.Value.
            this.TextBox6.Text = (string)this.Tag.Value;
            // Unboxing to bool requires a boxed bool; a null value throws NullReferenceException
            // here.
            this.CheckBox1.IsChecked = (bool)this.Tag.GetMember(".RetentiveValue").Value;
        }

        #region GETTAGS AND GETSCREENTAGS
        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Returns an empty array, meaning no plain tags are subscribed for this suffix; only the
        /// screen-tag list below is filled.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetTagsc3f93d0c_5079_4a64_a234_4dd99f1f1c8e()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagsc3f93d0c_5079_4a64_a234_4dd99f1f1c8e()
        {
            // Lists the seven properties OnOpen reads, in the same order, by subscribing to each
            // member's first property.
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[7];
            try
            {
            // GetSubscribedProperty(0) is taken on each member. If any GetMember or
            // GetSubscribedProperty call throws, the slots already set are kept and the rest stay
            // null. For example, a failure on ".InitialValue" returns entries 0 and 1 filled and 2
            // to 6 null.
            temp[0] = this.Tag.GetMember(".MinValue").GetSubscribedProperty(0);
            temp[1] = this.Tag.GetMember(".MaxValue").GetSubscribedProperty(0);
            temp[2] = this.Tag.GetMember(".InitialValue").GetSubscribedProperty(0);
            temp[3] = this.Tag.GetMember(".EngUnits").GetSubscribedProperty(0);
            temp[4] = this.Tag.GetMember(".Description").GetSubscribedProperty(0);
            temp[5] = this.Tag.GetSubscribedProperty(0);
            temp[6] = this.Tag.GetMember(".RetentiveValue").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            // Always returns a seven-element array, possibly with null entries, because the catch
            // discards the exception.
            return temp;
        }
        #endregion
        /// <summary>
        /// Returns the current value of the iBkgColor slot; the tag-property array argument is not
        /// read.
        /// </summary>
        public Object Func____cc135ca0_759e_474d_a45f_b726ce54c774(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
            return this.iBkgColor.Value;
        }

        /// <summary>
        /// No plain tags for this expression; the iBkgColor dependency is listed only among the
        /// screen tags below.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetTagscc135ca0_759e_474d_a45f_b726ce54c774()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        /// <summary>
        /// Unlike the Tag-based lists, this one has no try/catch, so a failure in
        /// GetSubscribedProperty propagates to the caller instead of yielding a null entry.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTagscc135ca0_759e_474d_a45f_b726ce54c774()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            temp[0] = this.iBkgColor.GetSubscribedProperty(0);
            return temp;
        }
        #endregion

        /// <summary>
        /// Identity function: returns val unchanged and ignores both the tag-property array and
        /// index.
        /// </summary>
        public Object Func____aa71ac53_b07d_460b_aadb_c227997c012b(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        /// <summary>
        /// Returns an empty array whatever param holds.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetTagsaa71ac53_b07d_460b_aadb_c227997c012b(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        /// <summary>
        /// Also empty, so this pass-through expression subscribes to no screen tag.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTagsaa71ac53_b07d_460b_aadb_c227997c012b(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Same identity behaviour as the previous Func: val comes back untouched, whatever index
        /// is.
        /// </summary>
        public Object Func____f0c1c999_02f1_4f24_9825_d9c2c9c1566e(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagsf0c1c999_02f1_4f24_9825_d9c2c9c1566e(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagsf0c1c999_02f1_4f24_9825_d9c2c9c1566e(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Identity pass-through; like the other Func methods with this signature, it neither reads
        /// tags nor uses index.
        /// </summary>
        public Object Func____65c03d47_31cf_475c_8716_8efecaaf6997(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags65c03d47_31cf_475c_8716_8efecaaf6997(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags65c03d47_31cf_475c_8716_8efecaaf6997(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____debb9f59_fc39_49b9_a8bd_3a7c11e5e10d(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagsdebb9f59_fc39_49b9_a8bd_3a7c11e5e10d(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagsdebb9f59_fc39_49b9_a8bd_3a7c11e5e10d(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Returns val unchanged; its GetTags and GetScreenTags companions below both return empty
        /// arrays.
        /// </summary>
        public Object Func____85f21736_4e88_458e_9858_bc59bd4818f1(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags85f21736_4e88_458e_9858_bc59bd4818f1(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags85f21736_4e88_458e_9858_bc59bd4818f1(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____066016f6_0236_42f2_bd3d_5eda26d6d5ba(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags066016f6_0236_42f2_bd3d_5eda26d6d5ba(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags066016f6_0236_42f2_bd3d_5eda26d6d5ba(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____1eb8e93c_4ffa_4a1b_9aa9_e6a1a40f02d1(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags1eb8e93c_4ffa_4a1b_9aa9_e6a1a40f02d1(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags1eb8e93c_4ffa_4a1b_9aa9_e6a1a40f02d1(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____224cd9d8_6a3b_4f2d_8a88_3811707916a8(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags224cd9d8_6a3b_4f2d_8a88_3811707916a8(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags224cd9d8_6a3b_4f2d_8a88_3811707916a8(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Identity pass-through; val is returned as is, including when it is null.
        /// </summary>
        public Object Func____97a3a632_593d_450b_8ddb_5ecfda2395f3(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags97a3a632_593d_450b_8ddb_5ecfda2395f3(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags97a3a632_593d_450b_8ddb_5ecfda2395f3(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____bc39c6ee_065c_4b0e_9125_1fccdcbaa099(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagsbc39c6ee_065c_4b0e_9125_1fccdcbaa099(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagsbc39c6ee_065c_4b0e_9125_1fccdcbaa099(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____7518d9db_eb29_4250_9d32_39d0422262bf(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags7518d9db_eb29_4250_9d32_39d0422262bf(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags7518d9db_eb29_4250_9d32_39d0422262bf(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____871d920c_546f_4a98_ad78_03171de4f912(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags871d920c_546f_4a98_ad78_03171de4f912(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags871d920c_546f_4a98_ad78_03171de4f912(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Returns val unchanged; no tag is read, so the result depends only on the argument.
        /// </summary>
        public Object Func____2fb4b538_de69_417a_a35d_6dce46cf36fc(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags2fb4b538_de69_417a_a35d_6dce46cf36fc(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags2fb4b538_de69_417a_a35d_6dce46cf36fc(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____17bdbf2a_e1bc_4205_aa2c_d4c08708d7a7(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags17bdbf2a_e1bc_4205_aa2c_d4c08708d7a7(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags17bdbf2a_e1bc_4205_aa2c_d4c08708d7a7(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____4fc4a2d4_146d_4510_b74d_2aafd120c43c(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags4fc4a2d4_146d_4510_b74d_2aafd120c43c(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags4fc4a2d4_146d_4510_b74d_2aafd120c43c(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____cbefff48_e865_40ae_bf41_88b97d1a1c01(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagscbefff48_e865_40ae_bf41_88b97d1a1c01(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagscbefff48_e865_40ae_bf41_88b97d1a1c01(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____7a9dc60d_58e5_4ae9_a74b_e4f971d0e153(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags7a9dc60d_58e5_4ae9_a74b_e4f971d0e153(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags7a9dc60d_58e5_4ae9_a74b_e4f971d0e153(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Identity pass-through with empty tag and screen-tag lists below.
        /// </summary>
        public Object Func____db9eb8f8_0356_4477_abb3_a5a2e99980ab(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagsdb9eb8f8_0356_4477_abb3_a5a2e99980ab(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagsdb9eb8f8_0356_4477_abb3_a5a2e99980ab(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        public Object Func____1195b9ce_1c5d_45e8_9c8d_e126cff5226d(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTags1195b9ce_1c5d_45e8_9c8d_e126cff5226d(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTags1195b9ce_1c5d_45e8_9c8d_e126cff5226d(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        /// <summary>
        /// Last of the identity pass-throughs; val, including null, is returned exactly as given.
        /// </summary>
        public Object Func____e3f6cd39_5d42_4e8d_807c_6a4f0341791d(ITagProperty[] Dynamic_Tag_Var_For_Script, Object val, int index)
        {
            return val;
        }

        public Kernel.Tag.ITagProperty[] GetTagse3f6cd39_5d42_4e8d_807c_6a4f0341791d(object param)
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetScreenTagse3f6cd39_5d42_4e8d_807c_6a4f0341791d(object param)
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #endregion
        #region BUTTON2

        #region BUTTON2 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button2_MouseUp(ILogicalUnit sender)
        {
            // Builds the property path from the tag's Name member. With a Name of "Pump1" the path
            // is "Pump1.MinValue"; a null Name concatenates as an empty string, giving
            // ".MinValue".
            string tagMinValue = Tag.GetMember(".Name").Value + ".MinValue";
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagMinValue, Convert.ToDouble(TextBox1.Text));
        }

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTagsa0a8137a_83d6_4ef4_bb65_2f343e03c2a3()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the Name member, the one value the Button2 handler reads from the tag.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTagsa0a8137a_83d6_4ef4_bb65_2f343e03c2a3()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            // On failure the single entry stays null and the exception is discarded.
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #endregion
        #endregion
        #region BUTTON3

        #region BUTTON3 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button3_MouseUp(ILogicalUnit sender)
        {
            // Same path-building as Button2, targeting MaxValue: a Name of "Pump1" gives
            // "Pump1.MaxValue".
            string tagMaxValue = this.Tag.GetMember(".Name").Value + ".MaxValue";
            // Parsed with the current culture; text that is not a number throws FormatException
            // before ChangeTagProperty is called.
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagMaxValue, Convert.ToDouble(TextBox2.Text));
        }

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTagsd463e943_6c43_4c85_be41_efa7e58933a9()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        public Kernel.Tag.ITagProperty[] GetScreenTagsd463e943_6c43_4c85_be41_efa7e58933a9()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #endregion
        #endregion
        #region BUTTON4

        #region BUTTON4 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button4_MouseUp(ILogicalUnit sender)
        {
            // Builds "<Name>.InitialValue"; this handler has no GetTags or GetScreenTags pair of
            // its own.
            string tagInitial = this.Tag.GetMember(".Name").Value + ".InitialValue";
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagInitial, Convert.ToDouble(this.TextBox3.Text));
        }

        #endregion
        #endregion
        #region BUTTON5

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTags52a1251c_2bd6_4876_8fff_6fd79db42c0d()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the Name member; a failure leaves the single entry null.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTags52a1251c_2bd6_4876_8fff_6fd79db42c0d()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion
        /// <summary>
        /// Returns the tag's Name member value, with the same subscription listed by the screen-tag
        /// method sharing this suffix.
        /// </summary>
        public Object Func____09ea3c4b_9e8e_4664_b766_d644afd68395(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
            return this.Tag.GetMember(".Name").Value;
        }

        public Kernel.Tag.ITagProperty[] GetTags09ea3c4b_9e8e_4664_b766_d644afd68395()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #region OPS VAR FOR SCREEN
        /// <summary>
        /// No try/catch here, so a missing Name member propagates an exception instead of producing
        /// a null entry.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTags09ea3c4b_9e8e_4664_b766_d644afd68395()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            return temp;
        }
        #endregion

        #region BUTTON5 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button5_MouseUp(ILogicalUnit sender)
        {
            // Builds "<Name>.EngUnits" in the same way as the other property writers.
            string tagEngUnit = this.Tag.GetMember(".Name").Value + ".EngUnits";
            // Engineering units are passed as the raw text, with no numeric conversion, so an
            // empty text box sends an empty string.
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagEngUnit, this.TextBox4.Text);
        }

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTags9b57a1e1_e176_4fcc_8408_15db956456df()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        public Kernel.Tag.ITagProperty[] GetScreenTags9b57a1e1_e176_4fcc_8408_15db956456df()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #endregion
        #endregion
        #region BUTTON6

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTags67da7c57_a5ca_4735_9c56_54769d525e1b()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the Name member read by Button6; a failure leaves the single entry null.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTags67da7c57_a5ca_4735_9c56_54769d525e1b()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #region BUTTON6 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button6_MouseUp(ILogicalUnit sender)
        {
            // Builds "<Name>.Description"; for a Name of "Pump1" this is "Pump1.Description".
            string tagDescription = this.Tag.GetMember(".Name").Value + ".Description";
            // Sends the description text unconverted, as Button5 does for units.
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagDescription, this.TextBox5.Text);
        }

        #endregion
        #endregion
        #region BUTTON7

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTagsf28c24eb_d19b_469c_a9cf_81f9ac695ecb()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the tag itself rather than its Name member, because Button7 writes the
        /// tag's value directly.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTagsf28c24eb_d19b_469c_a9cf_81f9ac695ecb()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            // On failure the entry stays null and the exception is discarded.
            temp[0] = this.Tag.GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #region BUTTON7 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button7_MouseUp(ILogicalUnit sender)
        {
            // Unlike the other writers, this assigns the text straight to the wrapper's Value
            // instead of going through SVTags.ChangeTagProperty; the value is the raw string, with
            // no conversion.
            Tag.Value    =  TextBox6.Text;
        }

        #endregion
        #endregion
        #region BUTTON8

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTags0f9e26e1_5a1f_4b0b_aacb_73ad12b8005f()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the Name member that Button8 uses to build its path.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTags0f9e26e1_5a1f_4b0b_aacb_73ad12b8005f()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #region BUTTON8 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button8_MouseUp(ILogicalUnit sender)
        {
            // Builds "<Name>.RetentiveValue"; OnOpen reads the same member into CheckBox1.
            string tagRetentiveValue = this.Tag.GetMember(".Name").Value + ".RetentiveValue";
            // Passes the check-box state as is, without a cast, unlike Button9, which casts
            // IsChecked to bool.
            PHIFunctionLibrary.Libs.SVTags.ChangeTagProperty(tagRetentiveValue, this.CheckBox1.IsChecked);
        }

        #endregion
        #endregion
        #region BUTTON9

        #region OPS VAR FOR SCREEN
        public Kernel.Tag.ITagProperty[] GetTags32427d70_7028_4176_a065_e16ef787a9c2()
        { 
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[0];
            return temp;
        }
        #endregion

        #region OPS VAR FOR SCRIPT 
        /// <summary>
        /// Subscribes to the Name member used by Button9 to pick the tag to simulate.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetScreenTags32427d70_7028_4176_a065_e16ef787a9c2()
        {
            Kernel.Tag.ITagProperty[] temp = new Kernel.Tag.ITagProperty[1];
            try
            {
            temp[0] = this.Tag.GetMember(".Name").GetSubscribedProperty(0);
            }
            catch(Exception)
            {
            }
            return temp;
        }
        #endregion

        #region BUTTON9 - MOUSEUP

        /// <summary>
        /// Function to fire MouseUp event
        /// </summary> 
        public void Button9_MouseUp(ILogicalUnit sender)
        {
            // The simulation calls take the tag's Name value, not the wrapper.
            string tagName = Tag.GetMember(".Name").Value;
            // The cast to bool requires IsChecked to hold a value; if it holds null, the cast
            // throws and neither simulation call runs.
            if ((bool)(CheckBox2.IsChecked)) 
            {
                // Checked means the tag's simulation is started.
                PHIFunctionLibrary.Libs.SVTags.StartTagSimulation(tagName);
            }
            else
            {
                // Unchecked means the tag's simulation is stopped.
                PHIFunctionLibrary.Libs.SVTags.StopTagSimulation(tagName);
            }
        }

        #endregion
        #endregion

        #region SCRIPT CONSTRUCTORS

        /// <summary>
        /// Performs no initialisation: controls and the window arrive later through the Document
        /// setter, and both tag slots begin as ScriptTagWrapper.Default.
        /// </summary>
        public ScrTagParameters()
        {

        }
        #endregion

        #region CALL METHODS AT STARTUP FILTERED BY SCOPE
        /// <summary>
        /// Method to call "Startup" command in all the methods
        /// </summary> 
        public void Startup(ILogicalUnit sender)
        {
            // Passes the single command string "Startup" to
            // RunServiceClientHelper.RunServiceClient; the sender argument is not used.
            RunServiceClientHelper.RunServiceClient("Startup");
        }

        #endregion

        #endregion

    private static bool IsRunningWeb = false;
    }
}
