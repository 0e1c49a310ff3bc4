using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives MainForm's own handlers and answers its modal dialogs from a WinForms timer.
/// </summary>
static class Ui
{
  const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

  public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Any).GetValue(target);

  public static void Set(object target, string field, object value) => target.GetType().GetField(field, Any).SetValue(target, value);

  public static object Call(object target, string method, params object[] args) => target.GetType().GetMethod(method, Any).Invoke(target, args);

  // Runs a handler of the form as its menu item or button would.
  public static void Click(Form form, string handler) => Call(form, handler, null, EventArgs.Empty);

  // Each answer is given, in order, to the next modal form that opens over the main window.
  public static void Answer(params Action<Form>[] answers)
  {
    Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
    Timer timer = new Timer { Interval = 50 };
    Form answered = null;
    timer.Tick += (s, e) =>
    {
      Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
      if (top == null || top is MainForm || top == answered || !top.Visible) return;
      answered = top;
      queue.Dequeue()(top);
      if (queue.Count == 0) timer.Stop();
    };
    timer.Start();
  }

  public static Action<Form> With(DialogResult result) => form => form.DialogResult = result;
}
