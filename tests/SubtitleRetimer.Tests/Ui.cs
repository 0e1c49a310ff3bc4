using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's own handlers by reflection and answers its modal dialogs from a WinForms
/// timer, in the order they open. A dialog that opens with no answer left is cancelled and counted.
/// </summary>
static class Ui
{
  const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
  static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
  public static readonly List<string> Unexpected = new List<string>();
  static Timer timer;
  static Form answered;

  public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Any).GetValue(target);

  public static void Set(object target, string field, object value) => target.GetType().GetField(field, Any).SetValue(target, value);

  public static object Call(object target, string method, params object[] args) => Invoke(target.GetType(), target, method, args);

  public static object Invoke(Type type, object target, string method, params object[] args)
  {
    try { return type.GetMethod(method, Any).Invoke(target, args); }
    catch (TargetInvocationException ex) { throw ex.InnerException; }
  }

  // Runs a handler of the form as its menu item or button does.
  public static void Click(Form form, string handler) => Call(form, handler, null, EventArgs.Empty);

  public static void Answer(params Action<Form>[] actions)
  {
    foreach (Action<Form> action in actions) answers.Enqueue(action);
  }

  public static Action<Form> With(DialogResult result) => form => form.DialogResult = result;

  // Types the path into a file dialog, picks the file type when asked, and confirms.
  public static Action<Form> PickFile(string path, int typeIndex = -1) => form =>
  {
    List<ComboBox> boxes = new List<ComboBox>();
    foreach (Control control in form.Controls) if (control.GetType() == typeof(ComboBox)) boxes.Add((ComboBox)control);
    if (typeIndex >= 0) boxes[0].SelectedIndex = typeIndex;
    boxes[1].Text = path;
    ((Button)form.AcceptButton).PerformClick();
  };

  public static void Start()
  {
    answers.Clear();
    Unexpected.Clear();
    timer = new Timer { Interval = 30 };
    timer.Tick += (s, e) =>
    {
      Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
      if (top == null || top is MainForm || top == answered || !top.Visible) return;
      answered = top;
      if (answers.Count > 0) answers.Dequeue()(top);
      else { Unexpected.Add(top.GetType().Name); top.DialogResult = DialogResult.Cancel; }
    };
    timer.Start();
  }

  public static int Stop()
  {
    timer.Dispose();
    return answers.Count;
  }
}

/// <summary>
/// A shown MainForm over a temporary folder, which also holds the settings and backup folders.
/// </summary>
public abstract class FormTest : IDisposable
{
  protected const string ThreeLines = "1\n00:00:01,000 --> 00:00:02,500\nHello\n\n2\n00:00:03,000 --> 00:00:04,000\nSecond\n\n3\n00:00:10,000 --> 00:00:12,000\nThird\n";
  protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
  protected MainForm form;

  protected FormTest()
  {
    AppSettings.settingsDirectory = folder + "Config" + Path.DirectorySeparatorChar;
    AppSettings.backupDirectory = folder + "Log" + Path.DirectorySeparatorChar;
    ResetSettings();
    form = new MainForm();
    form.Show();
    Directory.CreateDirectory(folder);
    Ui.Start();
  }

  public void Dispose()
  {
    int unanswered = Ui.Stop();
    form.Dispose();
    Directory.Delete(folder, true);
    Assert.Empty(Ui.Unexpected);
    Assert.Equal(0, unanswered);
  }

  protected static void ResetSettings()
  {
    AppSettings.windowMaximized = AppSettings.showShiftTools = AppSettings.autoSave = AppSettings.backupOnOpen = false;
    AppSettings.showToolTips = true;
    AppSettings.frameRate = DisplayMode.NTSC24;
    AppSettings.encoding = Encoding.Default;
    AppSettings.windowBounds = new Rectangle(200, 100, 600, 394);
    AppSettings.editDialogBounds = Rectangle.Empty;
  }

  protected string Write(string name, string text)
  {
    File.WriteAllText(folder + name, text.Replace("\n", Environment.NewLine));
    return folder + name;
  }

  protected string Read(string name) => File.ReadAllText(folder + name).Replace(Environment.NewLine, "\n");

  // Opens a file as a drop does: the path is set and the load runs.
  protected void Load(string path)
  {
    Ui.Set(form, "filePath", path);
    Ui.Set(form, "fileName", Path.GetFileName(path));
    Ui.Call(form, "LoadFile");
  }

  protected T Field<T>(string name) => Ui.Get<T>(form, name);

  internal SubtitleDocument Document => Field<SubtitleDocument>("document");

  protected DataGridView Grid => Field<DataGridView>("grid");

  protected string Status => Field<Label>("statusLabel").Text;

  protected decimal Start(int line) => Document.Lines[line].GetStartTime();

  protected void SetShift(int minutes, int seconds, int milliseconds)
  {
    Field<TrackBar>("minutesTrackBar").Value = minutes;
    Field<TrackBar>("secondsTrackBar").Value = seconds;
    Field<TrackBar>("millisecondsTrackBar").Value = milliseconds;
  }

  // Sets a dialog's numeric box or combo box by its field name.
  protected static void SetValue(Form dialog, string field, decimal value) => Ui.Get<NumericUpDown>(dialog, field).Value = value;

  protected static void SetText(Form dialog, string field, string text) => Ui.Get<Control>(dialog, field).Text = text;
}
