using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share the ASCOM profile, the driver's static state and the camera block.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORLEREX.Tests
{
    /// <summary>Drives the dialogs and message boxes that a call opens, from inside its modal loop.</summary>
    static class Ui
    {
        public static void WhileOpen(Action call, Action<Form> onOpen)
        {
            bool opened = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    timer.Stop();
                    opened = true;
                    onOpen(Application.OpenForms[0]);
                };
                timer.Start();
                call();
            }
            Assert.True(opened, "no dialog opened");
        }

        public static void Press(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>Closes the message box that call shows and returns its text.</summary>
        public static string MessageOf(Action call)
        {
            string text = null;
            WhileOpen(call, box =>
            {
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            });
            return text;
        }
    }
}
