/// <summary>
/// XORs data in place, and returns it, with key[1], the preceding input byte plus 3, and an LCG
/// keystream seeded from key[0], key[2] and length; key needs three bytes.
/// </summary>
internal static class ByteBufferTransform
{
  public static byte[] XorWithKeystream(byte[] key, byte[] data)
  {
    byte keyByte = key[1];
    int length = data.Length;
    byte previous = (byte)(length + 11 ^ keyByte + 7);
    uint state = key[0] | (uint)key[2] << 8;
    state += (uint)previous << 3;
    ushort stream = 0;

    for (int index = 0; index < length; index++)
    {
      // Each generator step feeds two keystream bytes, low byte first.
      if ((index & 1) == 0)
      {
        state = state * 214013 + 2531011;
        stream = (ushort)(state >> 16);
      }
      byte temp = (byte)(stream & 255);
      stream >>= 8;

      byte prev = data[index];
      data[index] = (byte)(prev ^ keyByte ^ (previous + 3) ^ temp);
      previous = prev;
    }

    return data;
  }
}
