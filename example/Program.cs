/*
 * Runs a screen through text commands read one per line from standard input. Each line is split
 * into at most three words and passed to Run, and any exception is printed as an error line so the
 * loop keeps going. Commands can seed tag records, open a screen, set text boxes and check boxes
 * by object name, click objects, and list a tag's properties. After an open or a click, the whole
 * screen is printed. An "open" must come before any command that touches the screen.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.AppClient;
using Kernel.Logic.Util;
using SmartView.CustomLogic;

namespace Example
{
    /// <summary>
    /// Does the runtime's part for the Tag Parameters screen: reads commands from standard input, one a line.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Set only by "open" and read through OpenScreen; while it is null, screen commands throw.
        /// </summary>
        private static Screen m_Screen;

        public static void Main()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The limit of three keeps spaces inside the last word, so "tag T1 a b" gives the
                // name T1 and the value "a b".
                string[] words = line.Trim().Split(' ', 3);
                try
                {
                    Program.Run(words);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("error: " + exception.Message);
                }
            }
        }

        private static void Run(string[] words)
        {
            switch (words[0])
            {
                // Blank or whitespace-only lines trim to an empty first word and are ignored.
                case "":
                    break;
                case "tag":
                    // Replaces any record already stored under the same name.
                    TagTable.Tags[words[1]] = new TagRecord { Name = words[1], Value = words.Length > 2 ? words[2] : null };
                    break;
                case "open":
                    Program.m_Screen = Screen.Open<ScrTagParameters>(words[1], words.Length > 2 ? words[2] : null);
                    Program.PrintScreen();
                    break;
                case "type":
                    ((ITextBox)Program.Object(words[1])).Text = words.Length > 2 ? words[2] : "";
                    break;
                case "check":
                    ((ICheckBox)Program.Object(words[1])).IsChecked = bool.Parse(words[2]);
                    break;
                case "click":
                    Program.OpenScreen.Click(words[1]);
                    Program.PrintScreen();
                    break;
                case "show":
                    // Each TagRecord property is read back through TagTable.Read with a
                    // "name.Property" path.
                    foreach (PropertyInfo field in typeof(TagRecord).GetProperties())
                    {
                        Console.WriteLine(field.Name + ": " + TagTable.Read(words[1] + "." + field.Name));
                    }
                    break;
                default:
                    throw new InvalidOperationException("unknown command " + words[0]);
            }
        }

        private static Screen OpenScreen
        {
            get { return Program.m_Screen ?? throw new InvalidOperationException("no screen is open"); }
        }

        private static object Object(string name)
        {
            return Program.OpenScreen.Document.getScriptGraphicObjectByName(name);
        }

        private static void PrintScreen()
        {
            GDocument document = Program.OpenScreen.Document;
            foreach (KeyValuePair<string, object> item in document.Objects)
            {
                if (item.Value is ITextBox textBox)
                {
                    Console.WriteLine(item.Key + ": " + textBox.Text);
                }
                else if (item.Value is ICheckBox checkBox)
                {
                    Console.WriteLine(item.Key + ": " + checkBox.IsChecked);
                }
            }
            foreach (GDynamic dynamic in document.Dynamics)
            {
                // Each dynamic's current value is read by reflection from the named property of
                // the object it names.
                object target = document.Objects[dynamic.Object];
                Console.WriteLine(dynamic.Object + ": " + target.GetType().GetProperty(dynamic.Property).GetValue(target));
            }
            Console.WriteLine("Service client: " + string.Join(", ", RunServiceClientHelper.Commands));
        }
    }
}
