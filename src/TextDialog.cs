/*
 * Shows multiline, non-wrapping text above a bottom strip of Abort, Retry and OK buttons, which
 * close the dialog with that result when it is shown with ShowDialog. The caller passes the text
 * to the constructor and reads the edited text back through GetText.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

public sealed class TextDialog : Form
{
    private System.ComponentModel.IContainer components;
    private FlowLayoutPanel buttonPanel;
    private TextBox textBox;
    private Label separatorLabel;
    private Button cancelButton;
    private Button retryButton;
    private Button okButton;

    public TextDialog(string text)
    {
        // This must run first because it creates the text box that is filled below.
        InitializeComponent();
        this.Icon = AppResources.GetAppIcon();
        this.Font = SystemFonts.MessageBoxFont;
        this.textBox.Text = text;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    private void TextDialog_Shown(object sender, EventArgs e)
    {
        // Places the caret at the start with nothing selected, so the text is not shown
        // highlighted when the dialog opens.
        this.textBox.Select(0, 0);
    }

    public string GetText()
    {
        // Removes leading and trailing whitespace and newlines, so a box holding only blanks
        // returns an empty string.
        return this.textBox.Text.Trim();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null) this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.buttonPanel = new FlowLayoutPanel();
        this.cancelButton = new Button();
        this.retryButton = new Button();
        this.okButton = new Button();
        this.textBox = new TextBox();
        this.separatorLabel = new Label();
        this.buttonPanel.SuspendLayout();
        SuspendLayout();
        this.buttonPanel.BackColor = Color.Silver;
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.retryButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Location = new Point(0, 112);
        this.buttonPanel.Name = StringResources.GetString(2025303762);
        this.buttonPanel.Padding = new Padding(12, 7, 0, 0);
        this.buttonPanel.Size = new Size(484, 50);
        this.buttonPanel.TabIndex = 0;
        this.cancelButton.DialogResult = DialogResult.Abort;
        this.cancelButton.Location = new Point(15, 10);
        this.cancelButton.Name = StringResources.GetString(2025303744);
        this.cancelButton.Size = new Size(90, 26);
        this.cancelButton.TabIndex = 0;
        this.cancelButton.Text = StringResources.GetString(2025303345);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.retryButton.DialogResult = DialogResult.Retry;
        this.retryButton.Location = new Point(114, 10);
        this.retryButton.Margin = new Padding(6, 3, 3, 3);
        this.retryButton.Name = StringResources.GetString(2025302218);
        this.retryButton.Size = new Size(130, 26);
        this.retryButton.TabIndex = 1;
        this.retryButton.Text = StringResources.GetString(2025303867);
        this.retryButton.UseVisualStyleBackColor = true;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Location = new Point(253, 10);
        this.okButton.Margin = new Padding(6, 3, 3, 3);
        this.okButton.Name = StringResources.GetString(2025303333);
        this.okButton.Size = new Size(110, 26);
        this.okButton.TabIndex = 2;
        this.okButton.Text = StringResources.GetString(2025303317);
        this.okButton.UseVisualStyleBackColor = true;
        this.textBox.BackColor = Color.White;
        this.textBox.BorderStyle = BorderStyle.None;
        this.textBox.Dock = DockStyle.Fill;
        this.textBox.ForeColor = Color.Black;
        this.textBox.Location = new Point(0, 1);
        this.textBox.Multiline = true;
        this.textBox.Name = StringResources.GetString(2025303301);
        this.textBox.ScrollBars = ScrollBars.Both;
        this.textBox.Size = new Size(484, 110);
        this.textBox.TabIndex = 0;
        this.textBox.WordWrap = false;
        this.separatorLabel.AutoEllipsis = true;
        this.separatorLabel.Dock = DockStyle.Bottom;
        this.separatorLabel.Location = new Point(0, 111);
        this.separatorLabel.Name = StringResources.GetString(2025303419);
        this.separatorLabel.Size = new Size(484, 1);
        this.separatorLabel.TabIndex = 25;
        this.separatorLabel.TextAlign = ContentAlignment.MiddleLeft;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.DimGray;
        base.CancelButton = this.cancelButton;
        base.ClientSize = new Size(484, 162);
        base.Controls.Add(this.textBox);
        base.Controls.Add(this.separatorLabel);
        base.Controls.Add(this.buttonPanel);
        this.DoubleBuffered = true;
        this.ForeColor = Color.Black;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(500, 200);
        base.Name = StringResources.GetString(2025303406);
        this.Padding = new Padding(0, 1, 0, 0);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResources.GetString(2025303388);
        base.Shown += new EventHandler(this.TextDialog_Shown);
        this.buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
