/*
 * Two controls that cut flicker: a composited track bar and a grid view that double-buffers its
 * own painting.
 */
using System.Windows.Forms;

public sealed class CompositedTrackBar: TrackBar
{
  public CompositedTrackBar() {}

  protected override CreateParams CreateParams
  {
    get
    {
      CreateParams cp = base.CreateParams;
      // WS_EX_COMPOSITED makes Windows double-buffer the control and its children while painting.
      cp.ExStyle |= 0x02000000;
      return cp;
    }
  }
}

public sealed class DoubleBufferedGridView: DataGridView
{
  public DoubleBufferedGridView() => SetStyle(ControlStyles.UserPaint | (ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer), true);
}
