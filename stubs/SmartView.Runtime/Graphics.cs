// Stand-in for the SmartView runtime's Graphics assembly: a screen's document loaded from its view file,
// its window and its script objects, held in memory in place of the runtime's renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Kernel.Logic;

namespace Graphics
{
    public interface IGWindow
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }
        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }

    public interface IGDocumentWrapper
    {
        IGWindow getWindow();

        object getScriptGraphicObjectByName(string name);
    }

    /// <summary>
    /// The window of a screen: its size, place and title; the stand-in has no real window to maximize, minimize,
    /// restore, close or print.
    /// </summary>
    public class GWindow : IGWindow
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public string Title { get; set; }

        public void Maximize() { }
        public void Minimize() { }
        public void Restore() { }
        public void Close() { }
        public void Print(string title) { }
    }

    /// <summary>
    /// A dynamic of the view: the object's property comes from the logic's function Function.
    /// </summary>
    public record GDynamic(string Object, string Property, string Function);

    /// <summary>
    /// A screen's document: its window and its objects, in the view's order, and its dynamics.
    /// </summary>
    public class GDocument : IGDocumentWrapper, ILogicalUnit
    {
        private readonly GWindow m_Window = new GWindow();

        public Dictionary<string, object> Objects { get; } = new Dictionary<string, object>();

        public List<GDynamic> Dynamics { get; } = new List<GDynamic>();

        /// <summary>
        /// Loads a view: each element under the root is an object of the kind its element names
        /// (Graphics.Objects.ScriptObjects.Wrapper.&lt;kind&gt;), and each Dynamic in it one of its dynamics.
        /// </summary>
        public static GDocument Load(string path)
        {
            XElement view = XElement.Load(path);
            GDocument document = new GDocument();
            document.m_Window.Title = (string)view.Attribute("Title");
            document.m_Window.Width = (double?)view.Attribute("Width") ?? 0;
            document.m_Window.Height = (double?)view.Attribute("Height") ?? 0;
            foreach (XElement element in view.Elements())
            {
                string name = (string)element.Attribute("Name");
                Type kind = Type.GetType("Graphics.Objects.ScriptObjects.Wrapper." + element.Name.LocalName, true);
                document.Objects.Add(name, Activator.CreateInstance(kind));
                document.Dynamics.AddRange(element.Elements("Dynamic").Select(dynamic => new GDynamic(name, (string)dynamic.Attribute("Property"), (string)dynamic.Attribute("Function"))));
            }
            return document;
        }

        public IGWindow getWindow()
        {
            return this.m_Window;
        }

        public object getScriptGraphicObjectByName(string name)
        {
            return this.Objects.TryGetValue(name, out object graphicObject) ? graphicObject : throw new KeyNotFoundException("The screen has no object " + name);
        }
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface IRectangle
    {
        object Fill { get; set; }
    }

    public interface IMultitagViewer
    {
    }

    public interface IButton
    {
    }

    public interface ILabel
    {
        string Text { get; set; }
    }

    public interface ITextBox
    {
        string Text { get; set; }
    }

    public interface ICheckBox
    {
        bool? IsChecked { get; set; }
    }
}

namespace Graphics.Objects.ScriptObjects.Wrapper
{
    public class Rectangle : IRectangle, ILogicalUnit
    {
        public object Fill { get; set; }
    }

    public class MultitagViewer : IMultitagViewer, ILogicalUnit
    {
    }

    public class Button : IButton, ILogicalUnit
    {
    }

    public class Label : ILabel, ILogicalUnit
    {
        public string Text { get; set; }
    }

    public class TextBox : ITextBox, ILogicalUnit
    {
        public string Text { get; set; }
    }

    public class CheckBox : ICheckBox, ILogicalUnit
    {
        public bool? IsChecked { get; set; } = false;
    }
}
