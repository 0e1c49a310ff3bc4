// Stand-in for the program's hidden string table, which is not part of this source. Every string
// shows as "#" and its id; only those whose value a file format or the file dialogs' filter syntax
// fixes carry that value, since the program reads and writes those formats with them.
using System.Collections.Generic;

static class StringResources
{
  static readonly Dictionary<int, string> formatStrings = new Dictionary<int, string>
  {
    { 2025303283, ".srt" },
    { 2025303268, ".sub" },
    { 2025300986, " --> " },
    { 2025300974, "}{" },
    { 2025306356, "*.srt;*.sub|*.srt;*.sub|*.*|*.*" },
    { 2025308019, "*.srt|*.srt|*.sub|*.sub" },
    { 2025308025, "srt" },
  };

  public static string GetString(int id) => formatStrings.TryGetValue(id, out string value) ? value : "#" + id;
}
