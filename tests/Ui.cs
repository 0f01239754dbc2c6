using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>Drives the sample windows: private members, the message loop and message boxes.</summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Any).GetValue(target);

    /// <summary>Pumps the message loop until done() holds; false after the timeout.</summary>
    public static bool Until(Func<bool> done, int milliseconds = 5000)
    {
        var end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done())
        {
            if (DateTime.Now > end)
                return false;
            Application.DoEvents();
            Thread.Sleep(5);
        }
        return true;
    }

    /// <summary>Runs action and closes each message box it shows; returns their texts.</summary>
    public static List<string> Dialogs(Action action)
    {
        var known = Application.OpenForms.Cast<Form>().ToList();
        var texts = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Except(known).ToList())
            {
                texts.Add(string.Join("|", box.GetType().GetFields(Any).Where(f => f.FieldType == typeof(string))
                    .Select(f => (string)f.GetValue(box))));
                box.Close();
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        return texts;
    }
}
