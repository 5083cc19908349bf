/*
 * Holds a fixed set of strings packed in one byte array and hands them out through numbered
 * getters. The static constructor runs before any getter, allocating the cache and restoring every
 * byte in place. Each getter then returns its cached string or, on first call, decodes its own
 * slice as UTF-8 and stores it, so later calls skip decoding.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringResources
    {
        /// <summary>
        /// Restored in place once by the static constructor; the getters read slices of it by
        /// offset and count.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// One slot per getter, indexed to match; each slot stays null until that getter first
        /// runs.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Decodes count bytes starting at offset, stores the result at index and returns it;
        /// offset plus count must stay within the array's length.
        /// </summary>
        private static string DecodeAndCache(int index, int offset, int count)
        {
            string value = Encoding.UTF8.GetString(EncodedData, offset, count);
            CachedStrings[index] = value;
            return value;
        }

        public static string GetString0() => CachedStrings[0] ?? DecodeAndCache(0, 0, 0);

        /// <summary>
        /// GetPlates appends this to its file location argument to build the plates file path.
        /// </summary>
        public static string GetPlatesFileSuffix() => CachedStrings[1] ?? DecodeAndCache(1, 0, 10);

        public static string GetString2() => CachedStrings[2] ?? DecodeAndCache(2, 10, 2);

        public static string GetString3() => CachedStrings[3] ?? DecodeAndCache(3, 12, 2);

        public static string GetString4() => CachedStrings[4] ?? DecodeAndCache(4, 14, 2);

        public static string GetString5() => CachedStrings[5] ?? DecodeAndCache(5, 16, 2);

        public static string GetString6() => CachedStrings[6] ?? DecodeAndCache(6, 18, 33);

        public static string GetString7() => CachedStrings[7] ?? DecodeAndCache(7, 51, 2);

        public static string GetString8() => CachedStrings[8] ?? DecodeAndCache(8, 53, 18);

        public static string GetString9() => CachedStrings[9] ?? DecodeAndCache(9, 71, 29);

        public static string GetString10() => CachedStrings[10] ?? DecodeAndCache(10, 100, 38);

        public static string GetString11() => CachedStrings[11] ?? DecodeAndCache(11, 138, 6);

        public static string GetString12() => CachedStrings[12] ?? DecodeAndCache(12, 144, 6);

        public static string GetString13() => CachedStrings[13] ?? DecodeAndCache(13, 150, 1);

        static StringResources()
        {
            CachedStrings = new string[14];
            EncodedData = new byte[151]
            {
        250, 199, 201, 221, 203, 220, 130, 213, 207, 207,
        197, 192, 212, 198, 203, 196, 201, 218, 234, 220,
        205, 202, 208, 201, 193, 147, 210, 208, 197, 210,
        208, 149, byte.MaxValue, 251, 231, 231, 174, byte.MaxValue, 254, 232,
        234, 230, 225, 245, 239, 233, 227, 165, 238, 244,
        184, 223, 172, 93, 44, 219, 178, 231, byte.MaxValue, 177,
        247, 225, 251, 252, 142, 203, 142, 155, 129, 156,
        152, 189, 142, 134, 129, 146, 131, 199, 148, 151,
        149, 141, 145, 157, 155, 223, 140, 143, 151, 155,
        149, 144, 130, 158, 154, 146, 234, 191, 167, 233,
        12, 127, 138, 237, 182, 172, 224, 181, 174, 162,
        228, 160, 180, 175, 189, 171, 183, 177, 187, 253,
        189, 166, 164, 162, 191, 179, 177, 245, 75, 66,
        90, 9, 93, 91, 94, 72, 67, 78, 119, 72,
        72, 83, 65, 87, 105, 78, 85, 84, 91, 77,
        18
            };
            // Must finish before any getter reads the array, which the static constructor
            // guarantees.
            for (int i = 0; i < EncodedData.Length; i++)
            {
                // Each byte is XORed with its own position and then with 0xAA; the array's 151
                // bytes keep every position below 256.
                EncodedData[i] = (byte)((EncodedData[i] ^ i) ^ 0xAA);
            }
        }
    }
}
