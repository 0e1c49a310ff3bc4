using System;
using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// Hands links and the manual to the system's default opener.
/// </summary>
static class LinkActions
{
  // A failure is reported in a message box only when showError is set.
  public static void OpenLink(string link, bool showError)
  {
    try
    {
      Process.Start(link);
    }
    catch (Exception ex)
    {
      if (showError) MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }

  // The project page, as the About dialog's lblThis shows it.
  public static void OpenLink(bool showError) => OpenLink(StringResources.GetString(2025302341), showError);

  // The website, as the About dialog's lblWeb shows it.
  public static void OpenWebsite(bool showError) => OpenLink(StringResources.GetString(2025302516), showError);

  // The manual, README.md, which the build copies beside the exe.
  public static void OpenHelp(bool showError) => OpenLink(AppSettings.appDirectory + "README.md", showError);
}
