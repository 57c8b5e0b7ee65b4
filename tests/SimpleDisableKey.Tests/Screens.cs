using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// Working a screen as a person would: its controls and handlers, and answering a dialog from
    /// a timer that ticks inside its modal loop.
    /// </summary>
    public static class Screens
    {
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Call(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Answers the next dialog of type T with the action, once it is open.
        /// </summary>
        public static Timer Answering<T>(Action<T> fill) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                fill(dialog);
                if (dialog.Visible && dialog.DialogResult == DialogResult.None) dialog.Close();
            };
            timer.Start();
            return timer;
        }
    }
}
