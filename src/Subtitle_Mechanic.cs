/*
 * Loads saved preferences at startup, runs the main window, and keeps a subtitle document whose
 * lines are timed in milliseconds and can be shifted, stretched, rescaled and reset. Main calls
 * LoadSettings before Application.Run, so the static AppSettings fields hold either stored values
 * or their defaults before any form or SubtitleDocument reads them. SubtitleDocument reads
 * AppSettings.frameRate once, in its constructor, to pick a frames-per-millisecond rate. It keeps
 * Lines in step with four parallel time lists through its add and remove methods. TimeInputDialog
 * hands back trimmed text for the caller to parse, and AppResources loads the icon and bitmaps
 * from embedded resources.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.ComponentModel;

/// <summary>
/// Dialog that collects a source and a target frame rate. It only exposes the raw trimmed texts,
/// so parsing and validating them is left to the caller.
/// </summary>
public sealed class TimeInputDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Dispose releases this container only when it is non-null, and the InitializeComponent shown
    /// here never assigns it.
    /// </summary>
    private IContainer components;
    private DoubleBufferedFlowPanel FlowPanel1;
    private Label Label1;
    private ComboBox ComboBox1;
    private Label Label2;
    private ComboBox ComboBox2;
    private Button OK_Button;
    private Button Cancel_Button;

    /// <summary>
    /// FrameRate_Init is scaled by 1000 before display, so 1.5 shows as "1500". The "0.########"
    /// format drops trailing zeros and keeps up to eight decimals.
    /// </summary>
    public TimeInputDialog(decimal FrameRate_Init)
    {
        // This must run first because it creates ComboBox1, which the last constructor line writes
        // to.
        InitializeComponent();

        Icon = AppResources.GetAppIcon();
        // Child controls that set no font of their own take this one.
        Font = System.Drawing.SystemFonts.MessageBoxFont;
        ComboBox1.Text = (FrameRate_Init * 1000).ToString("0.########");
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // ORs one extended-style bit into the parameters the base class builds, so every other
            // style bit is kept.
            cp.ExStyle = cp.ExStyle | 0x2000000;
            return cp;
        }
    }

    private void TimeInputDialog_Shown(object sender, System.EventArgs e)
    {
        // Moving focus to the panel when the form first appears means neither combo box holds it
        // at the start.
        FlowPanel1.Focus();
    }

    /// <summary>
    /// The text is either a list item such as "Frame" or whatever was typed. An all-whitespace
    /// entry comes back as an empty string.
    /// </summary>
    public string GetFromText()
    {
        return ComboBox1.Text.Trim();
    }

    public string GetToText()
    {
        return ComboBox2.Text.Trim();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        FlowPanel1 = new DoubleBufferedFlowPanel();
        Label1 = new Label();
        ComboBox1 = new ComboBox();
        Label2 = new Label();
        ComboBox2 = new ComboBox();
        OK_Button = new Button();
        Cancel_Button = new Button();
        FlowPanel1.SuspendLayout();
        this.SuspendLayout();
        FlowPanel1.BackColor = System.Drawing.Color.Silver;
        FlowPanel1.Controls.Add(Label1);
        FlowPanel1.Controls.Add(ComboBox1);
        FlowPanel1.Controls.Add(Label2);
        FlowPanel1.Controls.Add(ComboBox2);
        FlowPanel1.Controls.Add(OK_Button);
        FlowPanel1.Controls.Add(Cancel_Button);
        FlowPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        FlowPanel1.Location = new System.Drawing.Point(0, 1);
        FlowPanel1.Name = "FlowPanel1";
        FlowPanel1.Padding = new System.Windows.Forms.Padding(35, 15, 0, 0);
        FlowPanel1.Size = new System.Drawing.Size(284, 131);
        FlowPanel1.TabIndex = 0;
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(50, 21);
        Label1.Margin = new System.Windows.Forms.Padding(15, 6, 3, 0);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(30, 13);
        Label1.TabIndex = 2;
        Label1.Text = "From";
        ComboBox1.BackColor = System.Drawing.Color.WhiteSmoke;
        FlowPanel1.SetFlowBreak(ComboBox1, true);
        ComboBox1.Items.AddRange(new object[] {
            "Frame",
            "Hour",
            "TimeCode",
            "Second",
            "mS"});
        ComboBox1.Location = new System.Drawing.Point(86, 18);
        ComboBox1.Name = "ComboBox1";
        ComboBox1.Size = new System.Drawing.Size(120, 21);
        ComboBox1.TabIndex = 0;
        Label2.AutoSize = true;
        Label2.Location = new System.Drawing.Point(62, 48);
        Label2.Margin = new System.Windows.Forms.Padding(27, 6, 3, 0);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(20, 13);
        Label2.TabIndex = 3;
        Label2.Text = "To";
        ComboBox2.BackColor = System.Drawing.Color.WhiteSmoke;
        FlowPanel1.SetFlowBreak(ComboBox2, true);
        ComboBox2.Items.AddRange(new object[] {
            "Frame",
            "Hour",
            "TimeCode",
            "Second",
            "mS"});
        ComboBox2.Location = new System.Drawing.Point(88, 45);
        ComboBox2.Name = "ComboBox2";
        ComboBox2.Size = new System.Drawing.Size(120, 21);
        ComboBox2.TabIndex = 1;
        OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
        OK_Button.Location = new System.Drawing.Point(35, 89);
        OK_Button.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
        OK_Button.Name = "OK_Button";
        OK_Button.Size = new System.Drawing.Size(100, 26);
        OK_Button.TabIndex = 4;
        OK_Button.Text = "OK";
        OK_Button.UseVisualStyleBackColor = true;
        Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Cancel_Button.Location = new System.Drawing.Point(145, 89);
        Cancel_Button.Margin = new System.Windows.Forms.Padding(10, 20, 0, 0);
        Cancel_Button.Name = "Cancel_Button";
        Cancel_Button.Size = new System.Drawing.Size(100, 26);
        Cancel_Button.TabIndex = 5;
        Cancel_Button.Text = "Cancel";
        Cancel_Button.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DimGray;
        this.ClientSize = new System.Drawing.Size(284, 132);
        this.Controls.Add(FlowPanel1);
        this.ForeColor = System.Drawing.Color.Black;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TimeInputDialog";
        this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Shift By...";
        this.Shown += new System.EventHandler(this.TimeInputDialog_Shown);
        FlowPanel1.ResumeLayout(false);
        FlowPanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
/// <summary>
/// The setters are private, so outside code can set the kind and the two values only through the
/// constructor and can then only read them.
/// </summary>
internal sealed class TimedItem
{
    private EditKind Kind;
    private decimal FirstValue;
    private decimal SecondValue;

    public TimedItem(EditKind Kind_Input, decimal FirstValue_Input, decimal SecondValue_Input)
    {
        this.Kind = Kind_Input;
        this.FirstValue = FirstValue_Input;
        this.SecondValue = SecondValue_Input;
    }

    public EditKind GetKind()
    {
        return this.Kind;
    }
    private void SetKind(EditKind value)
    {
        this.Kind = value;
    }

    public decimal GetFirstValue()
    {
        return this.FirstValue;
    }
    private void SetFirstValue(decimal value)
    {
        this.FirstValue = value;
    }

    public decimal GetSecondValue()
    {
        return this.SecondValue;
    }
    private void SetSecondValue(decimal value)
    {
        this.SecondValue = value;
    }
}
internal sealed class SubtitleLine
{
    private decimal _TimeOn;
    private decimal _TimeOff;
    private string _Text;
    private string _Note;

    /// <summary>
    /// This overload stores an empty note, so GetNote returns a non-null string for lines built
    /// this way as well.
    /// </summary>
    public SubtitleLine(decimal TimeOn, decimal TimeOff, string Text)
    {
        this.SetStartTime(TimeOn);
        this.SetEndTime(TimeOff);
        this.SetText(Text);
        this.SetNote(string.Empty);
    }

    public SubtitleLine(decimal TimeOn, decimal TimeOff, string Text, string Note)
    {
        this.SetStartTime(TimeOn);
        this.SetEndTime(TimeOff);
        this.SetText(Text);
        this.SetNote(Note);
    }

    public decimal GetStartTime()
    {
        return this._TimeOn;
    }
    public void SetStartTime(decimal value)
    {
        this._TimeOn = value;
    }

    public decimal GetEndTime()
    {
        return this._TimeOff;
    }
    public void SetEndTime(decimal value)
    {
        this._TimeOff = value;
    }

    public string GetText()
    {
        return this._Text;
    }
    public void SetText(string value)
    {
        this._Text = value;
    }

    public string GetNote()
    {
        return this._Note;
    }
    public void SetNote(string value)
    {
        this._Note = value;
    }
}
/// <summary>
/// These static fields hold their defaults until LoadSettings overwrites them. SaveSettings writes
/// the current values back.
/// </summary>
internal static class AppSettings
{
    public static string directorySeparator = Path.DirectorySeparatorChar.ToString();
    /// <summary>
    /// Each directory path ends with the separator, so a file name can be appended directly, as the
    /// settings path does.
    /// </summary>
    public static string appDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + AppSettings.directorySeparator;
    public static string settingsDirectory = appDirectory + "Config" + AppSettings.directorySeparator;
    public static string backupDirectory = appDirectory + "Log" + AppSettings.directorySeparator;
    public static decimal maxDuration = 359999999M;
    public static decimal timeEpsilon = 0.0001M;
    public static StringComparison textComparison = StringComparison.OrdinalIgnoreCase;
    public static Rectangle editDialogBounds;
    public static bool autoSave = true;
    public static bool backupOnOpen = true;
    public static bool showToolTips = true;
    public static bool showShiftTools = false;
    public static DisplayMode frameRate = DisplayMode.NTSC24;
    public static Encoding encoding = Encoding.Default;
    public static bool windowMaximized = false;
    public static Rectangle windowBounds = new Rectangle(200, 100, 600, 394);

    /// <summary>
    /// The file layout is one flag byte, X and Y as Int32, width and height as UInt16, the
    /// frame-rate mode as one byte, and the encoding code page as Int32. LoadSettings reads the
    /// same fields in the same order, so the two methods must change together. Any exception is
    /// shown in a message box rather than rethrown.
    /// </summary>
    public static void SaveSettings()
    {
        try
        {
            if (!Directory.Exists(AppSettings.settingsDirectory))
                Directory.CreateDirectory(AppSettings.settingsDirectory);

            // FileMode.Create truncates an existing settings file before anything is written.
            using (BinaryWriter SettingsFileWriter = new BinaryWriter(new FileStream(AppSettings.settingsDirectory + Application.ProductName + ".Settings", FileMode.Create, FileAccess.Write, FileShare.None)))
            {
                // BitArray.CopyTo packs the first value into the lowest bit, so bit 0 is
                // windowMaximized and bit 4 is showShiftTools. Five flags fit in the one byte.
                BitArray StoreValues = new BitArray(new bool[] { AppSettings.windowMaximized, AppSettings.autoSave, AppSettings.backupOnOpen, AppSettings.showToolTips, AppSettings.showShiftTools });
                byte[] Buffer = new byte[1];
                StoreValues.CopyTo(Buffer, 0);
                SettingsFileWriter.Write(Buffer);

                SettingsFileWriter.Write(AppSettings.windowBounds.X);
                SettingsFileWriter.Write(AppSettings.windowBounds.Y);
                // Convert.ToUInt16 throws OverflowException for a value below 0 or above 65535.
                // The catch below then reports it, after the file has already been truncated.
                SettingsFileWriter.Write(Convert.ToUInt16(AppSettings.windowBounds.Width));
                SettingsFileWriter.Write(Convert.ToUInt16(AppSettings.windowBounds.Height));

                SettingsFileWriter.Write((byte)AppSettings.frameRate);

                // The code page is stored instead of the Encoding object, and Encoding.GetEncoding
                // turns it back into an encoding on load.
                SettingsFileWriter.Write(AppSettings.encoding.CodePage);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// If the directory or the file is missing, every field keeps its default. A file that ends
    /// early makes a read throw. Fields assigned before that point keep their loaded values and the
    /// rest keep their defaults.
    /// </summary>
    private static void LoadSettings()
    {
        try
        {
            if (Directory.Exists(AppSettings.settingsDirectory))
            {
                String SettingsFilePath = AppSettings.settingsDirectory + Application.ProductName;

                if (File.Exists(SettingsFilePath + ".Settings"))
                {
                    using (BinaryReader SettingsFileReader = new BinaryReader(new FileStream(SettingsFilePath + ".Settings", FileMode.Open, FileAccess.Read, FileShare.None)))
                    {
                        // At end of file ReadBytes returns an empty array, so the indexing below
                        // throws and the catch handles it.
                        BitArray StoreValues = new BitArray(SettingsFileReader.ReadBytes(1));

                        AppSettings.windowMaximized = StoreValues[0];
                        AppSettings.autoSave = StoreValues[1];
                        AppSettings.backupOnOpen = StoreValues[2];
                        AppSettings.showToolTips = StoreValues[3];
                        AppSettings.showShiftTools = StoreValues[4];

                        // C# evaluates arguments left to right, so X, Y, width and height are read
                        // in the order SaveSettings wrote them.
                        AppSettings.windowBounds = new Rectangle(SettingsFileReader.ReadInt32(), SettingsFileReader.ReadInt32(), SettingsFileReader.ReadUInt16(), SettingsFileReader.ReadUInt16());

                        AppSettings.frameRate = (DisplayMode)SettingsFileReader.ReadByte();

                        AppSettings.encoding = Encoding.GetEncoding(SettingsFileReader.ReadInt32());
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// For example, 3723456.6 ms gives 1 h, 2 min, 3 s, and 456.6 rounded to 457, which formats as
    /// "01:02:03,457". Zero or negative input gives "00:00:00,000".
    /// </summary>
    public static string FormatTime(decimal TimeInMilliseconds)
    {
        // Whole hours, then minutes, then seconds are subtracted by repeated loops, which leaves
        // the sub-second remainder in TimeInMilliseconds.
        int Hour = 0, Minute = 0, Second = 0;

        if (TimeInMilliseconds > 0)
        {
            while (TimeInMilliseconds - 3600000M >= 0)
            {
                TimeInMilliseconds = TimeInMilliseconds - 3600000M;
                Hour++;
            }

            while (TimeInMilliseconds - 60000M >= 0)
            {
                TimeInMilliseconds = TimeInMilliseconds - 60000M;
                Minute++;
            }

            while (TimeInMilliseconds - 1000M >= 0)
            {
                TimeInMilliseconds = TimeInMilliseconds - 1000M;
                Second++;
            }

            // decimal.Round uses banker's rounding, so 456.5 gives 456. A remainder that rounds to
            // 1000 is carried into seconds, and from there into minutes or hours. For example,
            // 59999.6 ms leaves 59 s and 999.6, which rounds to 1000. Seconds are already 59, so
            // the result is "00:01:00,000".
            if ((TimeInMilliseconds = decimal.Round(TimeInMilliseconds, 0)) == 1000)
            {
                TimeInMilliseconds = 0;

                if (Second < 59)
                {
                    Second++;
                }
                else
                {
                    if (Minute < 59)
                    {
                        Second = 0;
                        Minute++;
                    }
                    else
                    {
                        Second = 0;
                        Minute = 0;
                        Hour++;
                    }
                }
            }
        }
        else
        {
            TimeInMilliseconds = 0;
        }

        // The "00" format sets a minimum width, so 100 or more hours prints with three or more
        // digits.
        return Hour.ToString("00") + ":" + Minute.ToString("00") + ":" + Second.ToString("00") + "," + TimeInMilliseconds.ToString("000");
    }
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread()]
    private static void Main()
    {
        // Settings load before any window exists, so MainForm starts with the stored values.
        AppSettings.LoadSettings();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }
}
/// <summary>
/// Lines and the four time lists share indices, and Count tracks their common length. InputTimesOn
/// and InputTimesOff keep the times as first added, for ResetTimes. The shift, expand, compress and
/// rescale methods change only the times inside Lines.
/// </summary>
internal sealed class SubtitleDocument
{
    private List<decimal> InputTimesOn = new List<decimal>();
    private List<decimal> InputTimesOff = new List<decimal>();
    public List<decimal> StartTimes = new List<decimal>();
    public List<decimal> EndTimes = new List<decimal>();
    private decimal InitialFrameRate;
    /// <summary>
    /// Count is what the per-line loops iterate to. Only the add and remove methods keep it equal
    /// to Lines.Count.
    /// </summary>
    public int Count;
    public decimal frameRate;
    public List<SubtitleLine> Lines = new List<SubtitleLine>();
    public List<string> Labels = new List<string>();
    public SubtitleFormat Format = SubtitleFormat.Unknown;

    /// <summary>
    /// frameRate is in frames per millisecond, so 0.025 is 25 frames per second. A display mode not
    /// listed here leaves it at 0, and AddScaledLine would then throw DivideByZeroException.
    /// </summary>
    public SubtitleDocument()
    {
        switch (AppSettings.frameRate)
        {
            case DisplayMode.NTSC24:
                this.frameRate = 0.023970M;
                break;

            case DisplayMode.NTSC24p:
                this.frameRate = 0.023976M;
                break;

            case DisplayMode.StudioFilm:
                this.frameRate = 0.024000M;
                break;

            case DisplayMode.PAL:
                this.frameRate = 0.025000M;
                break;

            case DisplayMode.NTSCInterlaced:
                this.frameRate = 0.029970M;
                break;
        }
        // Saved so that ResetTimes can restore the rate after RescaleFrameRate changes it.
        this.InitialFrameRate = this.frameRate;
    }

    /// <summary>
    /// The UInt32 times convert implicitly to decimal milliseconds, and the same values go into
    /// Lines and all four lists.
    /// </summary>
    public void AddLine(UInt32 TimeOn, UInt32 TimeOff, String Text)
    {
        this.Lines.Add(new SubtitleLine(TimeOn, TimeOff, Text));

        this.Count++;

        this.InputTimesOn.Add(TimeOn);
        this.InputTimesOff.Add(TimeOff);
        this.StartTimes.Add(TimeOn);
        this.EndTimes.Add(TimeOff);
    }

    public void AddLineWithNote(UInt32 TimeOn, UInt32 TimeOff, String Text, String Note)
    {
        this.Lines.Add(new SubtitleLine(TimeOn, TimeOff, Text, Note));

        this.Count++;

        this.InputTimesOn.Add(TimeOn);
        this.InputTimesOff.Add(TimeOff);
        this.StartTimes.Add(TimeOn);
        this.EndTimes.Add(TimeOff);
    }

    /// <summary>
    /// Frame numbers become milliseconds by dividing by the per-millisecond rate. At 0.025, frame
    /// 250 becomes 10000 ms. The converted values are what ResetTimes later restores.
    /// </summary>
    public void AddScaledLine(UInt32 Frame_TimeOn, UInt32 Frame_TimeOff, String Text)
    {
        SubtitleLine MyItem = new SubtitleLine(Frame_TimeOn / this.frameRate, Frame_TimeOff / this.frameRate, Text);

        this.Lines.Add(MyItem);

        this.Count++;

        this.InputTimesOn.Add(MyItem.GetStartTime());
        this.InputTimesOff.Add(MyItem.GetEndTime());
        this.StartTimes.Add(MyItem.GetStartTime());
        this.EndTimes.Add(MyItem.GetEndTime());
    }

    /// <summary>
    /// All five lists have the same length, so an out-of-range Index throws at the first RemoveAt,
    /// before anything is removed.
    /// </summary>
    public void RemoveLine(int Index)
    {
        this.InputTimesOn.RemoveAt(Index);
        this.InputTimesOff.RemoveAt(Index);
        this.StartTimes.RemoveAt(Index);
        this.EndTimes.RemoveAt(Index);
        this.Lines.RemoveAt(Index);

        this.Count--;
    }

    /// <summary>
    /// For example, 10000 ms at 0.025 gives frame 250. Rounding is banker's, so 2.5 frames gives
    /// "2".
    /// </summary>
    public String ToFrameNumber(decimal TimeInMilliseconds)
    {
        return decimal.Round(TimeInMilliseconds * this.frameRate, 0).ToString();
    }

    /// <summary>
    /// The document's Format chooses the tag syntax to remove. Any other format returns an empty
    /// string. StripFormatting picks a single-line form joined with pipes or spaces, and false
    /// keeps line breaks in the format's own notation.
    /// </summary>
    public String FormatLine(SubtitleLine CurrentItem, bool StripFormatting)
    {
        String StrippedText, FinalText;
        int Index;

        switch (this.Format)
        {
            case SubtitleFormat.SubRip:

                // string.Replace here is case-sensitive, so "[U]" needs its own call and variants
                // such as "[B]" are left in place.
                StrippedText = CurrentItem.GetText().Replace("[b]", string.Empty).Replace("[/b]", string.Empty).Replace("[i]", string.Empty).Replace("[/i]", string.Empty).Replace("[u]", string.Empty).Replace("[/u]", string.Empty).Replace("[U]", string.Empty).Replace("</font>", string.Empty);

                // Each closing "</font>" tag is dropped above, and each "<font" tag is removed up
                // to the first '>' found at least 10 characters after its start. A line needs that
                // closing '>' for the Remove count to be valid.
                while ((Index = StrippedText.IndexOf("<font")) != -1)
                {
                    StrippedText = StrippedText.Remove(Index, StrippedText.IndexOf('>', Index + 10) + 1 - Index);
                }

                if (StripFormatting)
                {
                    // The line breaks become " | " separators so the whole subtitle fits on one
                    // line.
                    FinalText = StrippedText.Replace(Environment.NewLine, " | ");
                }
                else
                {
                    // Existing pipes become '-' before the newlines are encoded, so a pipe in the
                    // result never comes from the text itself.
                    FinalText = StrippedText.Replace('|', '-').Replace(Environment.NewLine, "<br />");
                }
                break;

            case SubtitleFormat.MicroDVD:

                FinalText = CurrentItem.GetText();

                // Splitting on both braces drops every brace. For example, "{y:i}Hello" gives
                // ["y:i", "Hello"], and "Hello" remains after the style piece is blanked.
                String[] TextArray = FinalText.Split(new char[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);

                // Style pieces are blanked only when the split yields more than one piece, so
                // "{y:i}" alone comes back as "y:i". textComparison ignores case, so "Y:U" is
                // matched as well.
                if ((Index = TextArray.Length) > 1)
                {
                    for (int i = 0; i < Index; i++)
                    {
                        if (TextArray[i].StartsWith("y:b", AppSettings.textComparison) || TextArray[i].StartsWith("y:i", AppSettings.textComparison) || TextArray[i].StartsWith("y:u", AppSettings.textComparison) || TextArray[i].StartsWith("Y:b", AppSettings.textComparison) || TextArray[i].StartsWith("Y:i", AppSettings.textComparison))
                        {
                            TextArray[i] = string.Empty;
                        }
                    }
                }

                if (StripFormatting)
                {
                    FinalText = String.Join(string.Empty, TextArray).Replace('|', ' ');
                }
                else
                {
                    FinalText = String.Join(string.Empty, TextArray).Replace("<br />", Environment.NewLine);
                }
                break;

            default:
                FinalText = string.Empty;
                break;
        }
        return FinalText;
    }

    /// <summary>
    /// There is no lower bound, so times can become negative. FormatTime prints any non-positive
    /// time as "00:00:00,000".
    /// </summary>
    public void ShiftEarlier(decimal TimeInMilliseconds)
    {
        for (int Index = 0; Index < this.Count; Index++)
        {
            SubtitleLine MyLine = this.Lines[Index];
            MyLine.SetStartTime(MyLine.GetStartTime() - TimeInMilliseconds);
            MyLine.SetEndTime(MyLine.GetEndTime() - TimeInMilliseconds);
        }
    }

    public void ShiftLater(decimal TimeInMilliseconds)
    {
        for (int Index = 0; Index < this.Count; Index++)
        {
            SubtitleLine MyLine = this.Lines[Index];
            MyLine.SetStartTime(MyLine.GetStartTime() + TimeInMilliseconds);
            MyLine.SetEndTime(MyLine.GetEndTime() + TimeInMilliseconds);
        }
    }

    /// <summary>
    /// The candidate start is start × ratio − shift, and it is applied only when it is later than
    /// the current start. The end moves by the same amount, so the duration stays fixed. For
    /// example, start 1000, end 3000, ratio 1.1 and shift 50 give 1050, so the line becomes 1050 to
    /// 3050.
    /// </summary>
    public void ExpandTimes(decimal VideoSpeedRatio, decimal DigitalShift)
    {
        decimal TempTimeOn;
        for (int i = 0; i < this.Count; i++)
        {
            if ((TempTimeOn = Lines[i].GetStartTime() * VideoSpeedRatio - DigitalShift) > Lines[i].GetStartTime())
            {
                Lines[i].SetEndTime(Lines[i].GetEndTime() - (Lines[i].GetStartTime() - TempTimeOn));
                Lines[i].SetStartTime(TempTimeOn);
            }
        }
    }

    /// <summary>
    /// The candidate start is start × ratio + shift, and it is applied only when it is earlier than
    /// the current start. For example, start 10000, end 12000, ratio 0.9 and shift 100 give 9100,
    /// so the line becomes 9100 to 11100 and keeps its 2000 ms duration.
    /// </summary>
    public void CompressTimes(decimal VideoSpeedRatio, decimal DigitalShift)
    {
        decimal TempTimeOn;
        for (int Index = 0; Index < this.Count; Index++)
        {
            if ((TempTimeOn = this.Lines[Index].GetStartTime() * VideoSpeedRatio + DigitalShift) < this.Lines[Index].GetStartTime())
            {
                this.Lines[Index].SetEndTime(this.Lines[Index].GetEndTime() - (this.Lines[Index].GetStartTime() - TempTimeOn));
                this.Lines[Index].SetStartTime(TempTimeOn);
            }
        }
    }

    /// <summary>
    /// Lines, StartTimes and EndTimes all return to the times as added, and the frame rate returns
    /// to the one chosen in the constructor.
    /// </summary>
    public void ResetTimes()
    {
        for (int Index = 0; Index < this.Count; Index++)
        {
            this.Lines[Index].SetStartTime(this.StartTimes[Index] = this.InputTimesOn[Index]);
            this.Lines[Index].SetEndTime(this.EndTimes[Index] = this.InputTimesOff[Index]);
        }
        this.frameRate = this.InitialFrameRate;
    }

    /// <summary>
    /// Multiplying by Old/New keeps each line on the same frame number. With 10000 ms, Old 0.025
    /// and New 0.024, the time becomes about 10416.67 ms, and at 0.024 that is still frame 250. A
    /// NewRatio of 0 throws DivideByZeroException.
    /// </summary>
    public void RescaleFrameRate(decimal OldRatio, decimal NewRatio)
    {
        for (int Index = 0; Index < this.Count; Index++)
        {
            this.Lines[Index].SetStartTime(this.Lines[Index].GetStartTime() * OldRatio / NewRatio);
            this.Lines[Index].SetEndTime(this.Lines[Index].GetEndTime() * OldRatio / NewRatio);
        }
        this.frameRate = NewRatio;
    }
}
/// <summary>
/// The ResourceManager is built on first use. Every getter passes resourceCulture, which is null
/// until SetCulture is called, and a null culture makes lookups use the current UI culture.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class AppResources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal AppResources() { }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (AppResources.resourceMan == null)
            AppResources.resourceMan = new global::System.Resources.ResourceManager("Subtitle_Mechanic.Resources", typeof(AppResources).Assembly);
        return AppResources.resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetCulture()
    {
        return AppResources.resourceCulture;
    }

    internal static void SetCulture(global::System.Globalization.CultureInfo value)
    {
        AppResources.resourceCulture = value;
    }

    /// <summary>
    /// GetObject returns null for a name that is not present, and the cast passes that null through
    /// to the caller.
    /// </summary>
    internal static System.Drawing.Bitmap GetBitmap01() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImagePrevFrame", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap02() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageNextFrame", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap03() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageUndo", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap04() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageMmIn", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap05() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImagePlayPause", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap06() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageStop", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap07() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageSubtraction", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap08() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageMmOut", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap09() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageSave", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap10() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageOpen", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap11() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageFrameLeft", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap12() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageFrameRight", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap13() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageClear", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap14() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("ImageCrop", AppResources.resourceCulture); }

    internal static System.Drawing.Bitmap GetBitmap15() { return (global::System.Drawing.Bitmap)AppResources.GetResourceManager().GetObject("Bitmap15", AppResources.resourceCulture); }

    /// <summary>
    /// The TimeInputDialog constructor uses this for its window icon.
    /// </summary>
    internal static System.Drawing.Icon GetAppIcon() { return (global::System.Drawing.Icon)AppResources.GetResourceManager().GetObject("MainIcon", AppResources.resourceCulture); }
}
