using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public sealed class JobTests : IDisposable
{
  readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
  readonly MainForm form;

  public JobTests()
  {
    Directory.CreateDirectory(folder);
    AppSettings.showLineNumbers = false;
    AppSettings.autoScroll = false;
    form = new MainForm();
    form.Show();
  }

  public void Dispose()
  {
    form.Dispose();
    Directory.Delete(folder, true);
  }

  string Write(string name, string text)
  {
    string path = Path.Combine(folder, name);
    File.WriteAllText(path, text);
    return path;
  }

  void Load(string path)
  {
    Ui.Set(form, "filePath", path);
    Ui.Set(form, "fileName", Path.GetFileName(path));
    Ui.Call(form, "LoadFile");
  }

  DataGridView Grid => Ui.Get<DataGridView>(form, "grid");

  [Fact]
  public void OpenShowsLinesInGrid()
  {
    string path = Write("a.srt", "1\r\n00:00:01,000 --> 00:00:02,500\r\nHello\r\n\r\n2\r\n00:00:03,000 --> 00:00:04,000\r\nSecond\r\n");
    Load(path);
    Assert.Equal(2, Grid.Rows.Count);
    Assert.Equal("00:00:01,000", Grid.Rows[0].Cells[0].Value);
    Assert.Equal("Second", Grid.Rows[1].Cells[2].Value);
  }
}
