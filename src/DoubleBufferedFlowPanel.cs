/*
 * Flow layout panel that paints itself double-buffered to reduce flicker.
 */
using System.Windows.Forms;

public sealed class DoubleBufferedFlowPanel: FlowLayoutPanel
{
  public DoubleBufferedFlowPanel() => SetStyle(ControlStyles.UserPaint | (ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer), true);
}
