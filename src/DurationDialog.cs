/*
 * Shows a dialog for editing a subtitle line's start time, end time and text. The constructor
 * splits each time, given in milliseconds, into hour, minute, second and millisecond fields and
 * records the rounded total as a baseline. After the dialog closes, callers read GetStartTime,
 * GetEndTime and GetMessageText. A time whose fields still match its baseline comes back as the
 * line's exact original value. Window bounds are saved in AppSettings when the dialog closes and
 * restored the next time one is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

sealed class DurationDialog : Form
{
    /// <summary>
    /// Millisecond totals rebuilt from the rounded fields; GetStartTime and GetEndTime compare
    /// against them to detect edits.
    /// </summary>
    decimal initialStart;
    decimal initialEnd;
    SubtitleLine line;
    System.ComponentModel.IContainer components;
    FlowLayoutPanel buttonPanel;
    TextBox messageTextBox;
    Label bottomSeparator;
    Button cancelButton;
    Button retryButton;
    DoubleBufferedFlowPanel timePanel;
    NumericUpDown startHours;
    Label startHoursLabel;
    NumericUpDown startMinutes;
    Label startMinutesLabel;
    NumericUpDown startSeconds;
    Label startSecondsLabel;
    NumericUpDown startMilliseconds;
    Label startMillisecondsLabel;
    NumericUpDown endHours;
    Label endHoursLabel;
    NumericUpDown endMinutes;
    Label endMinutesLabel;
    NumericUpDown endSeconds;
    Label endSecondsLabel;
    NumericUpDown endMilliseconds;
    Label endMillisecondsLabel;
    Label topSeparator;
    Label endLabel;
    Label startLabel;
    Button okButton;

    public DurationDialog(SubtitleLine subtitleLine)
    {
        InitializeComponent();
        Icon = AppResources.GetAppIcon();
        Font = SystemFonts.MessageBoxFont;
        line = subtitleLine;
        // A zero width means no bounds have been saved yet, so the dialog is centred on its parent
        // instead.
        if (AppSettings.editDialogBounds.Width == 0)
        {
            StartPosition = FormStartPosition.CenterParent;
        }
        else
        {
            Bounds = AppSettings.editDialogBounds;
        }
        // Repeated subtraction peels off whole hours, then minutes, then seconds, leaving a
        // fractional millisecond remainder below 1000.
        decimal remaining = line.GetStartTime();
        int hours = 0;
        int minutes = 0;
        int seconds = 0;
        if (remaining > decimal.Zero)
        {
            while (remaining - new decimal(3600000) >= decimal.Zero)
            {
                remaining -= new decimal(3600000);
                hours++;
            }
            while (remaining - new decimal(60000) >= decimal.Zero)
            {
                remaining -= new decimal(60000);
                minutes++;
            }
            while (remaining - new decimal(1000) >= decimal.Zero)
            {
                remaining -= new decimal(1000);
                seconds++;
            }
            // Rounding can push the remainder up to a full second, which must carry upward.
            // Example: 5,025,999.6 ms gives 1 h, 23 min, 45 s and 999.6 ms, which rounds to 1000,
            // so the fields become 1:23:46.000.
            if ((remaining = decimal.Round(remaining, 0)) == new decimal(1000))
            {
                remaining = new decimal(0);
                if (seconds < 59)
                {
                    seconds++;
                }
                else if (minutes < 59)
                {
                    seconds = 0;
                    minutes++;
                }
                else
                {
                    seconds = 0;
                    minutes = 0;
                    hours++;
                }
            }
        }
        else
        {
            // Zero and negative times both show as all-zero fields, and the baseline becomes 0.
            remaining = new decimal(0);
        }
        startHours.Value = hours;
        startMinutes.Value = minutes;
        startSeconds.Value = seconds;
        startMilliseconds.Value = remaining;
        // The baseline is rebuilt from the rounded parts, not taken from the line, so an untouched
        // dialog compares equal in GetStartTime.
        initialStart = hours * new decimal(3600000) + minutes * new decimal(60000) + seconds * new decimal(1000) + remaining;
        // The end time is split the same way as the start time, with its own carry and baseline.
        remaining = line.GetEndTime();
        seconds = minutes = hours = 0;
        if (remaining > decimal.Zero)
        {
            while (remaining - new decimal(3600000) >= decimal.Zero)
            {
                remaining -= new decimal(3600000);
                hours++;
            }
            while (remaining - new decimal(60000) >= decimal.Zero)
            {
                remaining -= new decimal(60000);
                minutes++;
            }
            while (remaining - new decimal(1000) >= decimal.Zero)
            {
                remaining -= new decimal(1000);
                seconds++;
            }
            if ((remaining = decimal.Round(remaining, 0)) == new decimal(1000))
            {
                remaining = new decimal(0);
                if (seconds < 59)
                {
                    seconds++;
                }
                else if (minutes < 59)
                {
                    seconds = 0;
                    minutes++;
                }
                else
                {
                    seconds = 0;
                    minutes = 0;
                    hours++;
                }
            }
        }
        else
        {
            remaining = new decimal(0);
        }
        endHours.Value = hours;
        endMinutes.Value = minutes;
        endSeconds.Value = seconds;
        endMilliseconds.Value = remaining;
        initialEnd = hours * new decimal(3600000) + minutes * new decimal(60000) + seconds * new decimal(1000) + remaining;
        messageTextBox.Text = line.GetText();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // Adds the composited extended window style so the form and its children paint
            // double-buffered, reducing flicker while resizing.
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    private void OnShown(object sender, EventArgs e)
    {
        // Leaves the caret at the start with no text selected when the dialog first appears.
        messageTextBox.Select(0, 0);
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // Saved bounds are read back by the constructor on the next dialog.
        AppSettings.editDialogBounds = Bounds;
    }

    public decimal GetStartTime()
    {
        decimal total = startHours.Value * new decimal(3600000) + startMinutes.Value * new decimal(60000) + startSeconds.Value * new decimal(1000) + startMilliseconds.Value;
        // If the fields still equal the rounded baseline, the user did not change them. The line's
        // unrounded value is returned then, so fractions of a millisecond are not lost by opening
        // and closing the dialog.
        if (total != initialStart)
        {
            return total;
        }
        return line.GetStartTime();
    }

    public decimal GetEndTime()
    {
        decimal total = endHours.Value * new decimal(3600000) + endMinutes.Value * new decimal(60000) + endSeconds.Value * new decimal(1000) + endMilliseconds.Value;
        // Uses the same unchanged-field check as GetStartTime, against the end baseline.
        if (total != initialEnd)
        {
            return total;
        }
        return line.GetEndTime();
    }

    public string GetMessageText()
    {
        // Leading and trailing whitespace and blank lines are dropped from the returned text.
        return messageTextBox.Text.Trim();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The three buttons set the dialog result to Cancel, Retry or OK, and Escape maps to Cancel.
    /// The start and end fields have maximums of 99, 59, 59 and 999.
    /// </summary>
    private void InitializeComponent()
    {
        buttonPanel = new FlowLayoutPanel();
        cancelButton = new Button();
        retryButton = new Button();
        okButton = new Button();
        messageTextBox = new TextBox();
        bottomSeparator = new Label();
        topSeparator = new Label();
        timePanel = new DoubleBufferedFlowPanel();
        startLabel = new Label();
        startHours = new NumericUpDown();
        startHoursLabel = new Label();
        startMinutes = new NumericUpDown();
        startMinutesLabel = new Label();
        startSeconds = new NumericUpDown();
        startSecondsLabel = new Label();
        startMilliseconds = new NumericUpDown();
        startMillisecondsLabel = new Label();
        endLabel = new Label();
        endHours = new NumericUpDown();
        endHoursLabel = new Label();
        endMinutes = new NumericUpDown();
        endMinutesLabel = new Label();
        endSeconds = new NumericUpDown();
        endSecondsLabel = new Label();
        endMilliseconds = new NumericUpDown();
        endMillisecondsLabel = new Label();
        buttonPanel.SuspendLayout();
        timePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)startHours).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startMinutes).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startSeconds).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startMilliseconds).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endHours).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endMinutes).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endSeconds).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endMilliseconds).BeginInit();
        SuspendLayout();
        buttonPanel.BackColor = Color.Silver;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(retryButton);
        buttonPanel.Controls.Add(okButton);
        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.Location = new Point(0, 162);
        buttonPanel.Name = StringResources.GetString(2025302262);
        buttonPanel.Padding = new Padding(12, 7, 0, 0);
        buttonPanel.Size = new Size(484, 50);
        buttonPanel.TabIndex = 0;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(15, 10);
        cancelButton.Name = StringResources.GetString(2025302247);
        cancelButton.Size = new Size(90, 26);
        cancelButton.TabIndex = 0;
        cancelButton.Text = StringResources.GetString(2025302231);
        cancelButton.UseVisualStyleBackColor = true;
        retryButton.DialogResult = DialogResult.Retry;
        retryButton.Location = new Point(114, 10);
        retryButton.Margin = new Padding(6, 3, 3, 3);
        retryButton.Name = StringResources.GetString(2025302218);
        retryButton.Size = new Size(130, 26);
        retryButton.TabIndex = 1;
        retryButton.Text = StringResources.GetString(2025303867);
        retryButton.UseVisualStyleBackColor = true;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(253, 10);
        okButton.Margin = new Padding(6, 3, 3, 3);
        okButton.Name = StringResources.GetString(2025303847);
        okButton.Size = new Size(110, 26);
        okButton.TabIndex = 2;
        okButton.Text = StringResources.GetString(2025303829);
        okButton.UseVisualStyleBackColor = true;
        messageTextBox.BackColor = Color.White;
        messageTextBox.BorderStyle = BorderStyle.None;
        messageTextBox.Dock = DockStyle.Fill;
        messageTextBox.ForeColor = Color.Black;
        messageTextBox.Location = new Point(0, 54);
        messageTextBox.Multiline = true;
        messageTextBox.Name = StringResources.GetString(2025303813);
        messageTextBox.ScrollBars = ScrollBars.Both;
        messageTextBox.Size = new Size(484, 107);
        messageTextBox.TabIndex = 0;
        messageTextBox.WordWrap = false;
        bottomSeparator.AutoEllipsis = true;
        bottomSeparator.Dock = DockStyle.Bottom;
        bottomSeparator.Location = new Point(0, 161);
        bottomSeparator.Name = StringResources.GetString(2025303930);
        bottomSeparator.Size = new Size(484, 1);
        bottomSeparator.TabIndex = 25;
        bottomSeparator.TextAlign = ContentAlignment.MiddleLeft;
        topSeparator.AutoEllipsis = true;
        topSeparator.Dock = DockStyle.Top;
        topSeparator.Location = new Point(0, 53);
        topSeparator.Name = StringResources.GetString(2025303913);
        topSeparator.Size = new Size(484, 1);
        topSeparator.TabIndex = 27;
        topSeparator.TextAlign = ContentAlignment.MiddleLeft;
        timePanel.AutoSize = true;
        timePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        timePanel.BackColor = Color.Silver;
        timePanel.Controls.Add(startLabel);
        timePanel.Controls.Add(startHours);
        timePanel.Controls.Add(startHoursLabel);
        timePanel.Controls.Add(startMinutes);
        timePanel.Controls.Add(startMinutesLabel);
        timePanel.Controls.Add(startSeconds);
        timePanel.Controls.Add(startSecondsLabel);
        timePanel.Controls.Add(startMilliseconds);
        timePanel.Controls.Add(startMillisecondsLabel);
        timePanel.Controls.Add(endLabel);
        timePanel.Controls.Add(endHours);
        timePanel.Controls.Add(endHoursLabel);
        timePanel.Controls.Add(endMinutes);
        timePanel.Controls.Add(endMinutesLabel);
        timePanel.Controls.Add(endSeconds);
        timePanel.Controls.Add(endSecondsLabel);
        timePanel.Controls.Add(endMilliseconds);
        timePanel.Controls.Add(endMillisecondsLabel);
        timePanel.Dock = DockStyle.Top;
        timePanel.Location = new Point(0, 1);
        timePanel.Name = StringResources.GetString(2025303900);
        timePanel.Padding = new Padding(4, 0, 0, 4);
        timePanel.Size = new Size(484, 52);
        timePanel.TabIndex = 26;
        startLabel.Location = new Point(4, 8);
        startLabel.Margin = new Padding(0, 8, 3, 0);
        startLabel.Name = StringResources.GetString(2025303885);
        startLabel.Size = new Size(80, 13);
        startLabel.TabIndex = 34;
        startLabel.Text = StringResources.GetString(2025303874);
        startHours.BackColor = Color.White;
        startHours.ForeColor = Color.Black;
        startHours.Location = new Point(90, 4);
        startHours.Margin = new Padding(3, 4, 0, 0);
        startHours.Maximum = new decimal(new int[]
        {
            99,
            0,
            0,
            0
        });
        startHours.Name = StringResources.GetString(2025303980);
        startHours.Size = new Size(38, 20);
        startHours.TabIndex = 26;
        startHoursLabel.AutoSize = true;
        startHoursLabel.ForeColor = Color.Black;
        startHoursLabel.Location = new Point(128, 8);
        startHoursLabel.Margin = new Padding(0, 8, 0, 0);
        startHoursLabel.Name = StringResources.GetString(2025303965);
        startHoursLabel.Size = new Size(16, 13);
        startHoursLabel.TabIndex = 18;
        startHoursLabel.Text = StringResources.GetString(2025303954);
        startMinutes.BackColor = Color.White;
        startMinutes.ForeColor = Color.Black;
        startMinutes.Location = new Point(147, 4);
        startMinutes.Margin = new Padding(3, 4, 0, 0);
        startMinutes.Maximum = new decimal(new int[]
        {
            59,
            0,
            0,
            0
        });
        startMinutes.Name = StringResources.GetString(2025303941);
        startMinutes.Size = new Size(38, 20);
        startMinutes.TabIndex = 27;
        startMinutesLabel.AutoSize = true;
        startMinutesLabel.Location = new Point(185, 8);
        startMinutesLabel.Margin = new Padding(0, 8, 0, 0);
        startMinutesLabel.Name = StringResources.GetString(2025304053);
        startMinutesLabel.Size = new Size(23, 13);
        startMinutesLabel.TabIndex = 19;
        startMinutesLabel.Text = StringResources.GetString(2025304037);
        startSeconds.BackColor = Color.White;
        startSeconds.ForeColor = Color.Black;
        startSeconds.Location = new Point(211, 4);
        startSeconds.Margin = new Padding(3, 4, 0, 0);
        startSeconds.Maximum = new decimal(new int[]
        {
            59,
            0,
            0,
            0
        });
        startSeconds.Name = StringResources.GetString(2025304031);
        startSeconds.Size = new Size(38, 20);
        startSeconds.TabIndex = 28;
        startSecondsLabel.AutoSize = true;
        startSecondsLabel.Location = new Point(249, 8);
        startSecondsLabel.Margin = new Padding(0, 8, 0, 0);
        startSecondsLabel.Name = StringResources.GetString(2025304015);
        startSecondsLabel.Size = new Size(24, 13);
        startSecondsLabel.TabIndex = 20;
        startSecondsLabel.Text = StringResources.GetString(2025303615);
        startMilliseconds.BackColor = Color.White;
        startMilliseconds.ForeColor = Color.Black;
        startMilliseconds.Location = new Point(276, 4);
        startMilliseconds.Margin = new Padding(3, 4, 0, 0);
        startMilliseconds.Maximum = new decimal(new int[]
        {
            999,
            0,
            0,
            0
        });
        startMilliseconds.Name = StringResources.GetString(2025303601);
        startMilliseconds.Size = new Size(45, 20);
        startMilliseconds.TabIndex = 29;
        startMillisecondsLabel.AutoSize = true;
        timePanel.SetFlowBreak(startMillisecondsLabel, true);
        startMillisecondsLabel.Location = new Point(321, 8);
        startMillisecondsLabel.Margin = new Padding(0, 8, 3, 0);
        startMillisecondsLabel.Name = StringResources.GetString(2025303590);
        startMillisecondsLabel.Size = new Size(20, 13);
        startMillisecondsLabel.TabIndex = 21;
        startMillisecondsLabel.Text = StringResources.GetString(2025303574);
        endLabel.Location = new Point(4, 32);
        endLabel.Margin = new Padding(0, 8, 3, 0);
        endLabel.Name = StringResources.GetString(2025303561);
        endLabel.Size = new Size(80, 13);
        endLabel.TabIndex = 35;
        endLabel.Text = StringResources.GetString(2025303676);
        endHours.BackColor = Color.White;
        endHours.ForeColor = Color.Black;
        endHours.Location = new Point(90, 28);
        endHours.Margin = new Padding(3, 4, 0, 0);
        endHours.Maximum = new decimal(new int[]
        {
            99,
            0,
            0,
            0
        });
        endHours.Name = StringResources.GetString(2025303660);
        endHours.Size = new Size(38, 20);
        endHours.TabIndex = 30;
        endHoursLabel.AutoSize = true;
        endHoursLabel.ForeColor = Color.Black;
        endHoursLabel.Location = new Point(128, 32);
        endHoursLabel.Margin = new Padding(0, 8, 0, 0);
        endHoursLabel.Name = StringResources.GetString(2025303645);
        endHoursLabel.Size = new Size(16, 13);
        endHoursLabel.TabIndex = 22;
        endHoursLabel.Text = StringResources.GetString(2025303954);
        endMinutes.BackColor = Color.White;
        endMinutes.ForeColor = Color.Black;
        endMinutes.Location = new Point(147, 28);
        endMinutes.Margin = new Padding(3, 4, 0, 0);
        endMinutes.Maximum = new decimal(new int[]
        {
            59,
            0,
            0,
            0
        });
        endMinutes.Name = StringResources.GetString(2025303634);
        endMinutes.Size = new Size(38, 20);
        endMinutes.TabIndex = 31;
        endMinutesLabel.AutoSize = true;
        endMinutesLabel.Location = new Point(185, 32);
        endMinutesLabel.Margin = new Padding(0, 8, 0, 0);
        endMinutesLabel.Name = StringResources.GetString(2025303618);
        endMinutesLabel.Size = new Size(23, 13);
        endMinutesLabel.TabIndex = 23;
        endMinutesLabel.Text = StringResources.GetString(2025304037);
        endSeconds.BackColor = Color.White;
        endSeconds.ForeColor = Color.Black;
        endSeconds.Location = new Point(211, 28);
        endSeconds.Margin = new Padding(3, 4, 0, 0);
        endSeconds.Maximum = new decimal(new int[]
        {
            59,
            0,
            0,
            0
        });
        endSeconds.Name = StringResources.GetString(2025303730);
        endSeconds.Size = new Size(38, 20);
        endSeconds.TabIndex = 32;
        endSecondsLabel.AutoSize = true;
        endSecondsLabel.Location = new Point(249, 32);
        endSecondsLabel.Margin = new Padding(0, 8, 0, 0);
        endSecondsLabel.Name = StringResources.GetString(2025303714);
        endSecondsLabel.Size = new Size(24, 13);
        endSecondsLabel.TabIndex = 24;
        endSecondsLabel.Text = StringResources.GetString(2025303615);
        endMilliseconds.BackColor = Color.White;
        endMilliseconds.ForeColor = Color.Black;
        endMilliseconds.Location = new Point(276, 28);
        endMilliseconds.Margin = new Padding(3, 4, 0, 0);
        endMilliseconds.Maximum = new decimal(new int[]
        {
            999,
            0,
            0,
            0
        });
        endMilliseconds.Name = StringResources.GetString(2025303698);
        endMilliseconds.Size = new Size(45, 20);
        endMilliseconds.TabIndex = 33;
        endMillisecondsLabel.AutoSize = true;
        endMillisecondsLabel.Location = new Point(321, 32);
        endMillisecondsLabel.Margin = new Padding(0, 8, 3, 0);
        endMillisecondsLabel.Name = StringResources.GetString(2025303683);
        endMillisecondsLabel.Size = new Size(20, 13);
        endMillisecondsLabel.TabIndex = 25;
        endMillisecondsLabel.Text = StringResources.GetString(2025303574);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.DimGray;
        CancelButton = cancelButton;
        ClientSize = new Size(484, 212);
        Controls.Add(messageTextBox);
        Controls.Add(topSeparator);
        Controls.Add(timePanel);
        Controls.Add(bottomSeparator);
        Controls.Add(buttonPanel);
        DoubleBuffered = true;
        ForeColor = Color.Black;
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(500, 200);
        Name = StringResources.GetString(2025303795);
        Padding = new Padding(0, 1, 0, 0);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        Text = StringResources.GetString(2025303776);
        FormClosing += OnFormClosing;
        Shown += OnShown;
        buttonPanel.ResumeLayout(false);
        timePanel.ResumeLayout(false);
        timePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)startHours).EndInit();
        ((System.ComponentModel.ISupportInitialize)startMinutes).EndInit();
        ((System.ComponentModel.ISupportInitialize)startSeconds).EndInit();
        ((System.ComponentModel.ISupportInitialize)startMilliseconds).EndInit();
        ((System.ComponentModel.ISupportInitialize)endHours).EndInit();
        ((System.ComponentModel.ISupportInitialize)endMinutes).EndInit();
        ((System.ComponentModel.ISupportInitialize)endSeconds).EndInit();
        ((System.ComponentModel.ISupportInitialize)endMilliseconds).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
