using System.IO;

static class EmptyPlaceholder
{
  /// <summary>
  /// A dropped path holds nothing to load when it is a folder or a zero-byte file.
  /// </summary>
  public static bool ShouldSkip(string path) => !File.Exists(path) || new FileInfo(path).Length == 0;
}
