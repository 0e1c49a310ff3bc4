/*
 * Flat gray palette for the professional ToolStrip renderer: menu strips and separators use
 * silver, drop-downs and image margins white smoke, and selection gradients run from silver to
 * white smoke.
 */
using System.Windows.Forms;
using System.Drawing;

sealed class GrayColorTable : ProfessionalColorTable
{
  /// <summary>
  /// Four shared shades; each override below returns one of them, so changing a field restyles
  /// every item that uses it.
  /// </summary>
  Color MenuBorderColor = Color.DimGray;
  Color BackColor = Color.Silver;
  Color WhiteColor = Color.WhiteSmoke;
  Color HoverColor = Color.Gainsboro;
  public override Color MenuStripGradientBegin => BackColor;
  public override Color MenuStripGradientEnd => BackColor;
  public override Color MenuBorder => MenuBorderColor;
  public override Color MenuItemSelectedGradientBegin => BackColor;
  public override Color MenuItemSelectedGradientEnd => WhiteColor;
  public override Color MenuItemBorder => WhiteColor;
  public override Color MenuItemPressedGradientBegin => BackColor;
  public override Color MenuItemPressedGradientEnd => WhiteColor;
  public override Color MenuItemSelected => HoverColor;
  public override Color ToolStripDropDownBackground => WhiteColor;
  public override Color SeparatorLight => WhiteColor;
  public override Color SeparatorDark => BackColor;
  public override Color ImageMarginGradientBegin => WhiteColor;
  public override Color ImageMarginGradientMiddle => WhiteColor;
  public override Color ImageMarginGradientEnd => WhiteColor;
  /// <summary>
  /// Checked items show gainsboro, the same shade as hovered menu items, and silver while hovered
  /// or pressed.
  /// </summary>
  public override Color CheckBackground => HoverColor;
  public override Color CheckPressedBackground => BackColor;
  public override Color CheckSelectedBackground => BackColor;
}
