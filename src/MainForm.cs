/*
 * Loads a subtitle file in one of two text formats into a SubtitleDocument, shows its lines in a
 * read-only grid, and retimes them by shifting, range compression or expansion, frame-rate
 * rescaling or per-line editing. LoadFile picks the format from the file extension or by
 * inspecting the first two non-empty lines, parses every entry, and opens a repair dialog for any
 * entry that fails to parse. Each retiming runs as a session: BeginEditSession snapshots all times
 * and the ordering-error count, ApplyEdit changes the document and logs each step, and
 * ValidateSubtitles either commits the logged steps or restores the snapshot. The busy flag keeps
 * handlers from starting while a load, save or session runs. The edits committed on one file
 * become previousEdits when the next file loads, so Redo can replay them there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

public sealed class MainForm : Form
{
    /// <summary>
    /// Both native calls are used only by MenuStrip_MouseDown.
    /// </summary>
    [DllImport("user32.dll")]
    static extern bool ReleaseCapture();
    [DllImport("user32.dll")]
    static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// The encoding submenu is filled once, the first time the options menu opens; this flag
    /// records whether that has happened.
    /// </summary>
    private bool encodingsPending = true;
    /// <summary>
    /// Set while a load, save or edit session runs; the menu and grid handlers check it and do
    /// nothing while it is set.
    /// </summary>
    private bool busy;
    /// <summary>
    /// True applies the trackbar amount to every line; false applies it as a compression or
    /// expansion between the two lines chosen in the combo boxes.
    /// </summary>
    private bool shiftAll = true;
    /// <summary>
    /// Used both to join multi-line subtitle text and to split text returned by the repair dialog,
    /// so both directions use the same separator.
    /// </summary>
    private string newLine = Environment.NewLine;
    private string filePath = string.Empty;
    private string fileName = string.Empty;
    /// <summary>
    /// Filled by ValidateSubtitles with the reason for the first rejection; callers append it to
    /// their status text.
    /// </summary>
    private string validationError;
    private SubtitleDocument document;
    /// <summary>
    /// Edits committed while the previously loaded file was open; RedoItem_Click replays them in
    /// order on the current file.
    /// </summary>
    private List<TimedItem> previousEdits = new List<TimedItem>();
    /// <summary>
    /// Edits committed on the current file since it was loaded; emptied by a reset and moved to
    /// previousEdits when another file loads.
    /// </summary>
    private List<TimedItem> appliedEdits = new List<TimedItem>();
    /// <summary>
    /// Created by BeginEditSession, so ApplyEdit must not run before a session has begun; added to
    /// appliedEdits only if validation passes.
    /// </summary>
    private List<TimedItem> pendingEdits;
    /// <summary>
    /// The first box lists at most this many lines from the start of the document, the last box at
    /// most lastListLimit lines from its end.
    /// </summary>
    private int firstListLimit = 200;
    private int lastListLimit = 200;
    /// <summary>
    /// Index of the line that failed validation, or -1 when the failure is the overall ordering
    /// check rather than one line.
    /// </summary>
    private int errorLine;
    /// <summary>
    /// Ordering errors counted at the start of a session; validation rejects only an increase, so a
    /// file that is already out of order can still be edited.
    /// </summary>
    private int initialErrorCount;
    /// <summary>
    /// The start time of the selected first line as shown in the time boxes, rounded to whole
    /// milliseconds; SyncButton_Click compares the boxes with it to see what the user changed.
    /// </summary>
    private decimal firstLineTime;
    /// <summary>
    /// Same as firstLineTime, for the line selected in the last box.
    /// </summary>
    private decimal lastLineTime;
    private IContainer components;
    private MenuStrip menuStrip;
    private ToolStripMenuItem fileMenu;
    private ToolStripMenuItem toolsMenu;
    private ToolStripMenuItem optionsMenu;
    private ToolStripMenuItem shiftBackItem;
    private ToolStripMenuItem shiftForwardItem;
    private ToolStripMenuItem aboutItem;
    private DoubleBufferedGridView grid;
    private Panel bottomPanel;
    private ToolStripMenuItem shiftModeItem;
    private ToolStripMenuItem openItem;
    private ToolStripMenuItem saveAsItem;
    private ToolStripMenuItem encodingItem;
    private ToolStripMenuItem autoSaveItem;
    private ToolStripMenuItem backupOnOpenItem;
    private ToolStripSeparator optionsSeparator1;
    private ComboBox lastLineBox;
    private ComboBox firstLineBox;
    private Button syncButton;
    private DoubleBufferedFlowPanel timePanel;
    private ToolStripMenuItem frameRateMenu;
    private Label statusLabel;
    private ToolStripMenuItem saveItem;
    private ToolStripSeparator fileSeparator1;
    private Label topBorder;
    private ToolStripMenuItem resetItem;
    private ToolTip toolTip;
    private ToolStripMenuItem redoItem;
    private ToolStripMenuItem rescaleItem;
    private ToolStripSeparator optionsSeparator2;
    private ToolStripMenuItem toolTipsItem;
    private Label firstHoursLabel;
    private Label firstMinutesLabel;
    private Label firstSecondsLabel;
    private Label firstMillisecondsLabel;
    private Label lastHoursLabel;
    private Label lastMinutesLabel;
    private Label lastSecondsLabel;
    private Label lastMillisecondsLabel;
    private ToolStripMenuItem frameRateItem2;
    private ToolStripMenuItem frameRateItem3;
    private ToolStripMenuItem frameRateItem4;
    private ToolStripMenuItem frameRateItem5;
    private ContextMenuStrip encodingMenu;
    private OpenFileDialog openDialog;
    private SaveFileDialog saveDialog;
    private ContextMenuStrip gridMenu;
    private ToolStripMenuItem deleteItem;
    private ToolStripMenuItem copyItem;
    private Timer loadTimer;
    private ToolStripMenuItem frameRateItem1;
    private ToolStripMenuItem shiftToolsItem;
    private NumericUpDown firstHoursBox;
    private NumericUpDown firstMinutesBox;
    private NumericUpDown firstSecondsBox;
    private NumericUpDown firstMillisecondsBox;
    private NumericUpDown lastHoursBox;
    private NumericUpDown lastMinutesBox;
    private NumericUpDown lastSecondsBox;
    private NumericUpDown lastMillisecondsBox;
    private CompositedTrackBar millisecondsTrackBar;
    private CompositedTrackBar secondsTrackBar;
    private CompositedTrackBar minutesTrackBar;
    private Label trackSeparator1;
    private Label trackSeparator2;
    private Label trackSeparator3;
    private ToolStripSeparator gridSeparator;
    private ToolStripMenuItem editItem;
    private DataGridViewTextBoxColumn startColumn;
    private DataGridViewTextBoxColumn endColumn;
    private DataGridViewTextBoxColumn textColumn;
    private ToolStripSeparator fileSeparator2;
    private ToolStripMenuItem exitItem;

    #region Initialization

    public MainForm()
    {
        // Required designer method
        InitializeComponent();

        // Other initialization steps
        Icon = AppResources.GetAppIcon();
        Font = SystemFonts.MessageBoxFont;

        // Restores the bounds saved in Form_FormClosing; StartPosition is Manual in the designer
        // code, so these bounds are used as given.
        Bounds = AppSettings.windowBounds;
        // AppSettings.windowMaximized stores whether the window was maximized at the last close.
        if (AppSettings.windowMaximized) WindowState = FormWindowState.Maximized;

        // One renderer instance is shared by the menu bar and both context menus, so all three
        // draw with the same gray color table.
        ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer(new GrayColorTable());
        menuStrip.Renderer = renderer;
        encodingMenu.Renderer = renderer;
        gridMenu.Renderer = renderer;

        // The backup item's tooltip ends with the backup folder taken from settings.
        backupOnOpenItem.ToolTipText = StringResources.GetString(2025303131) + AppSettings.backupDirectory;
        openDialog.InitialDirectory = Application.StartupPath;

        // Drop-down items are forced to black text, since the form itself uses light text on a
        // dark background for some labels.
        foreach (ToolStripItem item in fileMenu.DropDownItems) item.ForeColor = Color.Black;
        foreach (ToolStripItem item in toolsMenu.DropDownItems) item.ForeColor = Color.Black;
        foreach (ToolStripItem item in optionsMenu.DropDownItems) item.ForeColor = Color.Black;
        foreach (ToolStripItem item in frameRateMenu.DropDownItems) item.ForeColor = Color.Black;
        foreach (ToolStripItem item in gridMenu.Items) item.ForeColor = Color.Black;

        // No document is loaded yet, so the mode item shows the placeholder text instead of an
        // amount.
        UpdateShiftLabel();

        autoSaveItem.Checked = AppSettings.autoSave;
        backupOnOpenItem.Checked = AppSettings.backupOnOpen;
        // A stored frame rate that matches none of the five cases leaves every frame-rate item
        // unchecked.
        switch (AppSettings.frameRate)
        {
            case DisplayMode.NTSC24: frameRateItem1.Checked = true; break;
            case DisplayMode.NTSC24p: frameRateItem2.Checked = true; break;
            case DisplayMode.StudioFilm: frameRateItem3.Checked = true; break;
            case DisplayMode.PAL: frameRateItem4.Checked = true; break;
            case DisplayMode.NTSCInterlaced: frameRateItem5.Checked = true; break;
        }
        toolTipsItem.Checked = AppSettings.showToolTips;
        // Menu tooltips and the shared ToolTip follow the same setting, AppSettings.showToolTips.
        menuStrip.ShowItemToolTips = toolTip.Active = AppSettings.showToolTips;
        shiftToolsItem.Checked = AppSettings.showShiftTools;
    }

    #endregion Initialization

    #region Events

    /// <summary>
    /// The visibility of the shift tools is applied once the window is shown, from the saved
    /// setting.
    /// </summary>
    private void Form_Shown(object sender, EventArgs e) => UpdateShiftControls();

    /// <summary>
    /// The two line boxes get whatever width remains in the time panel to the right of the
    /// millisecond label, less 21 pixels; with the designer sizes that is 516 − 254 − 21 = 241
    /// pixels. The step is skipped while the window is minimized.
    /// </summary>
    private void Form_Resize(object sender, EventArgs e)
    {
        if (WindowState != FormWindowState.Minimized)
        {
            int i = timePanel.Width - firstMillisecondsLabel.Right - 21;
            firstLineBox.Size = new Size(i, -1);
            lastLineBox.Size = new Size(i, -1);
        }
    }

    /// <summary>
    /// Settings are saved on every close; when the window is maximized or minimized RestoreBounds
    /// is stored, so the next start opens at the normal-size bounds. If work is still running a
    /// message is shown, but the close still goes ahead because Cancel ends up false.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        e.Cancel = true;
        AppSettings.windowMaximized = (WindowState == FormWindowState.Maximized);
        if (WindowState == FormWindowState.Normal) AppSettings.windowBounds = Bounds; else AppSettings.windowBounds = RestoreBounds;
        AppSettings.SaveSettings();
        if (busy) MessageBox.Show(StringResources.GetString(2025303193), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        e.Cancel = false;
    }

    /// <summary>
    /// With fullReload the grid is rebuilt from the document; otherwise only the start and end
    /// cells are rewritten, which requires the grid to hold exactly one row per document line in
    /// the same order. The shift label is refreshed in both cases.
    /// </summary>
    private void RefreshGrid(bool fullReload)
    {
        grid.SuspendLayout();

        if (fullReload)
        {
            // Rows hold the start time, end time and formatted text of each line, in document
            // order, so a row index is also a line index.
            grid.Rows.Clear();
            foreach (SubtitleLine line in document.Lines)
            {
                grid.Rows.Add(AppSettings.FormatTime(line.GetStartTime()), AppSettings.FormatTime(line.GetEndTime()), document.FormatLine(line, true));
            }
            grid.ClearSelection();
        }
        else
        {
            // Used after retiming, where the number and order of lines are unchanged and only
            // times differ.
            for (int i = 0; i < document.Count; i++)
            {
                grid.Rows[i].Cells[0].Value = AppSettings.FormatTime(document.Lines[i].GetStartTime());
                grid.Rows[i].Cells[1].Value = AppSettings.FormatTime(document.Lines[i].GetEndTime());
            }
        }

        grid.ResumeLayout();

        UpdateShiftLabel();
    }

    /// <summary>
    /// Runs the whole load: clears the view, chooses a format, parses entries with interactive
    /// repair, swaps the edit history, makes an optional backup, optionally saves repairs, and
    /// fills the line boxes. On Abort, an empty result or an exception, document ends up null,
    /// which every editing command treats as nothing loaded.
    /// </summary>
    private void LoadFile()
    {
        bool repaired = false;
        busy = true;

        grid.Rows.Clear();
        firstLineBox.Items.Clear();
        lastLineBox.Items.Clear();
        // Both boxes are empty now, so calling the handlers directly zeroes the time boxes.
        FirstLineBox_SelectedIndexChanged(null, null);
        LastLineBox_SelectedIndexChanged(null, null);

        document = new SubtitleDocument();

        statusLabel.Text = StringResources.GetString(2025303173);

        // Lets the status text repaint before parsing, which can take a while on a large file.
        Application.DoEvents();
        GC.Collect();

        try
        {
            // A matching extension decides the format without looking at the content; only files
            // with neither extension are inspected.
            if (filePath.EndsWith(StringResources.GetString(2025303283), AppSettings.textComparison))
            {
                document.Format = SubtitleFormat.SubRip;
            }
            else if (filePath.EndsWith(StringResources.GetString(2025303268), AppSettings.textComparison))
            {
                document.Format = SubtitleFormat.MicroDVD;
            }
            else
            {
                try
                {
                    // Only the first two non-empty lines are read; empty lines are skipped and
                    // reading stops once both are found.
                    string line, first = string.Empty, second = string.Empty;
                    using (StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None), AppSettings.encoding))
                    {
                        while (!reader.EndOfStream)
                        {
                            if ((line = reader.ReadLine()) != string.Empty)
                            {
                                if (first == string.Empty)
                                {
                                    first = line;
                                }
                                else if (second == string.Empty)
                                {
                                    second = line;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // SubRip is chosen when the first line is a single character and the second
                    // has separators at fixed places: "00:01:02,500 --> 00:01:05,000" (29
                    // characters) has ':' at 2 and 5, ',' at 8, "-->" at 13 to 15, ':' at 19 and
                    // 22 and ',' at 25.
                    int firstLength = first.Length, secondLength = second.Length;
                    if (firstLength == 1)
                    {
                        if (secondLength > 28 && second[2] == ':' && second[5] == ':' && second[8] == ',' && second[13] == '-' && second[14] == '-' && second[15] == '>' && second[19] == ':' && second[22] == ':' && second[25] == ',') document.Format = SubtitleFormat.SubRip;
                    }
                    else if (firstLength > 3 && first[0] == '{')
                    {
                        int brace = first.IndexOf('}', 1);
                        if (brace != -1 && brace < firstLength - 1)
                        {
                            int next = brace + 1;
                            if (first[next] == '{' && next < firstLength - 1 && first.IndexOf('}', next + 1) != -1 && secondLength > 3 && second[0] == '{')
                            {
                                brace = second.IndexOf('}', 1);
                                if (brace != -1 && brace < secondLength - 1)
                                {
                                    next = brace + 1;
                                    if (second[next] == '{' && next < secondLength - 1 && second.IndexOf('}', next + 1) != -1) document.Format = SubtitleFormat.MicroDVD;
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            // The empty document stays in place with an unknown format; FillLineLists below then
            // finds no lines.
            if (document.Format == SubtitleFormat.Unknown)
            {
                statusLabel.Text = StringResources.GetString(2025303257) + fileName;
            }
            else
            {
                uint start = 0, end = 0;
                string text;

                switch (document.Format)
                {
                    case SubtitleFormat.SubRip:
                        // Each non-empty line starts an entry and is discarded as its counter; the
                        // lines after it, up to the next empty line, form the block whose first
                        // line is the timing line and the rest the text.
                        using (StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None), AppSettings.encoding))
                        {
                            while (!reader.EndOfStream)
                            {
                                if (reader.ReadLine() != string.Empty)
                                {
                                    List<string> block = new List<string>();
                                    while (!reader.EndOfStream && reader.Peek() != Convert.ToInt32('\r') && reader.Peek() != Convert.ToInt32('\n')) block.Add(reader.ReadLine());

                                    if (block.Count > 0)
                                    {
                                        text = block[0];

                                        uint minutes, seconds, milliseconds;
                                        try
                                        {
                                            // Fields are read at fixed positions; hours are not
                                            // capped, but minutes and seconds must be at most 59
                                            // and milliseconds at most 999. Example:
                                            // "00:01:02,500" gives 0 + 60000 + 2000 + 500 = 62500
                                            // ms.
                                            uint hours = uint.Parse(text.Substring(0, 2));
                                            minutes = uint.Parse(text.Substring(3, 2));
                                            seconds = uint.Parse(text.Substring(6, 2));
                                            milliseconds = uint.Parse(text.Substring(9, 3));
                                            // throw null raises a NullReferenceException, which,
                                            // like a parse or substring failure, sends the entry
                                            // to the repair dialog below.
                                            if (minutes > 59 || seconds > 59 || milliseconds > 999) throw null;
                                            start = hours * 3600000 + minutes * 60000 + seconds * 1000 + milliseconds;

                                            // The end time uses the same layout shifted by 17
                                            // characters, after the " --> " separator.
                                            uint endHours = uint.Parse(text.Substring(17, 2));
                                            minutes = uint.Parse(text.Substring(20, 2));
                                            seconds = uint.Parse(text.Substring(23, 2));
                                            milliseconds = uint.Parse(text.Substring(26, 3));
                                            if (minutes > 59 || seconds > 59 || milliseconds > 999) throw null;
                                            end = endHours * 3600000 + minutes * 60000 + seconds * 1000 + milliseconds;

                                            // An entry that ends before it starts is rejected;
                                            // equal start and end are accepted here.
                                            if (start > end) throw null;

                                            block.RemoveAt(0);
                                            // Anything after the 29th character of the timing line
                                            // is kept as the line's note and written back after
                                            // the end time on save.
                                            if (text.Length > 29) document.AddLineWithNote(start, end, string.Join(newLine, block.ToArray()), text.Substring(29));
                                            else document.AddLine(start, end, string.Join(newLine, block.ToArray()));
                                        }
                                        catch
                                        {
                                            // The repair loop shows the raw block until the user
                                            // decides: Retry re-parses the edited text and stays
                                            // in the loop while it still fails, OK drops the
                                            // entry, Abort cancels the whole load, and empty text
                                            // also drops the entry. Any other dialog result shows
                                            // the dialog again. Either way the file counts as
                                            // repaired.
                                            repaired = true;
                                            do
                                            {
                                                using (TextDialog dialog = new TextDialog(string.Join(newLine, block.ToArray())))
                                                {
                                                    DialogResult result = dialog.ShowDialog();

                                                    block.Clear();
                                                    // Empty pieces are removed, so blank lines typed in
                                                    // the dialog never become empty text lines or an
                                                    // empty timing line.
                                                    foreach (string part in dialog.GetText().Split(new string[] { newLine }, StringSplitOptions.RemoveEmptyEntries))
                                                    {
                                                        block.Add(part);
                                                    }

                                                    if (block.Count > 0)
                                                    {
                                                        text = block[0];
                                                        if (result == DialogResult.Retry)
                                                        {
                                                            try
                                                            {
                                                                uint hours = uint.Parse(text.Substring(0, 2));
                                                                minutes = uint.Parse(text.Substring(3, 2));
                                                                seconds = uint.Parse(text.Substring(6, 2));
                                                                milliseconds = uint.Parse(text.Substring(9, 3));
                                                                if (minutes > 59 || seconds > 59 || milliseconds > 999) throw null;
                                                                start = hours * 3600000 + minutes * 60000 + seconds * 1000 + milliseconds;

                                                                uint endHours = uint.Parse(text.Substring(17, 2));
                                                                minutes = uint.Parse(text.Substring(20, 2));
                                                                seconds = uint.Parse(text.Substring(23, 2));
                                                                milliseconds = uint.Parse(text.Substring(26, 3));
                                                                if (minutes > 59 || seconds > 59 || milliseconds > 999) throw null;
                                                                end = endHours * 3600000 + minutes * 60000 + seconds * 1000 + milliseconds;

                                                                if (start > end) throw null;

                                                                block.RemoveAt(0);
                                                                if (text.Length > 29) document.AddLineWithNote(start, end, string.Join(newLine, block.ToArray()), text.Substring(29));
                                                                else document.AddLine(start, end, string.Join(newLine, block.ToArray()));

                                                                break;
                                                            }
                                                            catch { }
                                                        }
                                                        else if (result == DialogResult.OK)
                                                        {
                                                            break;
                                                        }
                                                        else if (result == DialogResult.Abort)
                                                        {
                                                            // Aborting leaves the grid and boxes cleared and
                                                            // document null, so nothing from the partly read
                                                            // file is kept.
                                                            reader.Close();
                                                            statusLabel.Text = StringResources.GetString(2025300771) + fileName;
                                                            document = null;
                                                            busy = repaired = false;

                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            } while (true);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case SubtitleFormat.MicroDVD:
                        // Each non-empty line is one entry of the form "{start}{end}text"; the
                        // numbers are passed to the document as read.
                        using (StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None), AppSettings.encoding))
                        {
                            while (!reader.EndOfStream)
                            {
                                if ((text = reader.ReadLine()) != string.Empty)
                                {
                                    try
                                    {
                                        // A line whose second character is 'D' is stored verbatim
                                        // in Labels and written again at the top of the file on a
                                        // MicroDVD save. A line shorter than two characters throws
                                        // here and goes to repair.
                                        if (text[1] == 'D')
                                        {
                                            document.Labels.Add(text);
                                        }
                                        else
                                        {
                                            // close is the length of the first number. Example
                                            // "{100}{250}Hi": the first '}' is at 4, so close is 3
                                            // and the start is "100"; open becomes 6, just past
                                            // "}{", the next '}' is at 9, the end is "250" and the
                                            // text is "Hi".
                                            int close = text.IndexOf('}', 1) - 1;
                                            start = uint.Parse(text.Substring(1, close));
                                            int open = close + 3;
                                            close = text.IndexOf('}', open);
                                            end = uint.Parse(text.Substring(open, close - open));
                                            if (start > end) throw null;

                                            document.AddScaledLine(start, end, text.Substring(close + 1));
                                        }
                                    }
                                    catch
                                    {
                                        // Same choices as the SubRip repair loop, but the dialog
                                        // edits a single line and the text is used as returned.
                                        repaired = true;
                                        do
                                        {
                                            using (TextDialog dialog = new TextDialog(text))
                                            {
                                                DialogResult result = dialog.ShowDialog();

                                                text = dialog.GetText();

                                                if (result == DialogResult.Retry)
                                                {
                                                    try
                                                    {
                                                        if (text[1] == 'D')
                                                        {
                                                            document.Labels.Add(text);
                                                        }
                                                        else
                                                        {
                                                            int close = text.IndexOf('}', 1) - 1;
                                                            start = uint.Parse(text.Substring(1, close));
                                                            int open = close + 3;
                                                            close = text.IndexOf('}', open);
                                                            end = uint.Parse(text.Substring(open, close - open));
                                                            if (start > end) throw null;

                                                            document.AddScaledLine(start, end, text.Substring(close + 1));
                                                        }

                                                        break;
                                                    }
                                                    catch { }
                                                }
                                                else if (result == DialogResult.OK)
                                                {
                                                    break;
                                                }
                                                else if (result == DialogResult.Abort)
                                                {
                                                    reader.Close();
                                                    statusLabel.Text = StringResources.GetString(2025300771) + fileName;
                                                    document = null;
                                                    busy = repaired = false;

                                                    return;
                                                }
                                            }
                                        } while (true);
                                    }
                                }
                            }
                        }
                        break;
                }

                // The history swap happens before the empty-document check, so even a load that
                // finds no lines moves the old edits into previousEdits.
                previousEdits = appliedEdits;
                appliedEdits = new List<TimedItem>();

                // A file with no usable lines is treated as not loaded; the line boxes stay empty
                // because the method returns before filling them.
                if (document.Lines.Count > 0)
                {
                    RefreshGrid(true);
                    statusLabel.Text = StringResources.GetString(2025300861) + document.Format + StringResources.GetString(2025300837) + fileName;
                }
                else
                {
                    statusLabel.Text = StringResources.GetString(2025300820) + fileName;
                    document = null;
                    busy = false;

                    return;
                }

                if (AppSettings.backupOnOpen)
                {
                    try
                    {
                        // The backup goes into the backup folder when AppSettings.backupOnOpen is
                        // set. A name clash gets a counter starting at 2, raised until the file
                        // name is free. A failure is only reported and does not stop the load.
                        if (!Directory.Exists(AppSettings.backupDirectory)) Directory.CreateDirectory(AppSettings.backupDirectory);

                        string backupPath;
                        string name = Path.GetFileNameWithoutExtension(filePath), extension = Path.GetExtension(filePath);

                        // The backup folder is joined to the file name by plain concatenation, so
                        // the setting must already end with a directory separator.
                        if (File.Exists(backupPath = AppSettings.backupDirectory + name + extension))
                        {
                            string basePath = AppSettings.backupDirectory + name;
                            int number = 2;
                            while (File.Exists(basePath + StringResources.GetString(2025300917) + number + StringResources.GetString(2025300908) + extension)) number++;
                            File.Copy(filePath, basePath + StringResources.GetString(2025300917) + number + StringResources.GetString(2025300908) + extension);
                        }
                        else
                        {
                            File.Copy(filePath, backupPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // A file that needed repair is rewritten at once, in its own format, when
                // AppSettings.autoSave is set.
                if (repaired && AppSettings.autoSave) SaveFile(filePath, document.Format);
            }

            // Runs for unknown formats too, where it simply leaves both boxes empty.
            FillLineLists();
            UpdateTimeBoxes();

            // Selecting the first and last listed entries raises SelectedIndexChanged, which fills
            // both sets of time boxes and sets firstLineTime and lastLineTime.
            if (firstLineBox.Items.Count > 0) firstLineBox.SelectedIndex = 0;
            if (lastLineBox.Items.Count > 0) lastLineBox.SelectedIndex = lastLineBox.Items.Count - 1;
        }
        catch (Exception ex)
        {
            // Any other failure, such as the file being opened elsewhere, since every reader asks
            // for exclusive access, leaves nothing loaded.
            document = null;
            statusLabel.Text = StringResources.GetString(2025300900) + fileName;
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        busy = false;
    }

    /// <summary>
    /// Writes the document in the requested format, which may differ from the one it was loaded in;
    /// text is then passed through FormatLine(line, false) instead of being written as stored. The
    /// last entry is written apart from the loop so the file does not end with an empty line.
    /// Errors are reported in the status label and a message box, not thrown.
    /// </summary>
    private void SaveFile(string path, SubtitleFormat format)
    {
        if (document != null)
        {
            try
            {
                statusLabel.Text = StringResources.GetString(2025300879) + Path.GetFileName(path);
                // Lets the status text repaint before writing.
                Application.DoEvents();

                // SubRip entries are numbered from 1 in document order, whatever counters the
                // loaded file had.
                int number = 1;

                switch (format)
                {
                    case SubtitleFormat.SubRip:
                        // FileMode.Create truncates an existing file, so a failure part way leaves
                        // it incomplete.
                        using (StreamWriter writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None), AppSettings.encoding))
                        {
                            int last = document.Count - 1;
                            for (int i = 0; i < last; i++)
                            {
                                writer.WriteLine(number++);
                                writer.Write(AppSettings.FormatTime(document.Lines[i].GetStartTime()));
                                writer.Write(StringResources.GetString(2025300986));
                                writer.Write(AppSettings.FormatTime(document.Lines[i].GetEndTime()));
                                // The note kept from the timing line, if any, follows the end time
                                // on the same line.
                                writer.WriteLine(document.Lines[i].GetNote());
                                if (document.Format == SubtitleFormat.SubRip) writer.WriteLine(document.Lines[i].GetText());
                                else writer.WriteLine(document.FormatLine(document.Lines[i], false));
                                writer.WriteLine();
                            }

                            writer.WriteLine(number);
                            writer.Write(AppSettings.FormatTime(document.Lines[last].GetStartTime()));
                            writer.Write(StringResources.GetString(2025300986));
                            writer.Write(AppSettings.FormatTime(document.Lines[last].GetEndTime()));
                            writer.WriteLine(document.Lines[last].GetNote());
                            // When the format is unchanged the last text is written without a line
                            // break; converted text is written with one.
                            if (document.Format == SubtitleFormat.SubRip) writer.Write(document.Lines[last].GetText());
                            else writer.WriteLine(document.FormatLine(document.Lines[last], false));
                        }
                        break;
                    case SubtitleFormat.MicroDVD:
                        using (StreamWriter writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None), AppSettings.encoding))
                        {
                            // Labels are only written back for a document that was loaded as
                            // MicroDVD, so converting from SubRip writes none.
                            if (document.Format == SubtitleFormat.MicroDVD)
                            {
                                foreach (string label in document.Labels)
                                {
                                    writer.WriteLine(label);
                                }
                            }

                            int last = document.Count - 1;
                            for (int i = 0; i < last; i++)
                            {
                                writer.Write('{');
                                // Times are held in milliseconds, so they are turned back into
                                // frame numbers for the braces.
                                writer.Write(document.ToFrameNumber(document.Lines[i].GetStartTime()));
                                writer.Write(StringResources.GetString(2025300974));
                                writer.Write(document.ToFrameNumber(document.Lines[i].GetEndTime()));
                                writer.Write('}');
                                if (document.Format == SubtitleFormat.MicroDVD) writer.WriteLine(document.Lines[i].GetText());
                                else writer.WriteLine(document.FormatLine(document.Lines[i], false));
                            }

                            writer.Write('{');
                            writer.Write(document.ToFrameNumber(document.Lines[last].GetStartTime()));
                            writer.Write(StringResources.GetString(2025300974));
                            writer.Write(document.ToFrameNumber(document.Lines[last].GetEndTime()));
                            writer.Write('}');
                            if (document.Format == SubtitleFormat.MicroDVD) writer.Write(document.Lines[last].GetText());
                            else writer.WriteLine(document.FormatLine(document.Lines[last], false));
                        }
                        break;
                }

                statusLabel.Text = StringResources.GetString(2025300961) + Path.GetFileName(path);
            }
            catch (Exception ex)
            {
                statusLabel.Text = StringResources.GetString(2025300942) + Path.GetFileName(path);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Performs one retiming step on the document and logs its kind and both parameters, so
    /// RedoItem_Click can replay the same steps in the same order; the shift kinds use only the
    /// first value.
    /// </summary>
    private void ApplyEdit(EditKind kind, decimal first, decimal second)
    {
        switch (kind)
        {
            case EditKind.ShiftEarlier: document.ShiftEarlier(first); break;
            case EditKind.ShiftLater: document.ShiftLater(first); break;
            case EditKind.Compress: document.CompressTimes(first, second); break;
            case EditKind.Expand: document.ExpandTimes(first, second); break;
            case EditKind.Rescale: document.RescaleFrameRate(first, second); break;
        }
        pendingEdits.Add(new TimedItem(kind, first, second));
    }

    /// <summary>
    /// Stores every line's current start and end in the document's StartTimes and EndTimes arrays,
    /// which ValidateSubtitles restores on rejection, and records the baseline ordering-error
    /// count. It must run before ApplyEdit, because it also creates pendingEdits.
    /// </summary>
    public void BeginEditSession(string status)
    {
        statusLabel.Text = status;
        Application.DoEvents();
        pendingEdits = new List<TimedItem>();
        for (int i = 0; i < document.Count; i++)
        {
            document.StartTimes[i] = document.Lines[i].GetStartTime();
            document.EndTimes[i] = document.Lines[i].GetEndTime();
        }
        initialErrorCount = CountTimingErrors();
    }

    /// <summary>
    /// Rejects the session if any line starts below zero or ends past maxDuration, if any line
    /// other than the first lasts under 500 ms, or if ordering errors grew; only the first failing
    /// line is reported. On success the pending steps are committed, the file is optionally saved
    /// and the view refreshed; on failure only the times are restored and the steps discarded.
    /// </summary>
    public bool ValidateSubtitles()
    {
        bool valid = true;

        for (int i = 0; i < document.Count; i++)
        {
            if (document.Lines[i].GetStartTime() < decimal.Zero || document.Lines[i].GetEndTime() > AppSettings.maxDuration)
            {
                errorLine = i;
                validationError = StringResources.GetString(2025300529) + (errorLine + 1);
                valid = false;
                break;
            }
            else
            {
                // Example: a line from 10000 to 10400 ms lasts 400 ms and is rejected at any index
                // except 0.
                if (i > 0 && document.Lines[i].GetEndTime() - document.Lines[i].GetStartTime() < new decimal(500))
                {
                    errorLine = i;
                    validationError = StringResources.GetString(2025300484) + (errorLine + 1);
                    valid = false;
                    break;
                }
            }
        }

        // Example: a baseline of 2 errors followed by 3 after the edit rejects it, while 2 after
        // the edit is accepted. An ordering failure sets errorLine to -1 and replaces any message
        // set by the line checks.
        if (CountTimingErrors() > initialErrorCount)
        {
            errorLine = -1;
            validationError = StringResources.GetString(2025300568);
            valid = false;
        }

        if (valid)
        {
            appliedEdits.AddRange(pendingEdits);
            if (AppSettings.autoSave) SaveFile(filePath, document.Format);
            // A partial refresh is enough because a session never adds or removes lines.
            RefreshGrid(false);
            UpdateTimeBoxes();
        }
        else
        {
            for (int i = 0; i < document.Count; i++)
            {
                document.Lines[i].SetStartTime(document.StartTimes[i]);
                document.Lines[i].SetEndTime(document.EndTimes[i]);
            }
        }

        return valid;
    }

    private void FillLineLists()
    {
        firstLineBox.BeginUpdate();
        lastLineBox.BeginUpdate();

        // Clearing the items also clears each box's selection, so callers reselect afterwards.
        firstLineBox.Items.Clear();
        lastLineBox.Items.Clear();

        int lastStart = document.Count - lastListLimit;
        int firstEnd = document.Count;

        if (lastStart < 0) lastStart = 0;
        if (firstEnd > firstListLimit) firstEnd = firstListLimit;

        int width, i;

        for (i = 0; i < firstEnd; i++)
        {
            firstLineBox.Items.Add(document.FormatLine(document.Lines[i], true));
        }

        for (i = lastStart; i < document.Count; i++)
        {
            lastLineBox.Items.Add(document.FormatLine(document.Lines[i], true));
        }

        firstLineBox.DropDownWidth = firstLineBox.Width;
        lastLineBox.DropDownWidth = lastLineBox.Width;

        foreach (var item in firstLineBox.Items)
        {
            width = TextRenderer.MeasureText((string)item, Font).Width + 20;
            if (width > firstLineBox.DropDownWidth) firstLineBox.DropDownWidth = width;
        }

        foreach (var item in lastLineBox.Items)
        {
            width = TextRenderer.MeasureText((string)item, Font).Width + 20;
            if (width > lastLineBox.DropDownWidth) lastLineBox.DropDownWidth = width;
        }

        firstLineBox.EndUpdate();
        lastLineBox.EndUpdate();
    }

    private void UpdateTimeBoxes()
    {
        UpdateFirstTimeBoxes();
        UpdateLastTimeBoxes();
    }

    /// <summary>
    /// Splits the selected line's start time into hours, minutes and seconds by repeated
    /// subtraction, then rounds the remaining milliseconds, carrying a rounded 1000 upward.
    /// Example: 3723999.6 ms leaves 999.6 after 1 h, 2 min and 3 s; that rounds to 1000, so the
    /// boxes show 1 h 2 min 4 s 0 ms.
    /// </summary>
    private void UpdateFirstTimeBoxes()
    {
        decimal time;
        int hours, minutes, seconds;

        if (firstLineBox.SelectedIndex > -1)
        {
            time = document.Lines[firstLineBox.SelectedIndex].GetStartTime();
            hours = 0; minutes = 0; seconds = 0;

            if (time > decimal.Zero)
            {
                while (time - new decimal(3600000) >= decimal.Zero)
                {
                    time -= new decimal(3600000);
                    hours++;
                }

                while (time - new decimal(60000) >= decimal.Zero)
                {
                    time -= new decimal(60000);
                    minutes++;
                }

                while (time - new decimal(1000) >= decimal.Zero)
                {
                    time -= new decimal(1000);
                    seconds++;
                }

                // The millisecond box holds whole values, so only this remainder is rounded; the
                // carry below keeps it from reaching 1000.
                time = decimal.Round(time);

                if (time == new decimal(1000))
                {
                    time = decimal.Zero;
                    if (seconds < 59) seconds++;
                    else if (minutes < 59) { seconds = 0; minutes++; }
                    else { seconds = 0; minutes = 0; hours++; }
                }
            }
            else
            {
                // A start at or below zero shows as all zeros.
                time = decimal.Zero;
            }

            firstHoursBox.Value = hours; firstMinutesBox.Value = minutes; firstSecondsBox.Value = seconds; firstMillisecondsBox.Value = time;
            // firstLineTime is rebuilt from the rounded parts, so SyncButton_Click compares the
            // boxes with exactly what they showed.
            firstLineTime = hours * new decimal(3600000) + minutes * new decimal(60000) + seconds * new decimal(1000) + time;
        }
        else
        {
            // With no selection the boxes are zeroed, but firstLineTime keeps its previous value.
            firstHoursBox.Value = firstMinutesBox.Value = firstSecondsBox.Value = firstMillisecondsBox.Value = decimal.Zero;
        }
    }

    /// <summary>
    /// Same split and rounding as UpdateFirstTimeBoxes, for the line selected in the last box,
    /// mapped to its document index; it also uses that line's start time, not its end.
    /// </summary>
    private void UpdateLastTimeBoxes()
    {
        decimal time;
        int hours, minutes, seconds;

        if (lastLineBox.SelectedIndex > -1)
        {
            time = document.Lines[GetLastLineIndex()].GetStartTime();
            hours = 0; minutes = 0; seconds = 0;

            if (time > decimal.Zero)
            {
                while (time - new decimal(3600000) >= decimal.Zero)
                {
                    time -= new decimal(3600000);
                    hours++;
                }

                while (time - new decimal(60000) >= decimal.Zero)
                {
                    time -= new decimal(60000);
                    minutes++;
                }

                while (time - new decimal(1000) >= decimal.Zero)
                {
                    time -= new decimal(1000);
                    seconds++;
                }

                time = decimal.Round(time);

                if (time == new decimal(1000))
                {
                    time = decimal.Zero;
                    if (seconds < 59) seconds++;
                    else if (minutes < 59) { seconds = 0; minutes++; }
                    else { seconds = 0; minutes = 0; hours++; }
                }
            }
            else
            {
                time = decimal.Zero;
            }

            lastHoursBox.Value = hours; lastMinutesBox.Value = minutes; lastSecondsBox.Value = seconds; lastMillisecondsBox.Value = time;
            lastLineTime = hours * new decimal(3600000) + minutes * new decimal(60000) + seconds * new decimal(1000) + time;
        }
        else
        {
            lastHoursBox.Value = lastMinutesBox.Value = lastSecondsBox.Value = lastMillisecondsBox.Value = decimal.Zero;
        }
    }

    private int GetLastLineIndex()
    {
        int offset = document.Count - lastListLimit;
        if (offset < 0) offset = 0;
        return offset + lastLineBox.SelectedIndex;
    }

    /// <summary>
    /// The label shows the current mode and the trackbar amount. The amount stays under one hour,
    /// since the trackbars stop at 59, 59 and 999, and only the part of FormatTime's text after its
    /// first three characters is shown.
    /// </summary>
    private void UpdateShiftLabel()
    {
        if (document != null)
        {
            if (shiftAll) shiftModeItem.Text = StringResources.GetString(2025300654) + newLine + AppSettings.FormatTime(GetShiftAmount()).Substring(3);
            else shiftModeItem.Text = StringResources.GetString(2025300637) + newLine + AppSettings.FormatTime(GetShiftAmount()).Substring(3);
        }
        else
        {
            if (shiftAll) shiftModeItem.Text = StringResources.GetString(2025300654) + newLine + StringResources.GetString(2025300627);
            else shiftModeItem.Text = StringResources.GetString(2025300637) + newLine + StringResources.GetString(2025300627);
        }
    }

    /// <summary>
    /// Moves the last line of a range earlier by amount while the first line's start is held in
    /// place, through repeated Compress edits. factor = (L − amount) / L and offset = F − F ×
    /// factor, where F and L are the current starts of the first and last lines. Example: F =
    /// 10000, L = 100000 and amount 10000 give factor 0.9 and offset 1000.
    /// </summary>
    private void CompressRange(decimal amount, int first, int last)
    {
        // A start of zero is raised to timeEpsilon so the division below never divides by zero.
        if (document.Lines[first].GetStartTime() == decimal.Zero) document.Lines[first].SetStartTime(AppSettings.timeEpsilon);
        if (document.Lines[last].GetStartTime() == decimal.Zero) document.Lines[last].SetStartTime(AppSettings.timeEpsilon);

        decimal factor = (document.Lines[last].GetStartTime() - amount) / document.Lines[last].GetStartTime();
        decimal offset = document.Lines[first].GetStartTime() - document.Lines[first].GetStartTime() * factor;
        decimal attempts = new decimal(100);

        // Each following round uses the previous offset as its amount, so the offset is about F ×
        // previous offset / L and shrinks quickly when F is well below L. The loop ends once it is
        // no longer positive or after 100 logged edits.
        while (offset > decimal.Zero)
        {
            ApplyEdit(EditKind.Compress, factor, offset);
            if (--attempts == decimal.Zero) break;
            factor = (document.Lines[last].GetStartTime() - offset) / document.Lines[last].GetStartTime();
            offset = document.Lines[first].GetStartTime() - document.Lines[first].GetStartTime() * factor;
        }
    }

    /// <summary>
    /// Mirror of CompressRange that moves the last line later: factor = (L + amount) / L and offset
    /// = F × factor − F. Example: F = 10000, L = 100000 and amount 10000 give factor 1.1 and offset
    /// 1000; the rounds repeat with the previous offset as the amount, at most 100 times.
    /// </summary>
    private void ExpandRange(decimal amount, int first, int last)
    {
        if (document.Lines[first].GetStartTime() == decimal.Zero) document.Lines[first].SetStartTime(AppSettings.timeEpsilon);
        if (document.Lines[last].GetStartTime() == decimal.Zero) document.Lines[last].SetStartTime(AppSettings.timeEpsilon);

        decimal factor = (document.Lines[last].GetStartTime() + amount) / document.Lines[last].GetStartTime();
        decimal offset = document.Lines[first].GetStartTime() * factor - document.Lines[first].GetStartTime();
        decimal attempts = new decimal(100);

        while (offset > decimal.Zero)
        {
            ApplyEdit(EditKind.Expand, factor, offset);
            if (--attempts == decimal.Zero) break;
            factor = (document.Lines[last].GetStartTime() + offset) / document.Lines[last].GetStartTime();
            offset = document.Lines[first].GetStartTime() * factor - document.Lines[first].GetStartTime();
        }
    }

    /// <summary>
    /// Example: trackbars at 2 minutes, 30 seconds and 250 give 2 × 60000 + 30 × 1000 + 250 =
    /// 150250 ms.
    /// </summary>
    private decimal GetShiftAmount()
    {
        return minutesTrackBar.Value * new decimal(60000) + secondsTrackBar.Value * new decimal(1000) + millisecondsTrackBar.Value;
    }

    /// <summary>
    /// Shows or hides every shift control together; when they are hidden the about item moves to
    /// the right edge, where the shift items would sit.
    /// </summary>
    private void UpdateShiftControls()
    {
        shiftModeItem.Visible = shiftBackItem.Visible = shiftForwardItem.Visible = millisecondsTrackBar.Visible = trackSeparator3.Visible = secondsTrackBar.Visible = trackSeparator2.Visible = minutesTrackBar.Visible = trackSeparator1.Visible = AppSettings.showShiftTools;
        if (AppSettings.showShiftTools) aboutItem.Alignment = ToolStripItemAlignment.Left;
        else aboutItem.Alignment = ToolStripItemAlignment.Right;
    }

    /// <summary>
    /// Walks the times in order, start then end of each line, and counts every value not strictly
    /// greater than the one before. Example: lines (0, 1000) and (1000, 2000) give 1 error, because
    /// the second start equals the first end; a zero-length line also adds one.
    /// </summary>
    public int CountTimingErrors()
    {
        int errors = 0;
        if (document.Count > 0)
        {
            decimal previous = decimal.MinValue;
            for (int i = 0; i < document.Count; i++)
            {
                if (document.Lines[i].GetStartTime() <= previous) errors++;
                previous = document.Lines[i].GetStartTime();

                if (document.Lines[i].GetEndTime() <= previous) errors++;
                previous = document.Lines[i].GetEndTime();
            }
        }

        return errors;
    }

    /// <summary>
    /// When a specific line failed, it is selected and the grid is scrolled so it appears seven
    /// rows from the top if it is far enough down.
    /// </summary>
    private void ShowValidationError(string status)
    {
        statusLabel.Text = status;
        if (errorLine > -1)
        {
            grid.Rows[errorLine].Selected = true;
            if (errorLine > 7) grid.FirstDisplayedScrollingRowIndex = errorLine - 7;
        }
    }

    private void OpenItem_Click(object sender, EventArgs e)
    {
        // After the first load the dialog opens in the folder of the current file rather than the
        // startup folder set in the constructor.
        if (filePath != string.Empty) openDialog.InitialDirectory = Path.GetDirectoryName(filePath);
        if (openDialog.ShowDialog() == DialogResult.OK)
        {
            filePath = openDialog.FileName;
            fileName = Path.GetFileName(filePath);
            LoadFile();
        }
    }

    /// <summary>
    /// Saves in the format the document was loaded in, to the same path.
    /// </summary>
    private void SaveItem_Click(object sender, EventArgs e)
    {
        if (document != null)
        {
            busy = true;
            SaveFile(filePath, document.Format);
            busy = false;
        }
    }

    private void SaveAsItem_Click(object sender, EventArgs e)
    {
        if (document != null)
        {
            saveDialog.InitialDirectory = Path.GetDirectoryName(filePath);
            saveDialog.FileName = Path.GetFileNameWithoutExtension(filePath);
            // Filter entries are 1-based and follow the SubtitleFormat values, so entry n stands
            // for the format whose value is n − 1; the filter order and enum order must stay
            // matched.
            saveDialog.FilterIndex = (int)document.Format + 1;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                busy = true;
                SubtitleFormat format = (SubtitleFormat)(saveDialog.FilterIndex - 1);
                // A different format than the loaded one needs confirmation; Cancel saves nothing.
                if (format != document.Format && MessageBox.Show(StringResources.GetString(2025300611) + newLine + StringResources.GetString(2025300680), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                {
                    busy = false;
                    return;
                }
                SaveFile(saveDialog.FileName, format);
                busy = false;
            }
        }
    }

    private void ExitItem_Click(object sender, EventArgs e) => Close();

    /// <summary>
    /// ResetTimes runs only when at least one edit has been committed since the load; afterwards
    /// the committed list is emptied, while previousEdits for Redo is left as it was.
    /// </summary>
    private void ResetItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;
            if (appliedEdits.Count > 0)
            {
                statusLabel.Text = StringResources.GetString(2025300250);

                Application.DoEvents();
                document.ResetTimes();
                if (AppSettings.autoSave) SaveFile(filePath, document.Format);
                RefreshGrid(false);
                appliedEdits = new List<TimedItem>();
                UpdateTimeBoxes();
                statusLabel.Text = StringResources.GetString(2025300348) + fileName;
            }
            else
            {
                statusLabel.Text = StringResources.GetString(2025300327) + fileName;
            }
            busy = false;
        }
    }

    /// <summary>
    /// Replays the edits committed on the previously loaded file as one session with a single
    /// validation at the end, so either all of them stay or none do.
    /// </summary>
    private void RedoItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;
            if (previousEdits.Count > 0)
            {
                BeginEditSession(StringResources.GetString(2025300296));
                foreach (TimedItem edit in previousEdits) ApplyEdit(edit.GetKind(), edit.GetFirstValue(), edit.GetSecondValue());
                if (ValidateSubtitles()) statusLabel.Text = StringResources.GetString(2025300373) + fileName;
                else ShowValidationError(StringResources.GetString(2025300454) + validationError);
            }
            else
            {
                statusLabel.Text = StringResources.GetString(2025300422);
            }
            busy = false;
        }
    }

    /// <summary>
    /// Keeps reopening the rescale dialog until it is cancelled or a rescale has run. Each number
    /// is divided by 1000, so 23976 becomes 23.976; a value at or below zero reopens the dialog,
    /// and a parse error shows a message and then reopens it.
    /// </summary>
    private void RescaleItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;
            do
            {
                try
                {
                    using (TimeInputDialog dialog = new TimeInputDialog(document.frameRate))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            decimal source = decimal.Parse(dialog.GetFromText()) / new decimal(1000);
                            decimal target = decimal.Parse(dialog.GetToText()) / new decimal(1000);
                            if (source > decimal.Zero && target > decimal.Zero)
                            {
                                BeginEditSession(StringResources.GetString(2025299997));
                                ApplyEdit(EditKind.Rescale, source, target);
                                if (ValidateSubtitles()) statusLabel.Text = StringResources.GetString(2025300088) + dialog.GetFromText() + StringResources.GetString(2025300061) + dialog.GetToText() + StringResources.GetString(2025300054) + fileName;
                                else ShowValidationError(StringResources.GetString(2025300036) + validationError);
                            }
                            else
                            {
                                // continue in a do-while (true) goes back to the top, so the
                                // dialog is shown again.
                                continue;
                            }
                        }
                        break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } while (true);

            busy = false;
        }
    }

    /// <summary>
    /// The list comes from Encoding.GetEncodings, sorted by EncodingNameComparer; each item shows
    /// the display name and code page, keeps its Encoding in Tag, and is checked if it matches the
    /// current setting.
    /// </summary>
    private void OptionsMenu_DropDownOpened(object sender, EventArgs e)
    {
        if (encodingsPending)
        {
            encodingsPending = false;
            List<EncodingInfo> encodings = new List<EncodingInfo>(Encoding.GetEncodings());
            encodings.Sort(new EncodingNameComparer());

            encodingMenu.SuspendLayout();
            foreach (EncodingInfo info in encodings)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(info.DisplayName + StringResources.GetString(2025300133) + info.CodePage);
                item.Tag = info.GetEncoding();
                if (info.CodePage == AppSettings.encoding.CodePage) item.Checked = true;
                item.ForeColor = Color.Black;
                encodingMenu.Items.Add(item);
            }
            encodingMenu.ResumeLayout();
        }
    }

    /// <summary>
    /// Works like radio buttons: all items are unchecked, the clicked one checked, and its Encoding
    /// becomes the setting used by the next load or save.
    /// </summary>
    private void EncodingMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        foreach (ToolStripMenuItem item in encodingMenu.Items) item.Checked = false;
        AppSettings.encoding = e.ClickedItem.Tag as Encoding;
        (e.ClickedItem as ToolStripMenuItem).Checked = true;
    }

    /// <summary>
    /// Flips the check mark and stores the new state in the setting in one step.
    /// </summary>
    private void AutoSaveItem_Click(object sender, EventArgs e) => AppSettings.autoSave = autoSaveItem.Checked = !autoSaveItem.Checked;

    private void BackupOnOpenItem_Click(object sender, EventArgs e) => AppSettings.backupOnOpen = backupOnOpenItem.Checked = !backupOnOpenItem.Checked;

    /// <summary>
    /// The five frame-rate handlers act as one radio group: each unchecks the other four, checks
    /// itself and stores its mode in AppSettings.frameRate.
    /// </summary>
    private void FrameRateItem1_Click(object sender, EventArgs e)
    {
        frameRateItem2.Checked = frameRateItem3.Checked = frameRateItem4.Checked = frameRateItem5.Checked = false;
        frameRateItem1.Checked = true;
        AppSettings.frameRate = DisplayMode.NTSC24;
    }

    private void FrameRateItem2_Click(object sender, EventArgs e)
    {
        frameRateItem1.Checked = frameRateItem3.Checked = frameRateItem4.Checked = frameRateItem5.Checked = false;
        frameRateItem2.Checked = true;
        AppSettings.frameRate = DisplayMode.NTSC24p;
    }

    private void FrameRateItem3_Click(object sender, EventArgs e)
    {
        frameRateItem1.Checked = frameRateItem2.Checked = frameRateItem4.Checked = frameRateItem5.Checked = false;
        frameRateItem3.Checked = true;
        AppSettings.frameRate = DisplayMode.StudioFilm;
    }

    private void FrameRateItem4_Click(object sender, EventArgs e)
    {
        frameRateItem1.Checked = frameRateItem2.Checked = frameRateItem3.Checked = frameRateItem5.Checked = false;
        frameRateItem4.Checked = true;
        AppSettings.frameRate = DisplayMode.PAL;
    }

    private void FrameRateItem5_Click(object sender, EventArgs e)
    {
        frameRateItem1.Checked = frameRateItem2.Checked = frameRateItem3.Checked = frameRateItem4.Checked = false;
        frameRateItem5.Checked = true;
        AppSettings.frameRate = DisplayMode.NTSCInterlaced;
    }

    private void ToolTipsItem_Click(object sender, EventArgs e)
    {
        AppSettings.showToolTips = toolTipsItem.Checked = !toolTipsItem.Checked;
        menuStrip.ShowItemToolTips = toolTip.Active = AppSettings.showToolTips;
    }

    private void ShiftToolsItem_Click(object sender, EventArgs e)
    {
        AppSettings.showShiftTools = shiftToolsItem.Checked = !shiftToolsItem.Checked;
        UpdateShiftControls();
    }

    private void AboutItem_Click(object sender, EventArgs e)
    {
        using (AboutDialog dialog = new AboutDialog()) dialog.ShowDialog();
    }

    /// <summary>
    /// A left-button press on the menu bar releases mouse capture and sends a message to the form's
    /// own handle.
    /// </summary>
    private void MenuStrip_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            ReleaseCapture();
            SendMessage(Handle, 0xa1, (IntPtr)0x02, IntPtr.Zero);
        }
    }

    private void MinutesTrackBar_ValueChanged(object sender, EventArgs e) => UpdateShiftLabel();

    private void SecondsTrackBar_ValueChanged(object sender, EventArgs e) => UpdateShiftLabel();

    private void MillisecondsTrackBar_ValueChanged(object sender, EventArgs e) => UpdateShiftLabel();

    /// <summary>
    /// The mode icon is flipped in place to show the new mode, and the label text is rebuilt to
    /// match.
    /// </summary>
    private void ShiftModeItem_Click(object sender, EventArgs e)
    {
        shiftModeItem.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
        shiftAll = !shiftAll;
        UpdateShiftLabel();
    }

    /// <summary>
    /// A zero amount only sets a status message and starts no session. In range mode the selected
    /// first line stays where it is and the selected last line is pulled earlier by the amount; a
    /// missing or out-of-range selection falls back to the document's first or last line.
    /// </summary>
    private void ShiftBackItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;

            decimal amount = GetShiftAmount();

            if (amount == decimal.Zero)
            {
                statusLabel.Text = StringResources.GetString(2025300127);
            }
            else
            {
                BeginEditSession(StringResources.GetString(2025300181) + (shiftAll ? StringResources.GetString(2025301802) : StringResources.GetString(2025301823)));

                if (shiftAll)
                {
                    ApplyEdit(EditKind.ShiftEarlier, amount, decimal.Zero);
                }
                else
                {
                    int first = firstLineBox.SelectedIndex;
                    int last = GetLastLineIndex();

                    if (first < 0) first = 0;
                    if (last < 0 || last > document.Count - 1) last = document.Count - 1;

                    CompressRange(amount, first, last);
                }

                if (ValidateSubtitles()) statusLabel.Text = StringResources.GetString(2025301782) + (shiftAll ? StringResources.GetString(2025301802) : StringResources.GetString(2025301823)) + StringResources.GetString(2025301887) + fileName;
                else ShowValidationError(StringResources.GetString(2025301878) + validationError);
            }

            busy = false;
        }
    }

    /// <summary>
    /// Mirror of ShiftBackItem_Click: shifts every line later, or in range mode pushes the selected
    /// last line later with ExpandRange.
    /// </summary>
    private void ShiftForwardItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;

            decimal amount = GetShiftAmount();

            if (amount == decimal.Zero)
            {
                statusLabel.Text = StringResources.GetString(2025300127);
            }
            else
            {
                BeginEditSession(StringResources.GetString(2025301846) + (shiftAll ? StringResources.GetString(2025301802) : StringResources.GetString(2025301823)));

                if (shiftAll)
                {
                    ApplyEdit(EditKind.ShiftLater, amount, decimal.Zero);
                }
                else
                {
                    int first = firstLineBox.SelectedIndex;
                    int last = GetLastLineIndex();

                    if (first < 0) first = 0;
                    if (last < 0 || last > document.Count - 1) last = document.Count - 1;

                    ExpandRange(amount, first, last);
                }

                if (ValidateSubtitles()) statusLabel.Text = StringResources.GetString(2025301944) + (shiftAll ? StringResources.GetString(2025301802) : StringResources.GetString(2025301823)) + StringResources.GetString(2025301887) + fileName;
                else ShowValidationError(StringResources.GetString(2025301921) + validationError);
            }

            busy = false;
        }
    }

    private void FirstLineBox_SelectedIndexChanged(object sender, EventArgs e) => UpdateFirstTimeBoxes();

    private void LastLineBox_SelectedIndexChanged(object sender, EventArgs e) => UpdateLastTimeBoxes();

    private void FirstLineBox_DropDownClosed(object sender, EventArgs e) => grid.Focus();

    private void LastLineBox_DropDownClosed(object sender, EventArgs e) => grid.Focus();

    /// <summary>
    /// Applies the times typed in the boxes: a changed first time shifts the whole document by the
    /// difference, then the remaining difference at the last line is closed with CompressRange or
    /// ExpandRange. Both lines must be selected and the first must come before the last.
    /// </summary>
    private void SyncButton_Click(object sender, EventArgs e)
    {
        // Moving focus off the number boxes first makes a value still being typed take effect
        // before the Value properties are read.
        grid.Focus();
        if (document != null && !busy && document.Count > 0)
        {
            busy = true;

            decimal first = firstHoursBox.Value * new decimal(3600000) + firstMinutesBox.Value * new decimal(60000) + firstSecondsBox.Value * new decimal(1000) + firstMillisecondsBox.Value;
            decimal last = lastHoursBox.Value * new decimal(3600000) + lastMinutesBox.Value * new decimal(60000) + lastSecondsBox.Value * new decimal(1000) + lastMillisecondsBox.Value;

            int firstIndex = firstLineBox.SelectedIndex;
            int lastIndex = GetLastLineIndex();

            if (first != firstLineTime || last != lastLineTime)
            {
                if (firstIndex > -1 && lastLineBox.SelectedIndex > -1 && firstIndex < lastIndex)
                {
                    BeginEditSession(StringResources.GetString(2025301889));

                    // Here the first time is unchanged, so the last time must differ, and exactly
                    // one of compress or expand runs.
                    if (first == firstLineTime)
                    {
                        if (last < lastLineTime)
                        {
                            CompressRange(lastLineTime - last, firstIndex, lastIndex);
                        }
                        else
                        {
                            ExpandRange(last - lastLineTime, firstIndex, lastIndex);
                        }
                    }
                    else if (first < firstLineTime)
                    {
                        ApplyEdit(EditKind.ShiftEarlier, firstLineTime - first, decimal.Zero);

                        // The shift has already moved the last line, so lastLineTime is lowered by
                        // the same amount before comparing. Example: first 10000 → 8000 and last
                        // 100000 → 95000 shift everything 2000 earlier, which makes lastLineTime
                        // 98000, and then the range is compressed by 3000.
                        if (last < (lastLineTime -= (firstLineTime - first)))
                        {
                            CompressRange(lastLineTime - last, firstIndex, lastIndex);
                        }
                        else if (last > lastLineTime)
                        {
                            ExpandRange(last - lastLineTime, firstIndex, lastIndex);
                        }
                    }
                    else
                    {
                        ApplyEdit(EditKind.ShiftLater, first - firstLineTime, decimal.Zero);

                        // Same as the earlier branch with a later shift: lastLineTime is raised by
                        // the shift before the remaining difference is measured.
                        if (last < (lastLineTime += (first - firstLineTime)))
                        {
                            CompressRange(lastLineTime - last, firstIndex, lastIndex);
                        }
                        else if (last > lastLineTime)
                        {
                            ExpandRange(last - lastLineTime, firstIndex, lastIndex);
                        }
                    }

                    if (ValidateSubtitles())
                    {
                        statusLabel.Text = StringResources.GetString(2025301990) + fileName;
                    }
                    else
                    {
                        // The boxes and the stored times are rebuilt from the rolled-back lines.
                        UpdateTimeBoxes();
                        ShowValidationError(StringResources.GetString(2025301966) + validationError);
                    }
                }
                else
                {
                    statusLabel.Text = StringResources.GetString(2025301550);
                }
            }
            else
            {
                statusLabel.Text = StringResources.GetString(2025301550);
            }

            busy = false;
        }
    }

    private void Form_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.All;
        }
        else
        {
            e.Effect = DragDropEffects.None;
        }
    }

    /// <summary>
    /// Drops are ignored while another form, such as a dialog, is open. The first path that
    /// EmptyPlaceholder.ShouldSkip does not reject is taken, and the load runs on the next timer
    /// tick, after this handler has returned.
    /// </summary>
    private void Form_DragDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop) && Application.OpenForms.Count == 1)
        {
            foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop, false))
            {
                if (!EmptyPlaceholder.ShouldSkip(path))
                {
                    loadTimer.Enabled = true;
                    filePath = path;
                    fileName = Path.GetFileName(path);
                    Activate();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The timer fires once: it is disabled before loading so the load is not repeated.
    /// </summary>
    private void LoadTimer_Tick(object sender, EventArgs e)
    {
        loadTimer.Enabled = false;
        LoadFile();
    }

    /// <summary>
    /// A right click selects the row under the pointer, so the context menu acts on that row.
    /// </summary>
    private void Grid_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            int i = grid.HitTest(e.X, e.Y).RowIndex;
            if (i != -1) grid.Rows[i].Selected = true;
        }
    }

    private void Grid_MouseDoubleClick(object sender, MouseEventArgs e) => editItem.PerformClick();

    /// <summary>
    /// The selected row and its document line are removed at the same index, which keeps the grid
    /// and document aligned. The line boxes are matched by displayed text, and if either one listed
    /// the line they are rebuilt and their selections restored by that text.
    /// </summary>
    private void DeleteItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0)
        {
            string firstItem = (string)firstLineBox.SelectedItem;
            string lastItem = (string)lastLineBox.SelectedItem;

            bool listed = false;

            if (grid.SelectedRows.Count > 0)
            {
                int row = grid.SelectedRows[0].Index;
                int firstCount = firstLineBox.Items.Count;
                int lastCount = lastLineBox.Items.Count;

                int i;

                for (i = 0; i < firstCount; i++)
                {
                    // Only the first entry with the same text counts as a match; if it was the
                    // selected one, its remembered text is dropped so no selection is restored for
                    // it.
                    if ((string)firstLineBox.Items[i] == (string)grid.Rows[row].Cells[2].Value)
                    {
                        if (firstLineBox.SelectedIndex == i) firstItem = null;
                        listed = true;
                        break;
                    }
                }

                for (i = 0; i < lastCount; i++)
                {
                    if ((string)lastLineBox.Items[i] == (string)grid.Rows[row].Cells[2].Value)
                    {
                        if (lastLineBox.SelectedIndex == i) lastItem = null;
                        listed = true;
                        break;
                    }
                }

                grid.Rows.RemoveAt(row);
                document.RemoveLine(row);

                if (listed)
                {
                    FillLineLists();
                    // After a rebuild the selected item is null; when it already equals the
                    // remembered value the handler is called directly, because no selection change
                    // happens to refresh the time boxes.
                    if ((string)firstLineBox.SelectedItem == firstItem) FirstLineBox_SelectedIndexChanged(null, null);
                    else firstLineBox.SelectedItem = firstItem;
                    if ((string)lastLineBox.SelectedItem == lastItem) LastLineBox_SelectedIndexChanged(null, null);
                    else lastLineBox.SelectedItem = lastItem;
                }

                if (AppSettings.autoSave)
                {
                    busy = true;
                    SaveFile(filePath, document.Format);
                    busy = false;
                }
            }
        }
    }

    /// <summary>
    /// Opens the edit dialog for the selected line. Retry applies the changes and stops, OK applies
    /// them and moves on to the next line, and a start after the end reopens the dialog for the
    /// same line. Auto-save runs once at the end, and only if some line actually changed.
    /// </summary>
    private void EditItem_Click(object sender, EventArgs e)
    {
        if (document != null && !busy && document.Count > 0 && grid.SelectedRows.Count > 0)
        {
            int row = grid.SelectedRows[0].Index;
            int firstCount = firstLineBox.Items.Count;
            int lastCount = lastLineBox.Items.Count;

            int firstIndex = firstLineBox.SelectedIndex;
            int lastIndex = lastLineBox.SelectedIndex;

            bool listed = false;
            bool changed = false;

            do
            {
                using (DurationDialog dialog = new DurationDialog(document.Lines[row]))
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.Retry || result == DialogResult.OK)
                    {
                        decimal start = dialog.GetStartTime(), end = dialog.GetEndTime();
                        string text = dialog.GetMessageText();

                        if (start > end) continue;

                        if (document.Lines[row].GetStartTime() != start || document.Lines[row].GetEndTime() != end || document.Lines[row].GetText() != text) changed = true;

                        document.Lines[row].SetStartTime(start); document.Lines[row].SetEndTime(end); document.Lines[row].SetText(text);

                        int i;

                        // The line boxes are compared with the row's text before the row is
                        // rewritten, so the old text is matched.
                        for (i = 0; i < firstCount; i++)
                        {
                            if ((string)firstLineBox.Items[i] == (string)grid.Rows[row].Cells[2].Value)
                            {
                                if (firstLineBox.SelectedIndex == i) firstIndex = i;
                                listed = true;
                                break;
                            }
                        }

                        for (i = 0; i < lastCount; i++)
                        {
                            if ((string)lastLineBox.Items[i] == (string)grid.Rows[row].Cells[2].Value)
                            {
                                if (lastLineBox.SelectedIndex == i) lastIndex = i;
                                listed = true;
                                break;
                            }
                        }

                        grid.Rows[row].SetValues(AppSettings.FormatTime(start), AppSettings.FormatTime(end), document.FormatLine(document.Lines[row], true));

                        if (listed)
                        {
                            // The boxes are rebuilt from the new text and reselected by index,
                            // since a line's position does not change here.
                            FillLineLists();
                            if (firstLineBox.SelectedIndex == firstIndex) FirstLineBox_SelectedIndexChanged(null, null);
                            else firstLineBox.SelectedIndex = firstIndex;
                            if (lastLineBox.SelectedIndex == lastIndex) LastLineBox_SelectedIndexChanged(null, null);
                            else lastLineBox.SelectedIndex = lastIndex;
                        }

                        if (result == DialogResult.OK && row < document.Count - 1)
                        {
                            // Selects the next row and scrolls down one row before the dialog
                            // opens for it.
                            grid.Rows[++row].Selected = true;
                            grid.FirstDisplayedScrollingRowIndex++;
                            continue;
                        }
                    }
                }
                break;
            } while (true);

            if (changed && AppSettings.autoSave)
            {
                busy = true;
                SaveFile(filePath, document.Format);
                busy = false;
            }
        }
    }

    /// <summary>
    /// Copies the formatted text shown in the grid's third column, not the stored text.
    /// </summary>
    private void CopyItem_Click(object sender, EventArgs e)
    {
        if (grid.SelectedRows.Count > 0)
        {
            int row = grid.SelectedRows[0].Index;
            Clipboard.SetText(grid.Rows[row].Cells[2].Value.ToString());
        }
    }

    #endregion Events

    #region Disposal

    /// <summary>
    /// Disposes the designer's component container, which holds the context menus, tooltip and
    /// timer.
    /// </summary>
    protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }

    #endregion Disposal

    #region Windows Form Designer generated code

    /// <summary>
    /// Creates and lays out every control and attaches every event handler used above; names and
    /// visible texts come from StringResources. The trackbars run from 0 to 59, 0 to 59 and 0 to
    /// 999, and the millisecond bar moves in steps of 20.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        this.menuStrip = new MenuStrip();
        this.fileMenu = new ToolStripMenuItem();
        this.openItem = new ToolStripMenuItem();
        this.fileSeparator1 = new ToolStripSeparator();
        this.saveItem = new ToolStripMenuItem();
        this.saveAsItem = new ToolStripMenuItem();
        this.fileSeparator2 = new ToolStripSeparator();
        this.exitItem = new ToolStripMenuItem();
        this.resetItem = new ToolStripMenuItem();
        this.toolsMenu = new ToolStripMenuItem();
        this.redoItem = new ToolStripMenuItem();
        this.rescaleItem = new ToolStripMenuItem();
        this.optionsMenu = new ToolStripMenuItem();
        this.autoSaveItem = new ToolStripMenuItem();
        this.backupOnOpenItem = new ToolStripMenuItem();
        this.optionsSeparator1 = new ToolStripSeparator();
        this.encodingItem = new ToolStripMenuItem();
        this.encodingMenu = new ContextMenuStrip(this.components);
        this.frameRateMenu = new ToolStripMenuItem();
        this.frameRateItem1 = new ToolStripMenuItem();
        this.frameRateItem2 = new ToolStripMenuItem();
        this.frameRateItem3 = new ToolStripMenuItem();
        this.frameRateItem4 = new ToolStripMenuItem();
        this.frameRateItem5 = new ToolStripMenuItem();
        this.optionsSeparator2 = new ToolStripSeparator();
        this.toolTipsItem = new ToolStripMenuItem();
        this.shiftToolsItem = new ToolStripMenuItem();
        this.aboutItem = new ToolStripMenuItem();
        this.shiftForwardItem = new ToolStripMenuItem();
        this.shiftBackItem = new ToolStripMenuItem();
        this.shiftModeItem = new ToolStripMenuItem();
        this.gridMenu = new ContextMenuStrip(this.components);
        this.deleteItem = new ToolStripMenuItem();
        this.gridSeparator = new ToolStripSeparator();
        this.editItem = new ToolStripMenuItem();
        this.copyItem = new ToolStripMenuItem();
        this.bottomPanel = new Panel();
        this.syncButton = new Button();
        this.statusLabel = new Label();
        this.topBorder = new Label();
        this.toolTip = new ToolTip(this.components);
        this.openDialog = new OpenFileDialog();
        this.saveDialog = new SaveFileDialog();
        this.loadTimer = new Timer(this.components);
        this.trackSeparator1 = new Label();
        this.trackSeparator2 = new Label();
        this.trackSeparator3 = new Label();
        this.grid = new DoubleBufferedGridView();
        this.startColumn = new DataGridViewTextBoxColumn();
        this.endColumn = new DataGridViewTextBoxColumn();
        this.textColumn = new DataGridViewTextBoxColumn();
        this.minutesTrackBar = new CompositedTrackBar();
        this.secondsTrackBar = new CompositedTrackBar();
        this.millisecondsTrackBar = new CompositedTrackBar();
        this.timePanel = new DoubleBufferedFlowPanel();
        this.firstHoursBox = new NumericUpDown();
        this.firstHoursLabel = new Label();
        this.firstMinutesBox = new NumericUpDown();
        this.firstMinutesLabel = new Label();
        this.firstSecondsBox = new NumericUpDown();
        this.firstSecondsLabel = new Label();
        this.firstMillisecondsBox = new NumericUpDown();
        this.firstMillisecondsLabel = new Label();
        this.firstLineBox = new ComboBox();
        this.lastHoursBox = new NumericUpDown();
        this.lastHoursLabel = new Label();
        this.lastMinutesBox = new NumericUpDown();
        this.lastMinutesLabel = new Label();
        this.lastSecondsBox = new NumericUpDown();
        this.lastSecondsLabel = new Label();
        this.lastMillisecondsBox = new NumericUpDown();
        this.lastMillisecondsLabel = new Label();
        this.lastLineBox = new ComboBox();
        this.menuStrip.SuspendLayout();
        this.gridMenu.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        ((ISupportInitialize)this.grid).BeginInit();
        ((ISupportInitialize)this.minutesTrackBar).BeginInit();
        ((ISupportInitialize)this.secondsTrackBar).BeginInit();
        ((ISupportInitialize)this.millisecondsTrackBar).BeginInit();
        this.timePanel.SuspendLayout();
        ((ISupportInitialize)this.firstHoursBox).BeginInit();
        ((ISupportInitialize)this.firstMinutesBox).BeginInit();
        ((ISupportInitialize)this.firstSecondsBox).BeginInit();
        ((ISupportInitialize)this.firstMillisecondsBox).BeginInit();
        ((ISupportInitialize)this.lastHoursBox).BeginInit();
        ((ISupportInitialize)this.lastMinutesBox).BeginInit();
        ((ISupportInitialize)this.lastSecondsBox).BeginInit();
        ((ISupportInitialize)this.lastMillisecondsBox).BeginInit();
        this.SuspendLayout();
        // 
        // menuStrip
        // 
        this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.resetItem, this.toolsMenu, this.optionsMenu, this.aboutItem, this.shiftForwardItem, this.shiftBackItem, this.shiftModeItem });
        this.menuStrip.Location = new Point(0, 1);
        this.menuStrip.Name = StringResources.GetString(2025301581);
        this.menuStrip.Padding = new Padding(2, 2, 1, 1);
        this.menuStrip.ShowItemToolTips = true;
        this.menuStrip.Size = new Size(584, 54);
        this.menuStrip.TabIndex = 0;
        this.menuStrip.MouseDown += new MouseEventHandler(this.MenuStrip_MouseDown);
        // 
        // fileMenu
        // 
        this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] { this.openItem, this.fileSeparator1, this.saveItem, this.saveAsItem, this.fileSeparator2, this.exitItem });
        this.fileMenu.Image = AppResources.GetBitmap05();
        this.fileMenu.ImageScaling = ToolStripItemImageScaling.None;
        this.fileMenu.Name = StringResources.GetString(2025301568);
        this.fileMenu.Padding = new Padding(8, 0, 8, 0);
        this.fileMenu.Size = new Size(52, 51);
        this.fileMenu.Text = StringResources.GetString(2025301686);
        this.fileMenu.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // openItem
        // 
        this.openItem.Image = AppResources.GetBitmap06();
        this.openItem.Name = StringResources.GetString(2025301675);
        this.openItem.Size = new Size(138, 22);
        this.openItem.Text = StringResources.GetString(2025301657);
        this.openItem.Click += new EventHandler(this.OpenItem_Click);
        // 
        // fileSeparator1
        // 
        this.fileSeparator1.Name = StringResources.GetString(2025301650);
        this.fileSeparator1.Size = new Size(135, 6);
        // 
        // saveItem
        // 
        this.saveItem.Name = StringResources.GetString(2025301636);
        this.saveItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
        this.saveItem.Size = new Size(138, 22);
        this.saveItem.Text = StringResources.GetString(2025301754);
        this.saveItem.Click += new EventHandler(this.SaveItem_Click);
        // 
        // saveAsItem
        // 
        this.saveAsItem.Image = AppResources.GetBitmap11();
        this.saveAsItem.Name = StringResources.GetString(2025301743);
        this.saveAsItem.Size = new Size(138, 22);
        this.saveAsItem.Text = StringResources.GetString(2025301727);
        this.saveAsItem.Click += new EventHandler(this.SaveAsItem_Click);
        // 
        // fileSeparator2
        // 
        this.fileSeparator2.Name = StringResources.GetString(2025301711);
        this.fileSeparator2.Size = new Size(135, 6);
        // 
        // exitItem
        // 
        this.exitItem.Name = StringResources.GetString(2025301696);
        this.exitItem.Size = new Size(138, 22);
        this.exitItem.Text = StringResources.GetString(2025301302);
        this.exitItem.Click += new EventHandler(this.ExitItem_Click);
        // 
        // resetItem
        // 
        this.resetItem.Image = AppResources.GetBitmap09();
        this.resetItem.ImageScaling = ToolStripItemImageScaling.None;
        this.resetItem.Name = StringResources.GetString(2025301291);
        this.resetItem.Padding = new Padding(6, 0, 6, 0);
        this.resetItem.Size = new Size(52, 51);
        this.resetItem.Text = StringResources.GetString(2025301275);
        this.resetItem.TextImageRelation = TextImageRelation.ImageAboveText;
        this.resetItem.ToolTipText = StringResources.GetString(2025301260);
        this.resetItem.Click += new EventHandler(this.ResetItem_Click);
        // 
        // toolsMenu
        // 
        this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.redoItem, this.rescaleItem });
        this.toolsMenu.Image = AppResources.GetBitmap14();
        this.toolsMenu.ImageScaling = ToolStripItemImageScaling.None;
        this.toolsMenu.Name = StringResources.GetString(2025301329);
        this.toolsMenu.Padding = new Padding(6, 0, 6, 0);
        this.toolsMenu.Size = new Size(51, 51);
        this.toolsMenu.Text = StringResources.GetString(2025301319);
        this.toolsMenu.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // redoItem
        // 
        this.redoItem.Image = AppResources.GetBitmap15();
        this.redoItem.ImageScaling = ToolStripItemImageScaling.None;
        this.redoItem.Name = StringResources.GetString(2025301432);
        this.redoItem.Size = new Size(137, 22);
        this.redoItem.Text = StringResources.GetString(2025301422);
        this.redoItem.ToolTipText = StringResources.GetString(2025301401);
        this.redoItem.Click += new EventHandler(this.RedoItem_Click);
        // 
        // rescaleItem
        // 
        this.rescaleItem.Image = AppResources.GetBitmap15();
        this.rescaleItem.ImageScaling = ToolStripItemImageScaling.None;
        this.rescaleItem.Name = StringResources.GetString(2025301468);
        this.rescaleItem.Size = new Size(137, 22);
        this.rescaleItem.Text = StringResources.GetString(2025301449);
        this.rescaleItem.ToolTipText = StringResources.GetString(2025301048);
        this.rescaleItem.Click += new EventHandler(this.RescaleItem_Click);
        // 
        // optionsMenu
        // 
        this.optionsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.autoSaveItem, this.backupOnOpenItem, this.optionsSeparator1, this.encodingItem, this.frameRateMenu, this.optionsSeparator2, this.toolTipsItem, this.shiftToolsItem });
        this.optionsMenu.Image = AppResources.GetBitmap12();
        this.optionsMenu.ImageScaling = ToolStripItemImageScaling.None;
        this.optionsMenu.Name = StringResources.GetString(2025301019);
        this.optionsMenu.Size = new Size(61, 51);
        this.optionsMenu.Text = StringResources.GetString(2025301002);
        this.optionsMenu.TextImageRelation = TextImageRelation.ImageAboveText;
        this.optionsMenu.DropDownOpened += new EventHandler(this.OptionsMenu_DropDownOpened);
        // 
        // autoSaveItem
        // 
        this.autoSaveItem.Name = StringResources.GetString(2025301112);
        this.autoSaveItem.Size = new Size(180, 22);
        this.autoSaveItem.Text = StringResources.GetString(2025301098);
        this.autoSaveItem.ToolTipText = StringResources.GetString(2025301082);
        this.autoSaveItem.Click += new EventHandler(this.AutoSaveItem_Click);
        // 
        // backupOnOpenItem
        // 
        this.backupOnOpenItem.Name = StringResources.GetString(2025301162);
        this.backupOnOpenItem.Size = new Size(180, 22);
        this.backupOnOpenItem.Text = StringResources.GetString(2025301142);
        this.backupOnOpenItem.Click += new EventHandler(this.BackupOnOpenItem_Click);
        // 
        // optionsSeparator1
        // 
        this.optionsSeparator1.Name = StringResources.GetString(2025301120);
        this.optionsSeparator1.Size = new Size(177, 6);
        // 
        // encodingItem
        // 
        this.encodingItem.DropDown = this.encodingMenu;
        this.encodingItem.Name = StringResources.GetString(2025301237);
        this.encodingItem.Size = new Size(180, 22);
        this.encodingItem.Text = StringResources.GetString(2025301223);
        // 
        // encodingMenu
        // 
        this.encodingMenu.Name = StringResources.GetString(2025301203);
        this.encodingMenu.OwnerItem = this.encodingItem;
        this.encodingMenu.Size = new Size(61, 4);
        this.encodingMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.EncodingMenu_ItemClicked);
        // 
        // frameRateMenu
        // 
        this.frameRateMenu.DropDownItems.AddRange(new ToolStripItem[] { this.frameRateItem1, this.frameRateItem2, this.frameRateItem3, this.frameRateItem4, this.frameRateItem5 });
        this.frameRateMenu.Name = StringResources.GetString(2025301185);
        this.frameRateMenu.Size = new Size(180, 22);
        this.frameRateMenu.Text = StringResources.GetString(2025306932);
        // 
        // frameRateItem1
        // 
        this.frameRateItem1.Name = StringResources.GetString(2025306911);
        this.frameRateItem1.Size = new Size(107, 22);
        this.frameRateItem1.Text = StringResources.GetString(2025303533);
        this.frameRateItem1.Click += new EventHandler(this.FrameRateItem1_Click);
        // 
        // frameRateItem2
        // 
        this.frameRateItem2.Name = StringResources.GetString(2025306889);
        this.frameRateItem2.Size = new Size(107, 22);
        this.frameRateItem2.Text = StringResources.GetString(2025303521);
        this.frameRateItem2.Click += new EventHandler(this.FrameRateItem2_Click);
        // 
        // frameRateItem3
        // 
        this.frameRateItem3.Name = StringResources.GetString(2025307002);
        this.frameRateItem3.Size = new Size(107, 22);
        this.frameRateItem3.Text = StringResources.GetString(2025303508);
        this.frameRateItem3.Click += new EventHandler(this.FrameRateItem3_Click);
        // 
        // frameRateItem4
        // 
        this.frameRateItem4.Name = StringResources.GetString(2025306986);
        this.frameRateItem4.Size = new Size(107, 22);
        this.frameRateItem4.Text = StringResources.GetString(2025303503);
        this.frameRateItem4.Click += new EventHandler(this.FrameRateItem4_Click);
        // 
        // frameRateItem5
        // 
        this.frameRateItem5.Name = StringResources.GetString(2025306970);
        this.frameRateItem5.Size = new Size(107, 22);
        this.frameRateItem5.Text = StringResources.GetString(2025303494);
        this.frameRateItem5.Click += new EventHandler(this.FrameRateItem5_Click);
        // 
        // optionsSeparator2
        // 
        this.optionsSeparator2.Name = StringResources.GetString(2025306948);
        this.optionsSeparator2.Size = new Size(177, 6);
        // 
        // toolTipsItem
        // 
        this.toolTipsItem.Name = StringResources.GetString(2025307065);
        this.toolTipsItem.Size = new Size(180, 22);
        this.toolTipsItem.Text = StringResources.GetString(2025307051);
        this.toolTipsItem.ToolTipText = StringResources.GetString(2025307035);
        this.toolTipsItem.Click += new EventHandler(this.ToolTipsItem_Click);
        // 
        // shiftToolsItem
        // 
        this.shiftToolsItem.Name = StringResources.GetString(2025307099);
        this.shiftToolsItem.Size = new Size(180, 22);
        this.shiftToolsItem.Text = StringResources.GetString(2025307076);
        this.shiftToolsItem.ToolTipText = StringResources.GetString(2025306670);
        this.shiftToolsItem.Click += new EventHandler(this.ShiftToolsItem_Click);
        // 
        // aboutItem
        // 
        this.aboutItem.Image = AppResources.GetBitmap01();
        this.aboutItem.ImageScaling = ToolStripItemImageScaling.None;
        this.aboutItem.Name = StringResources.GetString(2025306743);
        this.aboutItem.Size = new Size(52, 51);
        this.aboutItem.Text = StringResources.GetString(2025302684);
        this.aboutItem.TextImageRelation = TextImageRelation.ImageAboveText;
        this.aboutItem.Click += new EventHandler(this.AboutItem_Click);
        // 
        // shiftForwardItem
        // 
        this.shiftForwardItem.Alignment = ToolStripItemAlignment.Right;
        this.shiftForwardItem.Image = AppResources.GetBitmap10();
        this.shiftForwardItem.ImageScaling = ToolStripItemImageScaling.None;
        this.shiftForwardItem.Name = StringResources.GetString(2025306724);
        this.shiftForwardItem.Padding = new Padding(6, 0, 6, 0);
        this.shiftForwardItem.Size = new Size(48, 51);
        this.shiftForwardItem.ToolTipText = StringResources.GetString(2025306709);
        this.shiftForwardItem.Click += new EventHandler(this.ShiftForwardItem_Click);
        // 
        // shiftBackItem
        // 
        this.shiftBackItem.Alignment = ToolStripItemAlignment.Right;
        this.shiftBackItem.Image = AppResources.GetBitmap07();
        this.shiftBackItem.ImageScaling = ToolStripItemImageScaling.None;
        this.shiftBackItem.Name = StringResources.GetString(2025306801);
        this.shiftBackItem.Padding = new Padding(6, 0, 6, 0);
        this.shiftBackItem.Size = new Size(48, 51);
        this.shiftBackItem.ToolTipText = StringResources.GetString(2025306791);
        this.shiftBackItem.Click += new EventHandler(this.ShiftBackItem_Click);
        // 
        // shiftModeItem
        // 
        this.shiftModeItem.Alignment = ToolStripItemAlignment.Right;
        this.shiftModeItem.Image = AppResources.GetBitmap13();
        this.shiftModeItem.ImageAlign = ContentAlignment.MiddleRight;
        this.shiftModeItem.ImageScaling = ToolStripItemImageScaling.None;
        this.shiftModeItem.Name = StringResources.GetString(2025306877);
        this.shiftModeItem.Size = new Size(43, 51);
        this.shiftModeItem.Text = StringResources.GetString(2025306866);
        this.shiftModeItem.TextAlign = ContentAlignment.MiddleLeft;
        this.shiftModeItem.ToolTipText = StringResources.GetString(2025306853);
        this.shiftModeItem.Click += new EventHandler(this.ShiftModeItem_Click);
        // 
        // gridMenu
        // 
        this.gridMenu.Items.AddRange(new ToolStripItem[] { this.deleteItem, this.gridSeparator, this.editItem, this.copyItem });
        this.gridMenu.Name = StringResources.GetString(2025306538);
        this.gridMenu.Size = new Size(215, 76);
        // 
        // deleteItem
        // 
        this.deleteItem.Image = AppResources.GetBitmap08();
        this.deleteItem.ImageScaling = ToolStripItemImageScaling.None;
        this.deleteItem.Name = StringResources.GetString(2025306523);
        this.deleteItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.Delete)));
        this.deleteItem.Size = new Size(214, 22);
        this.deleteItem.Text = StringResources.GetString(2025306503);
        this.deleteItem.Click += new EventHandler(this.DeleteItem_Click);
        // 
        // gridSeparator
        // 
        this.gridSeparator.Name = StringResources.GetString(2025306605);
        this.gridSeparator.Size = new Size(211, 6);
        // 
        // editItem
        // 
        this.editItem.Image = AppResources.GetBitmap04();
        this.editItem.Name = StringResources.GetString(2025306583);
        this.editItem.Size = new Size(214, 22);
        this.editItem.Text = StringResources.GetString(2025306561);
        this.editItem.Click += new EventHandler(this.EditItem_Click);
        // 
        // copyItem
        // 
        this.copyItem.Image = AppResources.GetBitmap02();
        this.copyItem.ImageScaling = ToolStripItemImageScaling.None;
        this.copyItem.Name = StringResources.GetString(2025306152);
        this.copyItem.Size = new Size(214, 22);
        this.copyItem.Text = StringResources.GetString(2025306138);
        this.copyItem.Click += new EventHandler(this.CopyItem_Click);
        // 
        // bottomPanel
        // 
        this.bottomPanel.AutoSize = true;
        this.bottomPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.bottomPanel.BackColor = Color.Silver;
        this.bottomPanel.Controls.Add(this.timePanel);
        this.bottomPanel.Controls.Add(this.syncButton);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 289);
        this.bottomPanel.Name = StringResources.GetString(2025306232);
        this.bottomPanel.Padding = new Padding(5, 4, 5, 5);
        this.bottomPanel.Size = new Size(584, 67);
        this.bottomPanel.TabIndex = 20;
        // 
        // syncButton
        // 
        this.syncButton.Dock = DockStyle.Right;
        this.syncButton.Image = AppResources.GetBitmap14();
        this.syncButton.ImageAlign = ContentAlignment.TopCenter;
        this.syncButton.Location = new Point(521, 4);
        this.syncButton.Name = StringResources.GetString(2025306222);
        this.syncButton.Padding = new Padding(0, 0, 0, 4);
        this.syncButton.Size = new Size(58, 58);
        this.syncButton.TabIndex = 0;
        this.syncButton.Text = StringResources.GetString(2025306204);
        this.syncButton.TextAlign = ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.syncButton, StringResources.GetString(2025306195));
        this.syncButton.UseVisualStyleBackColor = true;
        this.syncButton.Click += new EventHandler(this.SyncButton_Click);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoEllipsis = true;
        this.statusLabel.Dock = DockStyle.Bottom;
        this.statusLabel.ForeColor = Color.White;
        this.statusLabel.Location = new Point(0, 272);
        this.statusLabel.Name = StringResources.GetString(2025306301);
        this.statusLabel.Size = new Size(584, 17);
        this.statusLabel.TabIndex = 24;
        this.statusLabel.Text = StringResources.GetString(2025306290);
        this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // topBorder
        // 
        this.topBorder.BackColor = Color.DimGray;
        this.topBorder.Dock = DockStyle.Top;
        this.topBorder.ForeColor = Color.White;
        this.topBorder.Location = new Point(0, 55);
        this.topBorder.Name = StringResources.GetString(2025306240);
        this.topBorder.Size = new Size(584, 1);
        this.topBorder.TabIndex = 25;
        this.topBorder.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // openDialog
        // 
        this.openDialog.Filter = StringResources.GetString(2025306356);
        // 
        // saveDialog
        // 
        this.saveDialog.DefaultExt = StringResources.GetString(2025308025);
        this.saveDialog.Filter = StringResources.GetString(2025308019);
        // 
        // loadTimer
        // 
        this.loadTimer.Tick += new EventHandler(this.LoadTimer_Tick);
        // 
        // trackSeparator1
        // 
        this.trackSeparator1.BackColor = Color.Gray;
        this.trackSeparator1.Dock = DockStyle.Right;
        this.trackSeparator1.Location = new Point(461, 56);
        this.trackSeparator1.Name = StringResources.GetString(2025308093);
        this.trackSeparator1.Size = new Size(1, 216);
        this.trackSeparator1.TabIndex = 26;
        // 
        // trackSeparator2
        // 
        this.trackSeparator2.BackColor = Color.DarkGray;
        this.trackSeparator2.Dock = DockStyle.Right;
        this.trackSeparator2.Location = new Point(502, 56);
        this.trackSeparator2.Name = StringResources.GetString(2025308080);
        this.trackSeparator2.Size = new Size(1, 216);
        this.trackSeparator2.TabIndex = 30;
        // 
        // trackSeparator3
        // 
        this.trackSeparator3.BackColor = Color.DarkGray;
        this.trackSeparator3.Dock = DockStyle.Right;
        this.trackSeparator3.Location = new Point(543, 56);
        this.trackSeparator3.Name = StringResources.GetString(2025308071);
        this.trackSeparator3.Size = new Size(1, 216);
        this.trackSeparator3.TabIndex = 31;
        // 
        // grid
        // 
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AllowUserToResizeRows = false;
        this.grid.BackgroundColor = Color.WhiteSmoke;
        this.grid.BorderStyle = BorderStyle.None;
        this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = Color.Gainsboro;
        dataGridViewCellStyle1.Font = new Font(StringResources.GetString(2025308059), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.grid.Columns.AddRange(new DataGridViewColumn[] { this.startColumn, this.endColumn, this.textColumn });
        this.grid.ContextMenuStrip = this.gridMenu;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = Color.White;
        dataGridViewCellStyle2.Font = new Font(StringResources.GetString(2025308059), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = Color.Black;
        dataGridViewCellStyle2.SelectionBackColor = Color.Lavender;
        dataGridViewCellStyle2.SelectionForeColor = Color.Black;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        this.grid.DefaultCellStyle = dataGridViewCellStyle2;
        this.grid.Dock = DockStyle.Fill;
        this.grid.EnableHeadersVisualStyles = false;
        this.grid.GridColor = Color.Silver;
        this.grid.Location = new Point(0, 56);
        this.grid.MultiSelect = false;
        this.grid.Name = StringResources.GetString(2025308156);
        this.grid.ReadOnly = true;
        this.grid.RowHeadersVisible = false;
        this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new Size(461, 216);
        this.grid.TabIndex = 19;
        this.grid.MouseDoubleClick += new MouseEventHandler(this.Grid_MouseDoubleClick);
        this.grid.MouseDown += new MouseEventHandler(this.Grid_MouseDown);
        // 
        // startColumn
        // 
        this.startColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.startColumn.HeaderText = StringResources.GetString(2025308146);
        this.startColumn.MinimumWidth = 75;
        this.startColumn.Name = StringResources.GetString(2025308134);
        this.startColumn.ReadOnly = true;
        this.startColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.startColumn.Width = 75;
        // 
        // endColumn
        // 
        this.endColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.endColumn.HeaderText = StringResources.GetString(2025308112);
        this.endColumn.MinimumWidth = 75;
        this.endColumn.Name = StringResources.GetString(2025308106);
        this.endColumn.ReadOnly = true;
        this.endColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.endColumn.Width = 75;
        // 
        // textColumn
        // 
        this.textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.textColumn.HeaderText = StringResources.GetString(2025307706);
        this.textColumn.Name = StringResources.GetString(2025307695);
        this.textColumn.ReadOnly = true;
        this.textColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // minutesTrackBar
        // 
        this.minutesTrackBar.AutoSize = false;
        this.minutesTrackBar.BackColor = Color.LightGray;
        this.minutesTrackBar.Dock = DockStyle.Right;
        this.minutesTrackBar.LargeChange = 1;
        this.minutesTrackBar.Location = new Point(462, 56);
        this.minutesTrackBar.Maximum = 59;
        this.minutesTrackBar.Name = StringResources.GetString(2025307678);
        this.minutesTrackBar.Orientation = Orientation.Vertical;
        this.minutesTrackBar.Size = new Size(40, 216);
        this.minutesTrackBar.TabIndex = 29;
        this.minutesTrackBar.TickFrequency = 0;
        this.minutesTrackBar.TickStyle = TickStyle.Both;
        this.minutesTrackBar.ValueChanged += new EventHandler(this.MinutesTrackBar_ValueChanged);
        // 
        // secondsTrackBar
        // 
        this.secondsTrackBar.AutoSize = false;
        this.secondsTrackBar.BackColor = Color.LightGray;
        this.secondsTrackBar.Dock = DockStyle.Right;
        this.secondsTrackBar.LargeChange = 1;
        this.secondsTrackBar.Location = new Point(503, 56);
        this.secondsTrackBar.Maximum = 59;
        this.secondsTrackBar.Name = StringResources.GetString(2025307661);
        this.secondsTrackBar.Orientation = Orientation.Vertical;
        this.secondsTrackBar.Size = new Size(40, 216);
        this.secondsTrackBar.TabIndex = 28;
        this.secondsTrackBar.TickFrequency = 0;
        this.secondsTrackBar.TickStyle = TickStyle.Both;
        this.secondsTrackBar.ValueChanged += new EventHandler(this.SecondsTrackBar_ValueChanged);
        // 
        // millisecondsTrackBar
        // 
        this.millisecondsTrackBar.AutoSize = false;
        this.millisecondsTrackBar.BackColor = Color.LightGray;
        this.millisecondsTrackBar.Dock = DockStyle.Right;
        this.millisecondsTrackBar.LargeChange = 20;
        this.millisecondsTrackBar.Location = new Point(544, 56);
        this.millisecondsTrackBar.Maximum = 999;
        this.millisecondsTrackBar.Name = StringResources.GetString(2025307648);
        this.millisecondsTrackBar.Orientation = Orientation.Vertical;
        this.millisecondsTrackBar.Size = new Size(40, 216);
        this.millisecondsTrackBar.SmallChange = 20;
        this.millisecondsTrackBar.TabIndex = 27;
        this.millisecondsTrackBar.TickFrequency = 0;
        this.millisecondsTrackBar.TickStyle = TickStyle.Both;
        this.millisecondsTrackBar.ValueChanged += new EventHandler(this.MillisecondsTrackBar_ValueChanged);
        // 
        // timePanel
        // 
        this.timePanel.AutoSize = true;
        this.timePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.timePanel.Controls.Add(this.firstHoursBox);
        this.timePanel.Controls.Add(this.firstHoursLabel);
        this.timePanel.Controls.Add(this.firstMinutesBox);
        this.timePanel.Controls.Add(this.firstMinutesLabel);
        this.timePanel.Controls.Add(this.firstSecondsBox);
        this.timePanel.Controls.Add(this.firstSecondsLabel);
        this.timePanel.Controls.Add(this.firstMillisecondsBox);
        this.timePanel.Controls.Add(this.firstMillisecondsLabel);
        this.timePanel.Controls.Add(this.firstLineBox);
        this.timePanel.Controls.Add(this.lastHoursBox);
        this.timePanel.Controls.Add(this.lastHoursLabel);
        this.timePanel.Controls.Add(this.lastMinutesBox);
        this.timePanel.Controls.Add(this.lastMinutesLabel);
        this.timePanel.Controls.Add(this.lastSecondsBox);
        this.timePanel.Controls.Add(this.lastSecondsLabel);
        this.timePanel.Controls.Add(this.lastMillisecondsBox);
        this.timePanel.Controls.Add(this.lastMillisecondsLabel);
        this.timePanel.Controls.Add(this.lastLineBox);
        this.timePanel.Dock = DockStyle.Top;
        this.timePanel.Location = new Point(5, 4);
        this.timePanel.Name = StringResources.GetString(2025303900);
        this.timePanel.Padding = new Padding(0, 0, 0, 3);
        this.timePanel.Size = new Size(516, 58);
        this.timePanel.TabIndex = 24;
        // 
        // firstHoursBox
        // 
        this.firstHoursBox.BackColor = Color.White;
        this.firstHoursBox.ForeColor = Color.Black;
        this.firstHoursBox.Location = new Point(3, 3);
        this.firstHoursBox.Margin = new Padding(3, 3, 0, 0);
        this.firstHoursBox.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.firstHoursBox.Name = StringResources.GetString(2025303980);
        this.firstHoursBox.Size = new Size(38, 20);
        this.firstHoursBox.TabIndex = 26;
        // 
        // firstHoursLabel
        // 
        this.firstHoursLabel.AutoSize = true;
        this.firstHoursLabel.ForeColor = Color.Black;
        this.firstHoursLabel.Location = new Point(41, 7);
        this.firstHoursLabel.Margin = new Padding(0, 7, 0, 0);
        this.firstHoursLabel.Name = StringResources.GetString(2025303965);
        this.firstHoursLabel.Size = new Size(16, 13);
        this.firstHoursLabel.TabIndex = 18;
        this.firstHoursLabel.Text = StringResources.GetString(2025303954);
        // 
        // firstMinutesBox
        // 
        this.firstMinutesBox.BackColor = Color.White;
        this.firstMinutesBox.ForeColor = Color.Black;
        this.firstMinutesBox.Location = new Point(60, 3);
        this.firstMinutesBox.Margin = new Padding(3, 3, 0, 0);
        this.firstMinutesBox.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.firstMinutesBox.Name = StringResources.GetString(2025303941);
        this.firstMinutesBox.Size = new Size(38, 20);
        this.firstMinutesBox.TabIndex = 27;
        // 
        // firstMinutesLabel
        // 
        this.firstMinutesLabel.AutoSize = true;
        this.firstMinutesLabel.Location = new Point(98, 7);
        this.firstMinutesLabel.Margin = new Padding(0, 7, 0, 0);
        this.firstMinutesLabel.Name = StringResources.GetString(2025304053);
        this.firstMinutesLabel.Size = new Size(23, 13);
        this.firstMinutesLabel.TabIndex = 19;
        this.firstMinutesLabel.Text = StringResources.GetString(2025304037);
        // 
        // firstSecondsBox
        // 
        this.firstSecondsBox.BackColor = Color.White;
        this.firstSecondsBox.ForeColor = Color.Black;
        this.firstSecondsBox.Location = new Point(124, 3);
        this.firstSecondsBox.Margin = new Padding(3, 3, 0, 0);
        this.firstSecondsBox.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.firstSecondsBox.Name = StringResources.GetString(2025304031);
        this.firstSecondsBox.Size = new Size(38, 20);
        this.firstSecondsBox.TabIndex = 28;
        // 
        // firstSecondsLabel
        // 
        this.firstSecondsLabel.AutoSize = true;
        this.firstSecondsLabel.Location = new Point(162, 7);
        this.firstSecondsLabel.Margin = new Padding(0, 7, 0, 0);
        this.firstSecondsLabel.Name = StringResources.GetString(2025304015);
        this.firstSecondsLabel.Size = new Size(24, 13);
        this.firstSecondsLabel.TabIndex = 20;
        this.firstSecondsLabel.Text = StringResources.GetString(2025303615);
        // 
        // firstMillisecondsBox
        // 
        this.firstMillisecondsBox.BackColor = Color.White;
        this.firstMillisecondsBox.ForeColor = Color.Black;
        this.firstMillisecondsBox.Location = new Point(189, 3);
        this.firstMillisecondsBox.Margin = new Padding(3, 3, 0, 0);
        this.firstMillisecondsBox.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.firstMillisecondsBox.Name = StringResources.GetString(2025303601);
        this.firstMillisecondsBox.Size = new Size(45, 20);
        this.firstMillisecondsBox.TabIndex = 29;
        // 
        // firstMillisecondsLabel
        // 
        this.firstMillisecondsLabel.AutoSize = true;
        this.firstMillisecondsLabel.Location = new Point(234, 7);
        this.firstMillisecondsLabel.Margin = new Padding(0, 7, 3, 0);
        this.firstMillisecondsLabel.Name = StringResources.GetString(2025303590);
        this.firstMillisecondsLabel.Size = new Size(20, 13);
        this.firstMillisecondsLabel.TabIndex = 21;
        this.firstMillisecondsLabel.Text = StringResources.GetString(2025303574);
        // 
        // firstLineBox
        // 
        this.firstLineBox.BackColor = Color.White;
        this.firstLineBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.timePanel.SetFlowBreak(this.firstLineBox, true);
        this.firstLineBox.ForeColor = Color.Black;
        this.firstLineBox.FormattingEnabled = true;
        this.firstLineBox.IntegralHeight = false;
        this.firstLineBox.Location = new Point(260, 3);
        this.firstLineBox.MaxDropDownItems = 21;
        this.firstLineBox.Name = StringResources.GetString(2025307764);
        this.firstLineBox.Size = new Size(230, 21);
        this.firstLineBox.TabIndex = 1;
        this.toolTip.SetToolTip(this.firstLineBox, StringResources.GetString(2025307749));
        this.firstLineBox.SelectedIndexChanged += new EventHandler(this.FirstLineBox_SelectedIndexChanged);
        this.firstLineBox.DropDownClosed += new EventHandler(this.FirstLineBox_DropDownClosed);
        // 
        // lastHoursBox
        // 
        this.lastHoursBox.BackColor = Color.White;
        this.lastHoursBox.ForeColor = Color.Black;
        this.lastHoursBox.Location = new Point(3, 31);
        this.lastHoursBox.Margin = new Padding(3, 4, 0, 0);
        this.lastHoursBox.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.lastHoursBox.Name = StringResources.GetString(2025303660);
        this.lastHoursBox.Size = new Size(38, 20);
        this.lastHoursBox.TabIndex = 30;
        // 
        // lastHoursLabel
        // 
        this.lastHoursLabel.AutoSize = true;
        this.lastHoursLabel.ForeColor = Color.Black;
        this.lastHoursLabel.Location = new Point(41, 35);
        this.lastHoursLabel.Margin = new Padding(0, 8, 0, 0);
        this.lastHoursLabel.Name = StringResources.GetString(2025303645);
        this.lastHoursLabel.Size = new Size(16, 13);
        this.lastHoursLabel.TabIndex = 22;
        this.lastHoursLabel.Text = StringResources.GetString(2025303954);
        // 
        // lastMinutesBox
        // 
        this.lastMinutesBox.BackColor = Color.White;
        this.lastMinutesBox.ForeColor = Color.Black;
        this.lastMinutesBox.Location = new Point(60, 31);
        this.lastMinutesBox.Margin = new Padding(3, 4, 0, 0);
        this.lastMinutesBox.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.lastMinutesBox.Name = StringResources.GetString(2025303634);
        this.lastMinutesBox.Size = new Size(38, 20);
        this.lastMinutesBox.TabIndex = 31;
        // 
        // lastMinutesLabel
        // 
        this.lastMinutesLabel.AutoSize = true;
        this.lastMinutesLabel.Location = new Point(98, 35);
        this.lastMinutesLabel.Margin = new Padding(0, 8, 0, 0);
        this.lastMinutesLabel.Name = StringResources.GetString(2025303618);
        this.lastMinutesLabel.Size = new Size(23, 13);
        this.lastMinutesLabel.TabIndex = 23;
        this.lastMinutesLabel.Text = StringResources.GetString(2025304037);
        // 
        // lastSecondsBox
        // 
        this.lastSecondsBox.BackColor = Color.White;
        this.lastSecondsBox.ForeColor = Color.Black;
        this.lastSecondsBox.Location = new Point(124, 31);
        this.lastSecondsBox.Margin = new Padding(3, 4, 0, 0);
        this.lastSecondsBox.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.lastSecondsBox.Name = StringResources.GetString(2025303730);
        this.lastSecondsBox.Size = new Size(38, 20);
        this.lastSecondsBox.TabIndex = 32;
        // 
        // lastSecondsLabel
        // 
        this.lastSecondsLabel.AutoSize = true;
        this.lastSecondsLabel.Location = new Point(162, 35);
        this.lastSecondsLabel.Margin = new Padding(0, 8, 0, 0);
        this.lastSecondsLabel.Name = StringResources.GetString(2025303714);
        this.lastSecondsLabel.Size = new Size(24, 13);
        this.lastSecondsLabel.TabIndex = 24;
        this.lastSecondsLabel.Text = StringResources.GetString(2025303615);
        // 
        // lastMillisecondsBox
        // 
        this.lastMillisecondsBox.BackColor = Color.White;
        this.lastMillisecondsBox.ForeColor = Color.Black;
        this.lastMillisecondsBox.Location = new Point(189, 31);
        this.lastMillisecondsBox.Margin = new Padding(3, 4, 0, 0);
        this.lastMillisecondsBox.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.lastMillisecondsBox.Name = StringResources.GetString(2025303698);
        this.lastMillisecondsBox.Size = new Size(45, 20);
        this.lastMillisecondsBox.TabIndex = 33;
        // 
        // lastMillisecondsLabel
        // 
        this.lastMillisecondsLabel.AutoSize = true;
        this.lastMillisecondsLabel.Location = new Point(234, 35);
        this.lastMillisecondsLabel.Margin = new Padding(0, 8, 3, 0);
        this.lastMillisecondsLabel.Name = StringResources.GetString(2025303683);
        this.lastMillisecondsLabel.Size = new Size(20, 13);
        this.lastMillisecondsLabel.TabIndex = 25;
        this.lastMillisecondsLabel.Text = StringResources.GetString(2025303574);
        // 
        // lastLineBox
        // 
        this.lastLineBox.BackColor = Color.White;
        this.lastLineBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.lastLineBox.ForeColor = Color.Black;
        this.lastLineBox.FormattingEnabled = true;
        this.lastLineBox.IntegralHeight = false;
        this.lastLineBox.Location = new Point(260, 31);
        this.lastLineBox.Margin = new Padding(3, 4, 3, 3);
        this.lastLineBox.MaxDropDownItems = 21;
        this.lastLineBox.Name = StringResources.GetString(2025307452);
        this.lastLineBox.Size = new Size(230, 21);
        this.lastLineBox.TabIndex = 2;
        this.toolTip.SetToolTip(this.lastLineBox, StringResources.GetString(2025307437));
        this.lastLineBox.SelectedIndexChanged += new EventHandler(this.LastLineBox_SelectedIndexChanged);
        this.lastLineBox.DropDownClosed += new EventHandler(this.LastLineBox_DropDownClosed);
        // 
        // MainForm
        // 
        this.AllowDrop = true;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.DimGray;
        this.ClientSize = new Size(584, 356);
        this.Controls.Add(this.grid);
        this.Controls.Add(this.trackSeparator1);
        this.Controls.Add(this.minutesTrackBar);
        this.Controls.Add(this.trackSeparator2);
        this.Controls.Add(this.secondsTrackBar);
        this.Controls.Add(this.trackSeparator3);
        this.Controls.Add(this.millisecondsTrackBar);
        this.Controls.Add(this.topBorder);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.menuStrip);
        this.ForeColor = Color.Black;
        this.MainMenuStrip = this.menuStrip;
        this.MinimumSize = new Size(500, 300);
        this.Name = StringResources.GetString(2025307473);
        this.Padding = new Padding(0, 1, 0, 0);
        this.StartPosition = FormStartPosition.Manual;
        this.Text = StringResources.GetString(2025302158);
        this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
        this.Shown += new EventHandler(this.Form_Shown);
        this.DragDrop += new DragEventHandler(this.Form_DragDrop);
        this.DragEnter += new DragEventHandler(this.Form_DragEnter);
        this.Resize += new EventHandler(this.Form_Resize);
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.gridMenu.ResumeLayout(false);
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        ((ISupportInitialize)this.grid).EndInit();
        ((ISupportInitialize)this.minutesTrackBar).EndInit();
        ((ISupportInitialize)this.secondsTrackBar).EndInit();
        ((ISupportInitialize)this.millisecondsTrackBar).EndInit();
        this.timePanel.ResumeLayout(false);
        this.timePanel.PerformLayout();
        ((ISupportInitialize)this.firstHoursBox).EndInit();
        ((ISupportInitialize)this.firstMinutesBox).EndInit();
        ((ISupportInitialize)this.firstSecondsBox).EndInit();
        ((ISupportInitialize)this.firstMillisecondsBox).EndInit();
        ((ISupportInitialize)this.lastHoursBox).EndInit();
        ((ISupportInitialize)this.lastMinutesBox).EndInit();
        ((ISupportInitialize)this.lastSecondsBox).EndInit();
        ((ISupportInitialize)this.lastMillisecondsBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion Windows Form Designer generated code
}
