/// <summary>
/// Subtitle file formats. SaveAsItem_Click maps the save dialog's FilterIndex onto this order.
/// </summary>
enum SubtitleFormat { SubRip, MicroDVD, Unknown }

/// <summary>
/// Frame-rate presets, in the order of the frame-rate menu items. SubtitleDocument gives their
/// rates, and AppSettings stores the value as one byte.
/// </summary>
enum DisplayMode { NTSC24, NTSC24p, StudioFilm, PAL, NTSCInterlaced }

/// <summary>
/// The time edits that MainForm.ApplyEdit makes and records for Redo.
/// </summary>
enum EditKind { ShiftEarlier, ShiftLater, Compress, Expand, Rescale }
