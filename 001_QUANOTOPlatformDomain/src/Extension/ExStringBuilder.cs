/*
 * Encodes the builder's current text as UTF-8 bytes.
 */
using System.Text;

namespace QUANOTO.Platform.Domain.Extension;
    public static class ExStringBuilder
    {
        public static byte[] ToByteArray(this StringBuilder input)
        {
            return Encoding.UTF8.GetBytes(input.ToString());
     }
    }
