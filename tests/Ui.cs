/*
 * Test code runs on one background STA thread that owns a hidden control and a message loop. Run
 * marshals each test onto that thread with Invoke and rethrows any failure on the caller's thread.
 * A 100 ms timer on the same thread scans the open forms and closes message boxes and other modal
 * dialogs. Until lets a test wait on that thread while still pumping messages. Boxes, Answer and
 * Dialog are static and shared, and each Run resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace OBROVIK.Yun.UI.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, answers every message box with
    /// <see cref="Answer"/> (recording its text in <see cref="Boxes"/>) and hands other modal
    /// dialogs to <see cref="Dialog"/>, so no test is left waiting on a box.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Boxes = new List<string>();
        public static DialogResult Answer = DialogResult.OK;
        public static Action<Form> Dialog;
        /// <summary>
        /// Null until the first Run. Its handle belongs to the UI thread, so Invoke on it runs code
        /// there.
        /// </summary>
        static Control s_control;

        static void Start()
        {
            // Start waits on this event until the handle exists and the timer is running, so Run
            // never invokes on a control that has no handle yet.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                s_control = new Control();
                s_control.CreateControl();
                // Reading Handle creates the handle on this thread, which binds the control to it
                // for Invoke.
                IntPtr handle = s_control.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                // A modal dialog's own loop also pumps this thread's messages, so the timer keeps
                // ticking while a test is blocked in ShowDialog or a message box.
                timer.Tick += (s, e) => AnswerModals();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread it does not keep the test process alive after the tests end.
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        static void AnswerModals()
        {
            // The list is copied first because answering a form closes it, which would change
            // OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // The text is read from a private field by reflection. If the field is absent,
                    // GetField returns null and this line throws inside the timer tick.
                    Boxes.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    // Setting DialogResult on the modal box closes it, and the box's call returns
                    // Answer.
                    form.DialogResult = Answer;
                }
                else if (form.Modal && Dialog != null)
                {
                    // Dialog runs on every tick while the form stays open, so the handler should
                    // close the form.
                    Dialog(form);
                }
            }
        }

        public static void Run(Action action)
        {
            if (s_control == null)
            {
                Start();
            }
            Exception error = null;
            s_control.Invoke(new Action(() =>
            {
                Boxes.Clear();
                Answer = DialogResult.OK;
                Dialog = null;
                // The exception is caught on the UI thread and carried back as data, because it
                // cannot cross Invoke otherwise.
                try { action(); } catch (Exception e) { error = e; }
            }));
            if (error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace for the
                // test report.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>Pumps messages until the condition holds or the seconds run out.</summary>
        public static bool Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before the deadline, so a condition that already holds
            // returns true even when seconds is 0.
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                // DoEvents lets timers, the app's own callbacks and queued invokes run while the
                // test waits on the UI thread. The 20 ms sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Get<T>(object target, string field)
        {
            // Public and non-public instance fields are both searched. A missing field throws, and
            // so does a value that is not a T.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static void Call(object target, string method)
        {
            // Only non-public instance methods are found. Each is invoked as an event handler,
            // with a null sender and EventArgs.Empty.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }
    }
}
