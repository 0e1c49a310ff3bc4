/*
 * Each test runs MainForm's private handlers through Ui and then checks the grid, the status
 * label, the loaded document and AppSettings. A handler that opens a modal dialog blocks until the
 * dialog closes, so the answers are queued with Ui.Answer before the click or load, and they are
 * used in the order the dialogs open. Files are written into the FormTest temp folder with Write
 * and read back with Read, which both convert between "\n" and Environment.NewLine.
 * FormTest.Dispose fails a test when a dialog opens with no answer left or when an answer is never
 * used.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// One test for each job of shared/jobs.md, in its order, each started as a user starts it.
/// </summary>
public sealed class JobTests : FormTest
{
  [Fact]
  public void StartReadsTheSavedSettings()
  {
    // Writes the settings to disk and then resets the static fields, so the asserts below can pass
    // only if LoadSettings reads the values back from the file.
    AppSettings.backupOnOpen = AppSettings.showShiftTools = true;
    AppSettings.showToolTips = false;
    AppSettings.frameRate = DisplayMode.PAL;
    AppSettings.windowBounds = new Rectangle(30, 40, 700, 500);
    AppSettings.SaveSettings();
    ResetSettings();

    // LoadSettings is static, so the reflection call has no target. The form is built again
    // afterwards, and the asserts then check what a new MainForm shows from the loaded settings.
    Ui.Invoke(typeof(AppSettings), null, "LoadSettings");
    form.Dispose();
    form = new MainForm();
    form.Show();

    Assert.Equal(new Rectangle(30, 40, 700, 500), form.Bounds);
    // autoSave stays false from ResetSettings. frameRateItem4 is checked because PAL is the fourth
    // DisplayMode member. The seconds track bar is visible because showShiftTools is on.
    Assert.False(Field<ToolStripMenuItem>("autoSaveItem").Checked);
    Assert.True(Field<ToolStripMenuItem>("backupOnOpenItem").Checked);
    Assert.False(Field<ToolStripMenuItem>("toolTipsItem").Checked);
    Assert.True(Field<ToolStripMenuItem>("shiftToolsItem").Checked);
    Assert.True(Field<ToolStripMenuItem>("frameRateItem4").Checked);
    Assert.False(Field<ToolStripMenuItem>("frameRateItem1").Checked);
    Assert.True(Field<TrackBar>("secondsTrackBar").Visible);
  }

  [Fact]
  public void OpenShowsTheLinesAndTheChosenLinesTimes()
  {
    // The second entry's text is wrapped in a font tag, and row 1 below still shows only "Second".
    string path = Write("a.srt", ThreeLines.Replace("Second", "<font color=\"#ff0000\">Second</font>"));
    Ui.Answer(Ui.PickFile(path));
    Ui.Click(form, "OpenItem_Click");

    Assert.Equal(3, Grid.Rows.Count);
    Assert.Equal(new object[] { "00:00:03,000", "00:00:04,000", "Second" }, new[] { Grid.Rows[1].Cells[0].Value, Grid.Rows[1].Cells[1].Value, Grid.Rows[1].Cells[2].Value });
    // Both line boxes list all three lines, and the last box starts on the final one. The seconds
    // boxes show the chosen lines' starts: 1 s for the first and 10 s for the last.
    Assert.Equal(3, Field<ComboBox>("firstLineBox").Items.Count);
    Assert.Equal("Third", Field<ComboBox>("lastLineBox").SelectedItem);
    Assert.Equal(1, Field<NumericUpDown>("firstSecondsBox").Value);
    Assert.Equal(10, Field<NumericUpDown>("lastSecondsBox").Value);
    Assert.Contains("SubRip", Status);
    Assert.EndsWith("a.srt", Status);
  }

  [Fact]
  public void OpenDetectsTheFormatFromTheContent()
  {
    // The .txt extension gives no hint about the format, so the SubRip result here and the
    // MicroDVD result below come from the content alone.
    Load(Write("a.txt", ThreeLines));
    Assert.Equal(SubtitleFormat.SubRip, Document.Format);
    Assert.Equal(3, Grid.Rows.Count);

    Load(Write("b.txt", "\n{24}{60}Hello\n{72}{96}Second\n"));
    Assert.Equal(SubtitleFormat.MicroDVD, Document.Format);
    Assert.Equal("Second", Grid.Rows[1].Cells[2].Value);

    // Text that matches neither format leaves the grid empty, and the status shows a message
    // string followed by the file name.
    Load(Write("c.txt", "Hello\nWorld\n"));
    Assert.Equal(StringResources.GetString(2025303257) + "c.txt", Status);
    Assert.Equal(0, Grid.Rows.Count);
  }

  [Fact]
  public void RepairRetryParsesTheEditedEntry()
  {
    string fixedEntry = "00:00:05,000 --> 00:00:06,000" + Environment.NewLine + "Fixed";
    Ui.Answer(dialog => { SetText(dialog, "textBox", fixedEntry); dialog.DialogResult = DialogResult.Retry; });
    Load(Write("a.srt", ThreeLines.Replace("00:00:03,000 --> 00:00:04,000", "00:00:03,000 -> 00:00:04,000")));

    Assert.Equal(3, Grid.Rows.Count);
    Assert.Equal("Fixed", Grid.Rows[1].Cells[2].Value);
    Assert.Equal(5000, Start(1));
  }

  [Fact]
  public void DropLoadsTheFirstPathThatHoldsSomething()
  {
    string path = Write("a.srt", ThreeLines);
    // The folder and the zero-byte file both pass EmptyPlaceholder.ShouldSkip, so the third path
    // is the one that loads.
    DataObject data = new DataObject(DataFormats.FileDrop, new[] { folder, Write("empty.srt", ""), path });
    Ui.Call(form, "Form_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));

    // Pumps the message loop for up to 100 × 20 ms, about two seconds, until the document appears,
    // so a load that finishes after the handler returns is still seen.
    for (int wait = 0; wait < 100 && Document == null; wait++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    Assert.Equal(3, Grid.Rows.Count);
    Assert.EndsWith("a.srt", Status);
  }

  [Fact]
  public void OpenKeepsANumberedBackup()
  {
    AppSettings.backupOnOpen = true;
    string path = Write("a.srt", ThreeLines);
    // Opening the same file twice writes two backups. The first keeps the plain name, and the
    // second gets a name with 2 placed between two resource strings.
    Load(path);
    Load(path);

    Assert.Equal(File.ReadAllText(path), File.ReadAllText(AppSettings.backupDirectory + "a.srt"));
    Assert.True(File.Exists(AppSettings.backupDirectory + "a" + StringResources.GetString(2025300917) + 2 + StringResources.GetString(2025300908) + ".srt"));
  }

  [Fact]
  public void SaveRenumbersSubRipEntries()
  {
    // The source numbers its entries 5 and 9, has text after the time on one line and holds
    // two-line text. The saved file numbers them 1 and 2, keeps the rest as it was and ends with
    // no trailing newline.
    Load(Write("a.srt", "5\n00:00:01,000 --> 00:00:02,500 X1:10\nHello\nthere\n\n9\n00:00:03,000 --> 00:00:04,000\nSecond\n"));
    Ui.Click(form, "SaveItem_Click");

    Assert.Equal("1\n00:00:01,000 --> 00:00:02,500 X1:10\nHello\nthere\n\n2\n00:00:03,000 --> 00:00:04,000\nSecond", Read("a.srt"));
  }

  [Fact]
  public void SaveAsConvertsToTheChosenFormat()
  {
    Load(Write("a.srt", ThreeLines));
    // Type index 1 picks the second filter entry, which is .sub, so "b" is saved as b.sub. The
    // second answer confirms the conversion dialog. Each expected frame equals the time in ms ×
    // 0.02397, rounded: for example 2500 × 0.02397 = 59.925, which gives 60.
    Ui.Answer(Ui.PickFile(folder + "b", 1), Ui.With(DialogResult.OK));
    Ui.Click(form, "SaveAsItem_Click");

    Assert.Equal("{24}{60}Hello\n{72}{96}Second\n{240}{288}Third\n", Read("b.sub"));
  }

  [Fact]
  public void ShiftMovesEveryLineAndAutoSaves()
  {
    AppSettings.autoSave = true;
    Load(Write("a.srt", ThreeLines));
    Ui.Click(form, "ShiftToolsItem_Click");
    Assert.True(Field<ToolStripMenuItem>("shiftForwardItem").Visible);
    // The shift is 1 min 2 s 500 ms, or 62500 ms, so 1000 becomes 63500 and 2500 becomes 65000.
    // With autoSave on, the file already holds the new times.
    SetShift(1, 2, 500);

    Ui.Click(form, "ShiftForwardItem_Click");
    Assert.Equal("00:01:03,500", Grid.Rows[0].Cells[0].Value);
    Assert.StartsWith("1\n00:01:03,500 --> 00:01:05,000\nHello", Read("a.srt"));

    Ui.Click(form, "ShiftBackItem_Click");
    // Shifting back by the same amount brings every start exactly back to its loaded value.
    Assert.Equal(new decimal[] { 1000, 3000, 10000 }, new[] { Start(0), Start(1), Start(2) });
  }

  [Fact]
  public void RangeModeStretchesTheSpanBetweenTheChosenLines()
  {
    Load(Write("a.srt", ThreeLines));
    Ui.Click(form, "ShiftModeItem_Click");
    // In range mode the first chosen line stays in place and the last one moves 2 s, from 10000 to
    // 12000. The times between them are scaled, which can leave fractions, so the result is
    // rounded before the check.
    SetShift(0, 2, 0);

    Ui.Click(form, "ShiftForwardItem_Click");
    Assert.Equal(1000, Start(0));
    Assert.Equal(12000, Math.Round(Start(2)));
    // The last line's end follows its start and keeps its 2000 ms length.
    Assert.Equal(Start(2) + 2000, Document.Lines[2].GetEndTime());

    Ui.Click(form, "ShiftBackItem_Click");
    Assert.Equal(1000, Start(0));
    Assert.Equal(10000, Math.Round(Start(2)));
  }

  [Fact]
  public void SyncPutsTheChosenLinesOnTheTypedTimes()
  {
    Load(Write("a.srt", ThreeLines));
    // A rejected sync leaves nothing behind for the next one.
    Field<NumericUpDown>("firstSecondsBox").Value = 2;
    Field<NumericUpDown>("lastSecondsBox").Value = 3;
    Ui.Click(form, "SyncButton_Click");
    Assert.Equal(1000, Start(0));

    Field<NumericUpDown>("firstSecondsBox").Value = 2;
    Field<NumericUpDown>("lastSecondsBox").Value = 15;
    Ui.Click(form, "SyncButton_Click");

    Assert.Equal(2000, Math.Round(Start(0)));
    Assert.Equal(15000, Math.Round(Start(2)));
    Assert.Equal("00:00:15,000", Grid.Rows[2].Cells[0].Value);
  }

  [Fact]
  public void ValidationRollsBackANegativeStart()
  {
    Load(Write("a.srt", ThreeLines));
    SetShift(0, 1, 500);
    Ui.Click(form, "ShiftBackItem_Click");

    Assert.Equal(new decimal[] { 1000, 3000, 10000 }, new[] { Start(0), Start(1), Start(2) });
    Assert.Equal(StringResources.GetString(2025301878) + StringResources.GetString(2025300529) + 1, Status);
    Assert.True(Grid.Rows[0].Selected);
  }

  [Fact]
  public void ResetBringsBackTheLoadedTimesAndFrameRate()
  {
    Load(Write("a.srt", ThreeLines));
    // Only the new rate, 47.94, is typed, and the first start halves from 1000 to 500.
    Ui.Answer(dialog => { SetText(dialog, "ComboBox2", "47.94"); dialog.DialogResult = DialogResult.OK; });
    Ui.Click(form, "RescaleItem_Click");
    Assert.Equal(500, Start(0));

    Ui.Click(form, "ResetItem_Click");
    Assert.Equal(new decimal[] { 1000, 3000, 10000 }, new[] { Start(0), Start(1), Start(2) });
    // Reset restores both the loaded times and the loaded frame rate.
    Assert.Equal(0.02397M, Document.frameRate);
    Assert.Equal("00:00:01,000", Grid.Rows[0].Cells[0].Value);
  }

  [Fact]
  public void RedoReplaysTheEditsOnTheNextFile()
  {
    Load(Write("a.srt", ThreeLines));
    SetShift(0, 1, 0);
    Ui.Click(form, "ShiftForwardItem_Click");
    // Loading b.srt does not clear the recorded 1 s forward shift, so Redo applies it to b.srt:
    // 20000 becomes 21000.
    Load(Write("b.srt", "1\n00:00:20,000 --> 00:00:21,000\nOther\n"));

    Ui.Click(form, "RedoItem_Click");
    Assert.Equal(21000, Start(0));
  }

  [Fact]
  public void RescaleScalesEveryTimeAndAsksAgainForZero()
  {
    Load(Write("a.srt", ThreeLines));
    // A source rate of 0 makes the dialog open again. The second answer, 25 to 50, halves the
    // times: start 1000 becomes 500 and end 2500 becomes 1250. The document's rate ends at 0.05.
    Ui.Answer(
      dialog => { SetText(dialog, "ComboBox1", "0"); SetText(dialog, "ComboBox2", "50"); dialog.DialogResult = DialogResult.OK; },
      dialog => { SetText(dialog, "ComboBox1", "25"); SetText(dialog, "ComboBox2", "50"); dialog.DialogResult = DialogResult.OK; });
    Ui.Click(form, "RescaleItem_Click");

    Assert.Equal(new decimal[] { 500, 1250 }, new[] { Start(0), Document.Lines[0].GetEndTime() });
    Assert.Equal(0.05M, Document.frameRate);
  }

  [Fact]
  public void EditSavesTheLineAndOkMovesToTheNextRow()
  {
    Load(Write("a.srt", ThreeLines));
    Grid.Rows[0].Selected = true;
    SubtitleLine secondOpened = null;
    // OK in the first dialog saves 200 in the millisecond box, so the start becomes 1200, and then
    // opens the dialog for the next row. The second answer records which line that dialog holds
    // and closes it with Retry.
    Ui.Answer(
      dialog => { SetValue(dialog, "startMilliseconds", 200); SetText(dialog, "messageTextBox", "Edited"); dialog.DialogResult = DialogResult.OK; },
      dialog => { secondOpened = Ui.Get<SubtitleLine>(dialog, "line"); dialog.DialogResult = DialogResult.Retry; });
    Ui.Click(form, "EditItem_Click");

    Assert.Equal(1200, Start(0));
    Assert.Equal("Edited", Grid.Rows[0].Cells[2].Value);
    Assert.Same(Document.Lines[1], secondOpened);
  }

  [Fact]
  public void DeleteRemovesTheRowAndTheLine()
  {
    Load(Write("a.srt", ThreeLines));
    Grid.Rows[1].Selected = true;
    Ui.Click(form, "DeleteItem_Click");

    Assert.Equal(2, Grid.Rows.Count);
    // Deleting the row also removes the line from the document and from both line boxes.
    Assert.Equal(new[] { "Hello", "Third" }, new[] { Document.Lines[0].GetText(), Document.Lines[1].GetText() });
    Assert.Equal(2, Field<ComboBox>("firstLineBox").Items.Count);
  }

  [Fact]
  public void CopyPutsTheRowTextOnTheClipboard()
  {
    Load(Write("a.srt", ThreeLines));
    Grid.Rows[1].Selected = true;
    Ui.Click(form, "CopyItem_Click");

    Assert.Equal("Second", Clipboard.GetText());
  }

  [Fact]
  public void OptionsToggleTheirSettings()
  {
    Ui.Click(form, "AutoSaveItem_Click");
    Ui.Click(form, "BackupOnOpenItem_Click");
    Ui.Click(form, "ToolTipsItem_Click");
    Ui.Click(form, "ShiftToolsItem_Click");
    Ui.Click(form, "FrameRateItem5_Click");

    Assert.True(AppSettings.autoSave && AppSettings.backupOnOpen && AppSettings.showShiftTools);
    Assert.False(AppSettings.showToolTips || Field<ToolTip>("toolTip").Active || Field<MenuStrip>("menuStrip").ShowItemToolTips);
    Assert.True(Field<TrackBar>("minutesTrackBar").Visible);
    Assert.Equal(DisplayMode.NTSCInterlaced, AppSettings.frameRate);
    Assert.False(Field<ToolStripMenuItem>("frameRateItem1").Checked);

    Ui.Click(form, "OptionsMenu_DropDownOpened");
    ContextMenuStrip encodings = Field<ContextMenuStrip>("encodingMenu");
    int count = encodings.Items.Count;
    ToolStripItem latin = null;
    // Finds the menu item whose Tag is the Latin-1 encoding (code page 28591).
    foreach (ToolStripItem item in encodings.Items) if (((System.Text.Encoding)item.Tag).CodePage == 28591) latin = item;
    Ui.Call(form, "EncodingMenu_ItemClicked", encodings, new ToolStripItemClickedEventArgs(latin));
    // Opening the menu a second time must not add items again, so the count stays the same.
    Ui.Click(form, "OptionsMenu_DropDownOpened");

    Assert.Equal(count, encodings.Items.Count);
    Assert.Equal(28591, AppSettings.encoding.CodePage);
    // The file is written as Latin-1 bytes. é loads correctly only if the chosen encoding is used
    // when reading.
    File.WriteAllBytes(folder + "a.srt", System.Text.Encoding.GetEncoding(28591).GetBytes("1\n00:00:01,000 --> 00:00:02,000\nCaf\u00e9\n"));
    Load(folder + "a.srt");
    Assert.Equal("Caf\u00e9", Grid.Rows[0].Cells[2].Value);
  }

  [Fact]
  public void ExitWritesTheSettingsForTheNextStart()
  {
    Ui.Click(form, "ShiftToolsItem_Click");
    // The third frame-rate item is StudioFilm, the third DisplayMode member.
    Ui.Click(form, "FrameRateItem3_Click");
    Rectangle bounds = form.Bounds;
    Ui.Click(form, "ExitItem_Click");
    // Exit must already have written the settings file, because the fields are reset here and only
    // LoadSettings can bring the values back.
    ResetSettings();

    Ui.Invoke(typeof(AppSettings), null, "LoadSettings");
    Assert.True(AppSettings.showShiftTools);
    Assert.Equal(DisplayMode.StudioFilm, AppSettings.frameRate);
    Assert.Equal(bounds, AppSettings.windowBounds);
  }

  [Fact]
  public void AboutOpensWithItsThreeTabs()
  {
    int tabs = 0;
    // The tab count is read while the dialog is open, before the answer closes it.
    Ui.Answer(dialog => { tabs = Ui.Get<TabControl>(dialog, "tabControl").TabPages.Count; dialog.DialogResult = DialogResult.OK; });
    Ui.Click(form, "AboutItem_Click");

    Assert.Equal(3, tabs);
  }

  [Fact]
  public void MenuBarDragRunsThroughTheUser32StandIn()
  {
    // The left-button mouse-down on the menu bar passes as long as the handler throws no
    // exception.
    Ui.Call(form, "MenuStrip_MouseDown", Field<MenuStrip>("menuStrip"), new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
  }
}
