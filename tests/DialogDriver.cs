using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PBS.Tests
{
    /// <summary>
    /// Answers the dialogs the program opens while a test drives it, as a user would: a timer on
    /// the test's thread looks at the open forms, and each new form that the answers name is
    /// handed to its answer. Texts of the forms it saw are kept for the assertions.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly List<Form> handled = new List<Form>();
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly List<KeyValuePair<string, Action<Form>>> watches = new List<KeyValuePair<string, Action<Form>>>();

        /// <summary>Texts of every form answered, in order (caption and the texts of its controls).</summary>
        internal readonly List<string> Seen = new List<string>();

        internal DialogDriver()
        {
            timer.Interval = 100;
            timer.Tick += delegate { Answer(); };
            timer.Start();
        }

        /// <summary>Every form for which <paramref name="match"/> holds gets <paramref name="answer"/>.</summary>
        internal DialogDriver On(Func<Form, bool> match, Action<Form> answer)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, answer));
            return this;
        }

        /// <summary>A form of the given type name gets <paramref name="answer"/>.</summary>
        internal DialogDriver On(string typeName, Action<Form> answer)
        {
            return On(form => form.GetType().Name == typeName, answer);
        }

        /// <summary>A shown form of the given type name gets <paramref name="act"/> at every tick (a screen that asks again and again).</summary>
        internal DialogDriver Watch(string typeName, Action<Form> act)
        {
            watches.Add(new KeyValuePair<string, Action<Form>>(typeName, act));
            return this;
        }

        /// <summary>Clicks the named button when it is shown and enabled.</summary>
        internal static void PressWhenReady(Form form, string name)
        {
            Button button = Find<Button>(form, name);
            if (button.Visible && button.Enabled)
            {
                button.PerformClick();
            }
        }

        /// <summary>Clicks the button whose text contains <paramref name="text"/>.</summary>
        internal static void Press(Form form, string text)
        {
            Button button = AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "").Contains(text));
            button.PerformClick();
        }

        /// <summary>The control of the given name (searched through all children).</summary>
        internal static T Find<T>(Form form, string name) where T : Control
        {
            return AllControls(form).OfType<T>().First(c => c.Name == name);
        }

        internal static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible)
                {
                    continue;
                }
                foreach (KeyValuePair<string, Action<Form>> watch in watches.Where(w => w.Key == form.GetType().Name))
                {
                    watch.Value(form);
                }
                if (handled.Contains(form))
                {
                    continue;
                }
                foreach (KeyValuePair<Func<Form, bool>, Action<Form>> answer in answers)
                {
                    if (answer.Key(form))
                    {
                        handled.Add(form);
                        Seen.Add(form.Text + "|" + MessageText(form) + string.Join("|", AllControls(form).Select(c => c.Text).Where(t => t != "")));
                        answer.Value(form);
                        break;
                    }
                }
            }
        }

        /// <summary>Mono draws a message box's text itself; it is kept in the form's msgbox_text.</summary>
        private static string MessageText(Form form)
        {
            System.Reflection.FieldInfo field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field == null ? "" : field.GetValue(form) + "|";
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
