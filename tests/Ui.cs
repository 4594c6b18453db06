using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1.Tests
{
    // Drives the program's windows as a user would: menu and button handlers, modal dialogs answered from a timer.
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // Runs a test on a UI thread of its own, and throws what it threw.
        public static void Run(Action test)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    test();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        // Pumps events until the condition holds; false when the time runs out.
        public static bool Wait(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (condition() == false)
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // Calls a handler of the form (or the dialog) as its menu item or button does, answering each modal
        // dialog it opens with the next of the answers, in turn.
        public static void Click(object target, string handler, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && known.Add(f));
                if (dialog != null && queue.Count > 0)
                {
                    queue.Dequeue()(dialog);
                }
            };
            timer.Start();
            Invoke(target, handler, EventArgs.Empty);
            Wait(() => queue.Count == 0, 10);
            timer.Dispose();
            Xunit.Assert.Empty(queue);
        }

        // An answer to a message box: keeps its text and presses one of its buttons.
        public static Action<Form> Reply(List<string> messages, string button)
        {
            return box =>
            {
                messages.Add(box.Text + ": " + Get(box, "msgbox_text"));
                ((Button[])Get(box, "buttons")).First(b => b != null && b.Text == button).PerformClick();
            };
        }

        public static void Invoke(object target, string handler, EventArgs e)
        {
            target.GetType().GetMethod(handler, Any).Invoke(target, new object[] { null, e });
        }

        public static object Get(object target, string member)
        {
            Type type = (target as Type) ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(member, Any);
                if (field != null)
                {
                    return field.GetValue(target is Type ? null : target);
                }
            }
            throw new MissingMemberException(member);
        }
    }
}
