/*
 * Orders encodings alphabetically by display name, using culture-sensitive string comparison.
 */
using System.Collections.Generic;
using System.Text;

sealed class EncodingNameComparer : IComparer<EncodingInfo>
{
  public int Compare(EncodingInfo x, EncodingInfo y) => x.DisplayName.CompareTo(y.DisplayName);
}
