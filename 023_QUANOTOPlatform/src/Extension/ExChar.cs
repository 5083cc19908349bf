namespace QUANOTO.Platform.Extension
{
  internal static class ExChar
  {
#if NETSTANDARD2_0
    internal static bool IsAsciiDigit(this char c) => '0' <= c && c <= '9';

#else
    internal static bool IsAsciiDigit(this char c) => char.IsAsciiDigit(c);
#endif
  }
}
