using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class AboutDialog: Form
{
  // The form on initialization
  public AboutDialog()
  {
    InitializeComponent();
    Icon = AppResources.GetAppIcon();
    Font = SystemFonts.MessageBoxFont;
    // Heading font is the message box font two points larger.
    Font fn = new Font(Font.FontFamily.Name, Font.SizeInPoints + 2);
    // Bold only when the family has it, since asking for a missing style throws.
    if (fn.FontFamily.IsStyleAvailable(FontStyle.Bold)) using (Font regular = fn) fn = new Font(regular, FontStyle.Bold);
    // Both labels share one Font instance, released with the dialog.
    lblThis.Font = lblWeb.Font = fn;
    Disposed += (s, e) => fn.Dispose();
  }

  // Focus the main panel
  void AboutDialog_Shown(object sender, EventArgs e) => pnlMain.Focus();

  // Redraw the form to update the heading position
  void AboutDialog_SizeChanged(object sender, EventArgs e) => Refresh();

  // Open the project page links on click
  void rtbThis_LinkClicked(object sender, LinkClickedEventArgs e) => LinkActions.OpenLink(e.LinkText, true);
  /// <summary>
  /// These open fixed targets and ignore the clicked link text.
  /// </summary>
  void lblThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => LinkActions.OpenLink(true);
  void lblWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => LinkActions.OpenWebsite(true);

  // Manual click event
  void btnHelp_Click(object sender, EventArgs e) => LinkActions.OpenHelp(true);
}
