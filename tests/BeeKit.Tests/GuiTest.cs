using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows;
using Timer = System.Windows.Forms.Timer;

namespace BeeKit.Tests
{
    /// <summary>Drives the desktop program's windows in the GUI tests (needs a display: xvfb-run).</summary>
    internal static class GuiTest
    {
        /// <summary>
        /// Runs <paramref name="run"/>, which opens modal windows. On each tick a message box is
        /// answered with the button <paramref name="answer"/> (or its first button) and its text
        /// kept; else <paramref name="step"/> is posted to the last opened window (so a box it opens
        /// is answered too) until it returns true. A failing step closes its window and fails the run.
        /// </summary>
        internal static List<string> Drive(Action run, Func<Form, bool> step, string answer = null)
        {
            List<string> messages = new List<string>();
            bool done = false;
            bool busy = false;
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                FieldInfo text = top == null ? null : top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(top));
                    top.Controls.OfType<Button>().First(b => answer == null || b.Text == answer).PerformClick();
                }
                else if (!done && !busy && top != null && top.Visible)
                {
                    busy = true;
                    top.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            done = step(top);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                            done = true;
                            top.Close();
                        }
                        busy = false;
                    }));
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new Exception("A step failed", failure);
            }
            return messages;
        }

        /// <summary>
        /// The main windows of earlier tests still listen to the SolutionManager singleton: their
        /// handlers are dropped before a new one is made.
        /// </summary>
        internal static void ForgetEarlierWindows()
        {
            foreach (FieldInfo field in typeof(SolutionManager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(SolutionManager.Instance, null);
                }
            }
        }
    }
}
