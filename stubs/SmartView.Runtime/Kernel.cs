// Stand-in for the SmartView runtime's Kernel assembly: an in-memory tag table in place of the runtime's
// tag database, the screen-tag wrappers the scripts use, and the runtime's part of opening a screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Graphics;
using Kernel.Logic;

namespace Kernel
{
    /// <summary>
    /// One tag of the tag table: its fields as the runtime's tag database holds them.
    /// </summary>
    public class TagRecord
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string InitialValue { get; set; }
        public string EngUnits { get; set; }
        public string Description { get; set; }
        public bool RetentiveValue { get; set; }
        public bool Simulation { get; set; }
    }

    /// <summary>
    /// The runtime's tag table. A path is "Tag" for the tag's value or "Tag.Member" for one of its fields.
    /// </summary>
    public static class TagTable
    {
        public static readonly ConcurrentDictionary<string, TagRecord> Tags = new ConcurrentDictionary<string, TagRecord>();

        public static object Read(string path)
        {
            PropertyInfo member = TagTable.Member(path, out TagRecord tag);
            return member.GetValue(tag);
        }

        public static void Write(string path, object value)
        {
            PropertyInfo member = TagTable.Member(path, out TagRecord tag);
            member.SetValue(tag, Convert.ChangeType(value, member.PropertyType, CultureInfo.InvariantCulture));
        }

        private static PropertyInfo Member(string path, out TagRecord tag)
        {
            string[] parts = path.Split('.', 2);
            if (!TagTable.Tags.TryGetValue(parts[0], out tag))
            {
                throw new KeyNotFoundException("The tag table has no tag " + parts[0]);
            }
            string memberName = parts.Length > 1 ? parts[1] : "Value";
            return typeof(TagRecord).GetProperty(memberName) ?? throw new KeyNotFoundException("Tag " + parts[0] + " has no member " + memberName);
        }
    }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
    }

    /// <summary>
    /// A tag, or a member of a tag, bound to a script. Default is bound to no tag.
    /// </summary>
    public class ScriptTagWrapper : ITagProperty
    {
        public static readonly ScriptTagWrapper Default = new ScriptTagWrapper(null);

        public ScriptTagWrapper(string name)
        {
            this._Name = name;
        }

        public string _Name { get; }

        public dynamic Value
        {
            get { return this._Name == null ? null : TagTable.Read(this._Name); }
            set
            {
                if (this._Name != null)
                {
                    TagTable.Write(this._Name, value);
                }
            }
        }

        public ScriptTagWrapper GetMember(string member)
        {
            return this._Name == null ? ScriptTagWrapper.Default : new ScriptTagWrapper(this._Name + member);
        }

        public ITagProperty GetSubscribedProperty(int index)
        {
            return this;
        }
    }

    public static class ScreenTagItem
    {
        public static object NormalizeRuntimeCall(string expression)
        {
            return TagTable.Read(expression);
        }
    }
}

namespace Kernel.Tag.Interfaces
{
    public delegate void ScreenTagChangingHandler(string screenTag);

    public delegate void ScreenTagChangedHandler(string screenTag);
}

namespace Kernel.AppClient
{
    /// <summary>
    /// Hands commands to the runtime's service client; the stand-in keeps the commands it was given.
    /// </summary>
    public static class RunServiceClientHelper
    {
        public static readonly ConcurrentQueue<string> Commands = new ConcurrentQueue<string>();

        public static void RunServiceClient(string command)
        {
            RunServiceClientHelper.Commands.Enqueue(command);
        }
    }
}

namespace Kernel.Logic
{
    /// <summary>
    /// Sender of a screen's events: the document, or one of its objects.
    /// </summary>
    public interface ILogicalUnit
    {
    }

    /// <summary>
    /// What the runtime calls on a screen's logic.
    /// </summary>
    public interface IDocumentLogic
    {
        IGDocumentWrapper Document { set; }

        void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag);

        void RegisterOnScreenTagChanged(Kernel.Tag.Interfaces.ScreenTagChangedHandler handler);

        void Startup(ILogicalUnit sender);

        void OnOpen(ILogicalUnit sender);
    }
}

namespace Kernel.Logic.Util
{
    /// <summary>
    /// An open screen: its view, loaded from Screens/&lt;logic&gt;.xml, and its logic.
    /// </summary>
    public class Screen
    {
        private const BindingFlags Call = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DoNotWrapExceptions;

        public Screen(GDocument document, IDocumentLogic logic)
        {
            this.Document = document;
            this.Logic = logic;
        }

        public GDocument Document { get; }

        public IDocumentLogic Logic { get; }

        public static Screen Open<TLogic>(string tag, string colourTag = null) where TLogic : IDocumentLogic, new()
        {
            string view = System.IO.Path.Combine(AppContext.BaseDirectory, "Screens", typeof(TLogic).Name + ".xml");
            Screen screen = new Screen(GDocument.Load(view), new TLogic());
            screen.Logic.Document = screen.Document;
            screen.Logic.RegisterOnScreenTagChanged(screenTag => screen.Refresh());
            screen.Logic.setScreenTag("Tag", new Kernel.Tag.ScriptTagWrapper(tag));
            if (colourTag != null)
            {
                screen.Logic.setScreenTag("iBkgColor", new Kernel.Tag.ScriptTagWrapper(colourTag));
            }
            screen.Logic.Startup(screen.Document);
            screen.Logic.OnOpen(screen.Document);
            return screen;
        }

        /// <summary>
        /// Fires the object's MouseUp handler, where the logic has one, then refreshes the dynamics.
        /// </summary>
        public void Click(string objectName)
        {
            object sender = this.Document.getScriptGraphicObjectByName(objectName);
            this.Logic.GetType().GetMethod(objectName + "_MouseUp")?.Invoke(this.Logic, Screen.Call, null, new object[] { sender }, null);
            this.Refresh();
        }

        public void Refresh()
        {
            foreach (GDynamic dynamic in this.Document.Dynamics)
            {
                object tags = this.Logic.GetType().GetMethod("GetScreenTags" + dynamic.Function).Invoke(this.Logic, Screen.Call, null, null, null);
                object value = this.Logic.GetType().GetMethod("Func____" + dynamic.Function).Invoke(this.Logic, Screen.Call, null, new object[] { tags }, null);
                object target = this.Document.getScriptGraphicObjectByName(dynamic.Object);
                target.GetType().GetProperty(dynamic.Property).SetValue(target, value);
            }
        }
    }
}
