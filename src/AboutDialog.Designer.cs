using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class AboutDialog
{
  IContainer components;
  Button btnOK;
  Panel pnlMain;
  LinkLabel lblThis;
  LinkLabel lblWeb;
  ToolTip toolTip;
  TabControl tabControl;
  TabPage tabInfo;
  TabPage tabPage3;
  TabPage tabPage2;
  RichTextBox rtbThis;
  RichTextBox rtbPage2;
  RichTextBox rtbPage3;
  Button btnHelp;

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null) components.Dispose();
    base.Dispose(disposing);
  }

  void InitializeComponent()
  {
    components = new Container();
    ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutDialog));
    btnOK = new Button();
    pnlMain = new Panel();
    btnHelp = new Button();
    tabControl = new TabControl();
    tabInfo = new TabPage();
    rtbThis = new RichTextBox();
    lblThis = new LinkLabel();
    lblWeb = new LinkLabel();
    tabPage2 = new TabPage();
    rtbPage2 = new RichTextBox();
    tabPage3 = new TabPage();
    rtbPage3 = new RichTextBox();
    toolTip = new ToolTip(components);
    pnlMain.SuspendLayout();
    tabControl.SuspendLayout();
    tabInfo.SuspendLayout();
    tabPage2.SuspendLayout();
    tabPage3.SuspendLayout();
    SuspendLayout();
    // btnOK
    btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    btnOK.DialogResult = DialogResult.OK;
    btnOK.Location = new Point(344, 267);
    btnOK.Name = StringResources.GetString(2025302567);
    btnOK.Size = new Size(100, 26);
    btnOK.TabIndex = 0;
    btnOK.Text = StringResources.GetString(2025302555);
    btnOK.UseVisualStyleBackColor = true;
    // pnlMain
    pnlMain.BackColor = Color.Silver;
    pnlMain.Controls.Add(btnHelp);
    pnlMain.Controls.Add(btnOK);
    pnlMain.Controls.Add(tabControl);
    pnlMain.Dock = DockStyle.Fill;
    pnlMain.ForeColor = Color.Black;
    pnlMain.Location = new Point(0, 1);
    pnlMain.Name = StringResources.GetString(2025302546);
    pnlMain.Size = new Size(454, 305);
    pnlMain.TabIndex = 1;
    // btnHelp
    btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    btnHelp.Image = AppResources.GetBitmap03();
    btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
    btnHelp.Location = new Point(10, 267);
    btnHelp.Name = StringResources.GetString(2025302531);
    btnHelp.Padding = new Padding(5, 0, 0, 0);
    btnHelp.Size = new Size(100, 26);
    btnHelp.TabIndex = 18;
    btnHelp.Text = StringResources.GetString(2025302643);
    toolTip.SetToolTip(btnHelp, StringResources.GetString(2025302630));
    btnHelp.UseVisualStyleBackColor = true;
    btnHelp.Click += btnHelp_Click;
    // tabControl
    tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    tabControl.Controls.Add(tabInfo);
    tabControl.Controls.Add(tabPage2);
    tabControl.Controls.Add(tabPage3);
    tabControl.Location = new Point(3, 3);
    tabControl.Name = StringResources.GetString(2025302719);
    tabControl.Padding = new Point(20, 10);
    tabControl.SelectedIndex = 0;
    tabControl.Size = new Size(448, 258);
    tabControl.TabIndex = 10;
    // tabInfo
    tabInfo.BackColor = Color.White;
    tabInfo.Controls.Add(rtbThis);
    tabInfo.Controls.Add(lblThis);
    tabInfo.Controls.Add(lblWeb);
    tabInfo.Location = new Point(4, 36);
    tabInfo.Name = StringResources.GetString(2025302700);
    tabInfo.Padding = new Padding(2);
    tabInfo.Size = new Size(440, 218);
    tabInfo.TabIndex = 0;
    tabInfo.Text = StringResources.GetString(2025302684);
    // rtbThis
    rtbThis.BackColor = Color.White;
    rtbThis.BorderStyle = BorderStyle.None;
    rtbThis.Dock = DockStyle.Fill;
    rtbThis.ForeColor = Color.Black;
    rtbThis.Location = new Point(2, 2);
    rtbThis.Name = StringResources.GetString(2025302672);
    rtbThis.ReadOnly = true;
    rtbThis.Size = new Size(436, 158);
    rtbThis.TabIndex = 0;
    rtbThis.Text = StringResources.GetString(2025302659);
    rtbThis.LinkClicked += rtbThis_LinkClicked;
    // lblThis
    lblThis.BackColor = Color.WhiteSmoke;
    lblThis.Dock = DockStyle.Bottom;
    lblThis.LinkBehavior = LinkBehavior.HoverUnderline;
    lblThis.LinkColor = Color.Blue;
    lblThis.Location = new Point(2, 160);
    lblThis.Name = StringResources.GetString(2025302359);
    lblThis.Size = new Size(436, 28);
    lblThis.TabIndex = 3;
    lblThis.TabStop = true;
    lblThis.Text = StringResources.GetString(2025302341);
    lblThis.TextAlign = ContentAlignment.MiddleLeft;
    toolTip.SetToolTip(lblThis, StringResources.GetString(2025302443));
    lblThis.LinkClicked += lblThis_LinkClicked;
    // lblWeb
    lblWeb.BackColor = Color.WhiteSmoke;
    lblWeb.Dock = DockStyle.Bottom;
    lblWeb.LinkBehavior = LinkBehavior.HoverUnderline;
    lblWeb.LinkColor = Color.Blue;
    lblWeb.Location = new Point(2, 188);
    lblWeb.Name = StringResources.GetString(2025302407);
    lblWeb.Size = new Size(436, 28);
    lblWeb.TabIndex = 4;
    lblWeb.TabStop = true;
    lblWeb.Text = StringResources.GetString(2025302516);
    lblWeb.TextAlign = ContentAlignment.MiddleLeft;
    toolTip.SetToolTip(lblWeb, StringResources.GetString(2025302489));
    lblWeb.LinkClicked += lblWeb_LinkClicked;
    // tabPage2
    tabPage2.BackColor = Color.White;
    tabPage2.Controls.Add(rtbPage2);
    tabPage2.Location = new Point(4, 36);
    tabPage2.Name = StringResources.GetString(2025302064);
    tabPage2.Padding = new Padding(2);
    tabPage2.Size = new Size(440, 218);
    tabPage2.TabIndex = 2;
    tabPage2.Text = StringResources.GetString(2025302050);
    // rtbPage2
    rtbPage2.BackColor = Color.White;
    rtbPage2.BorderStyle = BorderStyle.None;
    rtbPage2.Dock = DockStyle.Fill;
    rtbPage2.ForeColor = Color.Black;
    rtbPage2.Location = new Point(2, 2);
    rtbPage2.Name = StringResources.GetString(2025302032);
    rtbPage2.ReadOnly = true;
    rtbPage2.Size = new Size(436, 214);
    rtbPage2.TabIndex = 1;
    rtbPage2.Text = resources.GetString(StringResources.GetString(2025302141));
    // tabPage3
    tabPage3.BackColor = Color.White;
    tabPage3.Controls.Add(rtbPage3);
    tabPage3.Location = new Point(4, 36);
    tabPage3.Name = StringResources.GetString(2025302117);
    tabPage3.Padding = new Padding(2);
    tabPage3.Size = new Size(440, 218);
    tabPage3.TabIndex = 1;
    tabPage3.Text = StringResources.GetString(2025302103);
    // rtbPage3
    rtbPage3.BackColor = Color.White;
    rtbPage3.BorderStyle = BorderStyle.None;
    rtbPage3.Dock = DockStyle.Fill;
    rtbPage3.ForeColor = Color.Black;
    rtbPage3.Location = new Point(2, 2);
    rtbPage3.Name = StringResources.GetString(2025302085);
    rtbPage3.ReadOnly = true;
    rtbPage3.Size = new Size(436, 214);
    rtbPage3.TabIndex = 1;
    rtbPage3.Text = resources.GetString(StringResources.GetString(2025302198));
    // AboutDialog
    AutoScaleDimensions = new SizeF(6f, 13f);
    AutoScaleMode = AutoScaleMode.Font;
    BackColor = Color.DimGray;
    ClientSize = new Size(454, 306);
    Controls.Add(pnlMain);
    ForeColor = Color.Black;
    MinimizeBox = false;
    MinimumSize = new Size(470, 344);
    Name = StringResources.GetString(2025302174);
    Padding = new Padding(0, 1, 0, 0);
    ShowInTaskbar = false;
    SizeGripStyle = SizeGripStyle.Hide;
    StartPosition = FormStartPosition.CenterParent;
    Text = StringResources.GetString(2025302158);
    Shown += AboutDialog_Shown;
    SizeChanged += AboutDialog_SizeChanged;
    pnlMain.ResumeLayout(false);
    tabControl.ResumeLayout(false);
    tabInfo.ResumeLayout(false);
    tabPage2.ResumeLayout(false);
    tabPage3.ResumeLayout(false);
    ResumeLayout(false);
  }
}
