/*
 * These tests pin down the edge cases under the jobs: time rounding and carries, parsing with
 * either line ending, each outcome of the repair dialog, MicroDVD label lines, each validation
 * rule and its baseline, and the branches of sync, rescale, edit and save-as. They use the same
 * FormTest harness as JobTests, so any dialog a step opens must be answered in order before that
 * step runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public sealed class RuleTests : FormTest
{
  [Fact]
  public void FormatTimeRoundsAndCarriesMilliseconds()
  {
    // FormatTime rounds to the nearest ms before splitting the value into fields. 3723456.6
    // becomes 3723457, which is 1 h 2 min 3 s 457 ms. 59999.7 and 3599999.5 round up into a whole
    // minute and a whole hour. A negative time shows as zero.
    Assert.Equal("01:02:03,457", AppSettings.FormatTime(3723456.6M));
    Assert.Equal("00:01:00,000", AppSettings.FormatTime(59999.7M));
    Assert.Equal("01:00:00,000", AppSettings.FormatTime(3599999.5M));
    Assert.Equal("00:00:00,000", AppSettings.FormatTime(-5));
  }

  [Fact]
  public void TimeBoxesCarryARoundedSecondIntoTheNextHour()
  {
    Load(Write("a.srt", ThreeLines));
    // 3599999.6 ms rounds to 3600000, so the boxes must show 1:00:00.000 and not 59 s with 1000
    // ms.
    Document.Lines[0].SetStartTime(3599999.6M);
    Ui.Call(form, "UpdateFirstTimeBoxes");

    Assert.Equal(new decimal[] { 1, 0, 0, 0 }, new[] { "firstHoursBox", "firstMinutesBox", "firstSecondsBox", "firstMillisecondsBox" }.Select(box => Field<NumericUpDown>(box).Value));
  }

  [Fact]
  public void SubRipLoadsWithEitherLineEndingAndLoadsBackAfterSave()
  {
    string lines = "1\n00:00:01,000 --> 00:00:02,500\nHello\n\n2\n00:00:03,000 --> 00:00:04,000\nSecond\n";
    foreach (string text in new[] { lines, lines.Replace("\n", "\r\n") })
    {
      // Uses File.WriteAllText and not Write, which would turn the bare "\n" of the first pass
      // into the system newline.
      File.WriteAllText(folder + "a.srt", text);
      Load(folder + "a.srt");
      Assert.Equal(new[] { "Hello", "Second" }, new[] { Document.Lines[0].GetText(), Document.Lines[1].GetText() });
      Assert.Equal(new decimal[] { 1000, 2500, 3000, 4000 }, new[] { Start(0), Document.Lines[0].GetEndTime(), Start(1), Document.Lines[1].GetEndTime() });
    }

    // Saving writes the file in the program's own form, and loading that file again must give the
    // same two lines.
    Ui.Click(form, "SaveItem_Click");
    Load(folder + "a.srt");
    Assert.Equal(2, Grid.Rows.Count);
    Assert.Equal("Second", Grid.Rows[1].Cells[2].Value);
  }

  [Fact]
  public void SubRipTimesOutOfRangeGoToRepairAndOkDropsThem()
  {
    AppSettings.autoSave = true;
    List<string> repaired = new List<string>();
    Action<Form> drop = dialog => { repaired.Add(Ui.Get<TextBox>(dialog, "textBox").Text); dialog.DialogResult = DialogResult.OK; };
    Ui.Answer(drop, drop, drop);
    // Minute 61, second 60 and an end before its start each go to the repair dialog, in file
    // order. An equal start and end does not. Each OK drops the entry it was shown for, and
    // auto-save leaves only "Equal" in the file.
    Load(Write("a.srt", "1\n00:00:01,000 --> 00:00:01,000\nEqual\n\n2\n00:61:00,000 --> 01:02:00,000\nMinutes\n\n3\n00:00:60,000 --> 00:01:02,000\nSeconds\n\n4\n00:00:09,000 --> 00:00:08,000\nBackwards\n"));

    // The dialog's text box holds the time line and then the text, so the second line of each is
    // the entry's text.
    Assert.Equal(new[] { "Minutes", "Seconds", "Backwards" }, repaired.Select(text => text.Split('\n')[1]));
    Assert.Equal("Equal", Grid.Rows[0].Cells[2].Value);
    Assert.Equal("1\n00:00:01,000 --> 00:00:01,000\nEqual", Read("a.srt"));
  }

  [Fact]
  public void RepairAbortDropsTheWholeLoad()
  {
    // Abort on the repair dialog, opened here by "1x" in a time, discards the entire load, not
    // just the bad entry.
    Ui.Answer(Ui.With(DialogResult.Abort));
    Load(Write("a.srt", ThreeLines.Replace("00:00:10,000", "00:00:1x,000")));

    Assert.Null(Document);
    Assert.Equal(0, Grid.Rows.Count);
    Assert.Equal(StringResources.GetString(2025300771) + "a.srt", Status);
  }

  [Fact]
  public void MicroDvdKeepsLabelLinesAndRecomputesFramesOnSave()
  {
    AppSettings.frameRate = DisplayMode.PAL;
    AppSettings.autoSave = true;
    Ui.Answer(dialog => { SetText(dialog, "textBox", "{175}{200}Fixed"); dialog.DialogResult = DialogResult.Retry; });
    // The label line {DEFAULT}{}{Y:b} is kept. "|" shows as a space in the grid but is written
    // back on save. The bare "x" line goes to repair, where Retry turns it into a new entry.
    Load(Write("a.sub", "{DEFAULT}{}{Y:b}\n{25}{50}One\n{100}{150}Two|Line\nx\n"));
    Assert.Equal("Two Line", Grid.Rows[1].Cells[2].Value);

    SetShift(0, 1, 0);
    Ui.Click(form, "ShiftForwardItem_Click");
    // At PAL, 25 frames make 1 s, so the 1 s shift adds 25 to every frame: 25→50, 150→175,
    // 200→225.
    Assert.Equal("{DEFAULT}{}{Y:b}\n{50}{75}One\n{125}{175}Two|Line\n{200}{225}Fixed", Read("a.sub"));
  }

  [Fact]
  public void ValidationRejectsEachRuleAndNamesIt()
  {
    Load(Write("a.srt", "1\n99:59:58,000 --> 99:59:59,500\nLast\n"));
    SetShift(0, 1, 0);
    // The new end would be 100:00:00,500, which needs a three-digit hour. The shift is rejected
    // and the start stays at 359998000.
    Ui.Click(form, "ShiftForwardItem_Click");
    Assert.Equal(StringResources.GetString(2025301921) + StringResources.GetString(2025300529) + 1, Status);
    Assert.Equal(359998000, Start(0));

    Load(Write("b.srt", "1\n00:00:01,000 --> 00:00:01,400\nShort first\n\n2\n00:00:03,000 --> 00:00:03,800\nShort\n"));
    Ui.Answer(dialog => { SetText(dialog, "ComboBox1", "25"); SetText(dialog, "ComboBox2", "50"); dialog.DialogResult = DialogResult.OK; });
    Ui.Click(form, "RescaleItem_Click");
    Assert.Equal(StringResources.GetString(2025300036) + StringResources.GetString(2025300484) + 2, Status);
    Assert.True(Grid.Rows[1].Selected);
    Assert.Equal(3800, Document.Lines[1].GetEndTime());

    Load(Write("c.srt", "1\n00:00:01,000 --> 00:00:02,000\nA\n\n2\n00:00:10,000 --> 00:00:20,000\nLong\n\n3\n00:00:21,000 --> 00:00:22,000\nB\n\n4\n00:00:30,000 --> 00:00:31,000\nC\n"));
    Ui.Click(form, "ShiftModeItem_Click");
    SetShift(0, 15, 0);
    // Squeezing 29 s of range into 14 s is rejected with a status that has no line number, and all
    // four starts are left as they were.
    Ui.Click(form, "ShiftBackItem_Click");
    Assert.Equal(StringResources.GetString(2025301878) + StringResources.GetString(2025300568), Status);
    Assert.Equal(new decimal[] { 1000, 10000, 21000, 30000 }, new[] { Start(0), Start(1), Start(2), Start(3) });
  }

  [Fact]
  public void OverlapsAlreadyInTheFileCountOnlyAsABaseline()
  {
    Load(Write("a.srt", "1\n00:00:01,000 --> 00:00:05,000\nA\n\n2\n00:00:03,000 --> 00:00:06,000\nB\n"));
    SetShift(0, 1, 0);
    // A and B already overlap in the file, but the shift still goes through because that overlap
    // was there before the edit.
    Ui.Click(form, "ShiftForwardItem_Click");
    Assert.Equal(2000, Start(0));

    Load(Write("b.srt", "1\n00:00:01,000 --> 00:00:02,000\nA\n\n2\n00:00:02,000 --> 00:00:02,000\nB\n"));
    // Two problems are counted in a file where B has zero length and starts exactly where A ends.
    Assert.Equal(2, form.CountTimingErrors());
  }

  [Fact]
  public void RangeModeLeavesTheLinesBeforeTheFirstChosenOne()
  {
    Load(Write("a.srt", ThreeLines));
    Field<ComboBox>("firstLineBox").SelectedIndex = 1;
    Ui.Click(form, "ShiftModeItem_Click");
    SetShift(0, 2, 0);
    Ui.Click(form, "ShiftForwardItem_Click");

    Assert.Equal(new decimal[] { 1000, 3000, 12000 }, new[] { Start(0), Start(1), Math.Round(Start(2)) });
  }

  [Fact]
  public void SyncStretchesShiftsEarlierOrSaysNothingChanged()
  {
    Load(Write("a.srt", ThreeLines));
    // With the loaded values still in the boxes, the sync changes nothing, and the status says so.
    Ui.Click(form, "SyncButton_Click");
    Assert.Equal(StringResources.GetString(2025301550), Status);

    Field<NumericUpDown>("lastSecondsBox").Value = 14;
    Ui.Click(form, "SyncButton_Click");
    Assert.Equal(new decimal[] { 1000, 14000 }, new[] { Start(0), Math.Round(Start(2)) });

    // Both typed times are earlier than the current ones, 0.5 s and 13 s, so the whole span moves
    // earlier as well as shrinking.
    Field<NumericUpDown>("firstSecondsBox").Value = 0;
    Field<NumericUpDown>("firstMillisecondsBox").Value = 500;
    Field<NumericUpDown>("lastSecondsBox").Value = 13;
    Ui.Click(form, "SyncButton_Click");
    Assert.Equal(new decimal[] { 500, 13000 }, new[] { Math.Round(Start(0)), Math.Round(Start(2)) });
  }

  [Fact]
  public void RescaleReportsInputThatDoesNotParseAndAsksAgain()
  {
    Load(Write("a.srt", ThreeLines));
    // Three dialogs open in turn, and the last one is cancelled, so nothing is rescaled.
    Ui.Answer(dialog => { SetText(dialog, "ComboBox1", "abc"); dialog.DialogResult = DialogResult.OK; }, Ui.With(DialogResult.OK), Ui.With(DialogResult.Cancel));
    Ui.Click(form, "RescaleItem_Click");

    Assert.Equal(1000, Start(0));
  }

  [Fact]
  public void EditWithTheStartAfterTheEndReopensTheSameRow()
  {
    Load(Write("a.srt", ThreeLines));
    Grid.Rows[0].Selected = true;
    SubtitleLine reopened = null;
    // Setting the seconds to 5 puts the start after the 2500 ms end. OK then opens the same line's
    // dialog again, and Cancel there leaves the start at 1000.
    Ui.Answer(
      dialog => { SetValue(dialog, "startSeconds", 5); dialog.DialogResult = DialogResult.OK; },
      dialog => { reopened = Ui.Get<SubtitleLine>(dialog, "line"); dialog.DialogResult = DialogResult.Cancel; });
    Ui.Click(form, "EditItem_Click");

    Assert.Same(Document.Lines[0], reopened);
    Assert.Equal(1000, Start(0));
  }

  [Fact]
  public void SaveAsWritesNothingWhenTheConversionIsCancelled()
  {
    Load(Write("a.srt", ThreeLines));
    // Cancelling the conversion dialog after the file name is chosen means nothing is written.
    Ui.Answer(Ui.PickFile(folder + "b", 1), Ui.With(DialogResult.Cancel));
    Ui.Click(form, "SaveAsItem_Click");

    Assert.False(File.Exists(folder + "b.sub"));
  }

  [Fact]
  public void StartsMaximizedWhenClosedMaximized()
  {
    AppSettings.windowMaximized = true;
    form.Dispose();
    // The form is not shown, so the maximized state must come from the settings while the form is
    // constructed.
    form = new MainForm();

    Assert.Equal(FormWindowState.Maximized, form.WindowState);
  }
}
