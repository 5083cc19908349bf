/*
 * A stack-only, growable char buffer that rents its storage from ArrayPool<char>.Shared. Appends
 * copy characters up to the first NUL, advance Length, and then write a NUL just past the content.
 * When more room is needed, Reserve rents a larger array, copies the content over, and returns the
 * old array to the pool. ToString copies out the first Length characters. PathHelper uses it to
 * join sanitized path segments.
 */
using System.Buffers;
using System.Runtime.CompilerServices;

namespace System.Text
{
    internal ref struct ValueStringBuilder
    {
        private const char NULL = '\0';
        private const uint ArrayMaxLength = 0x7FFFFFC7; // Same as Array.MaxLength
        /// <summary>
        /// The rented array behind Chars; Reserve swaps it for a larger one.
        /// </summary>
        private char[]? ArrayToReturnToPool;
        private Span<char> Chars;
        private int _pos;

        internal int Length
        {
            readonly get => _pos;
            private set => _pos = value;
        }

        internal readonly int Capacity => Chars.Length;

        internal ValueStringBuilder(string str) : this(str.AsSpan())
        {
        }

        internal ValueStringBuilder(ReadOnlySpan<char> chars)
        {
            _pos = 0;
            // Rent may return a longer array than requested; a zero-length input gets an empty
            // array and ends with Length 0.
            ArrayToReturnToPool = ArrayPool<char>.Shared.Rent(chars.Length);
            Chars = ArrayToReturnToPool;

            int i = 0;
            for (; i < chars.Length; i++)
            {
                // Copying stops at the first NUL, so "ab\0c" keeps only "ab".
                if (chars[i] == NULL) break;
                Chars[i] = chars[i];
            }
            if (i < Chars.Length) Chars[i] = NULL;

            // Length comes from scanning for the NUL written above: 2 for "ab\0c", or the full
            // buffer length when the buffer holds no NUL.
            Length = FindNullTerminator(Chars);
        }

        internal ValueStringBuilder(int capacity)
        {
            _pos = 0;
            ArrayToReturnToPool = ArrayPool<char>.Shared.Rent(capacity);
            Chars = ArrayToReturnToPool;
        }

        /// <summary>
        /// Returns the index of the first NUL, the span length when there is none, and 0 for an
        /// empty span or one that starts with NUL.
        /// </summary>
        internal static int FindNullTerminator(Span<char> chars)
        {
            if (chars.Length > 0 && chars[0] != NULL)
            {
                int NULLTerminatorIndex = 0;

                while (NULLTerminatorIndex < chars.Length && chars[NULLTerminatorIndex] != NULL) NULLTerminatorIndex++;

                return NULLTerminatorIndex;
            }
            else
                return 0;
        }

        /// <summary>
        /// Keeps a NUL right after the content, growing the buffer first when Length has reached
        /// Capacity.
        /// </summary>
        void AddNullTerminator()
        {
            if (Length + 1 > Capacity)
            {
                Reserve(Length + 1);
            }
            Chars[Length] = NULL;
        }

        internal readonly bool StartsWith(char c) => Length == 0 ? false : Chars[0] == c;

        internal readonly bool EndsWith(char c) => Length == 0 ? false : Chars[Length - 1] == c;

        internal readonly char this[int index]
        {
            get
            {
                // The index is checked against buffer capacity, not Length.
                if (index >= Chars.Length)
                {
                    throw new IndexOutOfRangeException();
                }
                return Chars[index];
            }
        }

        public readonly override string ToString() => Chars.Slice(0, Length).ToString();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void Append(char c)
        {
            // A NUL is never stored as content.
            if (c == NULL)
                return;

            Reserve(Length + 1);
            Chars[Length++] = c;
            AddNullTerminator();
        }

        internal void Append(string str) { if (!string.IsNullOrEmpty(str)) Append(str.AsSpan()); }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void Append(ReadOnlySpan<char> str)
        {
            if (str.Length == 0)
            {
                return;
            }
            else if (str.Length == 1)
            {
                Append(str[0]);
                return;
            }

            Reserve(Length + str.Length + 1);

            int i = 0;
            for (int j = Length; i < str.Length; j++)
            {
                // An embedded NUL ends the copy, and Length grows only by the characters actually
                // copied.
                if (str[i] == NULL) break;
                Chars[j] = str[i];
                i++;
                Length++;
            }
            AddNullTerminator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Reserve(int newCapacity)
        {
            // Nothing happens for a non-positive request or when the buffer is already larger than
            // the request; a request equal to Capacity still causes growth.
            if (newCapacity <= 0 || Capacity > newCapacity)
            {
                return;
            }

            // With Length 10 and a 16-char buffer, Reserve(17) grows to max(10 + 17, min(32,
            // ArrayMaxLength)) = 32.
            newCapacity = (int)Math.Max((uint)(Length + newCapacity), Math.Min((uint)(Chars.Length * 2), ArrayMaxLength));

            char[] NewArrayToReturnToPool = ArrayPool<char>.Shared.Rent(newCapacity);
            
            Chars.Slice(0, Length).CopyTo(NewArrayToReturnToPool);
            char[]? previousArrayToReturnToPool = ArrayToReturnToPool;
            Chars = ArrayToReturnToPool = NewArrayToReturnToPool;
            if (previousArrayToReturnToPool != null)
            {
                // The old array goes back to the pool only after its content has been copied and
                // Chars points at the new one.
                ArrayPool<char>.Shared.Return(previousArrayToReturnToPool);
            }
        }
    }
}
