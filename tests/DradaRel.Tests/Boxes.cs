/*
 * Runs an action while a 50 ms Windows Forms timer records the caption of every modal form it
 * finds and closes that form. The timer's ticks are handled by whatever message loop is running,
 * including a box's own modal loop. This means an action that waits on a box still goes on, and
 * the caller can assert which boxes appeared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DradaRel.Tests
{
    /// <summary>Runs code that may show message boxes, closes each one and returns their captions.</summary>
    public static class Boxes
    {
        public static List<string> Close(Action action)
        {
            List<string> captions = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The forms are copied first because closing a form while enumerating
                // Application.OpenForms would change that collection mid-loop.
                List<Form> open = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    open.Add(f);
                foreach (Form f in open)
                {
                    if (f.Modal)
                    {
                        captions.Add(f.Text);
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return captions;
        }
    }
}
