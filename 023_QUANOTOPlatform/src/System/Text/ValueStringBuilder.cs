using System.Buffers;
using System.Runtime.CompilerServices;

namespace System.Text
{
    /// <summary>Provides a handle to a string builder that can be utilized for composing strings.</summary>
    /// <remarks>
    /// Instances should not be copied.  If a helper method needs to get at the resulting string,
    /// <see cref="ToString()"/> may be used.  If the helper method needs to add to the builder,
    /// it should take a reference to the ValueStringBuilder on the caller's stack.
    /// </remarks>
    internal ref struct ValueStringBuilder
    {
        /// <summary>
        /// Marks the end of the content; construction and Append stop copying at the first one, and
        /// a terminator is written after each append.
        /// </summary>
        private const char NULL = '\0';
        private const uint ArrayMaxLength = 0x7FFFFFC7;

        private char[]? ArrayToReturnToPool;

        private Span<char> Chars;

        /// <summary>Gets and sets the length of this builder.</summary>
        internal int Length { readonly get; private set; }
        /// <summary>Gets the capacity of this builder.</summary>
        internal readonly int Capacity => Chars.Length;

        /// <summary>Create a <see cref="ValueStringBuilder"/> using a <see cref="System.String"/>.</summary>
        /// <param name="str">The <see cref="System.String"/> to use to instantiate the builder.</param>
        internal ValueStringBuilder(string str)
        {
            // The pool may hand back an array longer than requested, so Capacity can exceed
            // str.Length from the start.
            ArrayToReturnToPool = ArrayPool<char>.Shared.Rent(str.Length);
            Chars = ArrayToReturnToPool;
            Length = 0;

            // Copying stops at the first null; that null is still written at index i but is not
            // counted in Length.
            for (int i = 0; i < str.Length; i++)
            {
                Chars[i] = str[i];

                if (str[i] == NULL)
                {
                    break;
                }

                Length++;
            }
        }

        /// <summary>Create a <see cref="ValueStringBuilder"/> using a <see cref="System.ReadOnlySpan{Char}"/>.</summary>
        /// <param name="chars">The <see cref="System.ReadOnlySpan{Char}"/> to use to instantiate the builder.</param>
        internal ValueStringBuilder(ReadOnlySpan<char> chars)
        {
            // The pool may hand back an array longer than requested, so Capacity can exceed
            // chars.Length from the start.
            ArrayToReturnToPool = ArrayPool<char>.Shared.Rent(chars.Length);
            Chars = ArrayToReturnToPool;
            Length = 0;

            // Copying stops at the first null; that null is still written at index i but is not
            // counted in Length.
            for (int i = 0; i < chars.Length; i++)
            {
                Chars[i] = chars[i];

                if (chars[i] == NULL)
                {
                    break;
                }

                Length++;
            }
        }

        /// <summary>Create a <see cref="ValueStringBuilder"/> using a given capacity.</summary>
        /// <param name="capacity">The capacity of the <see cref="ValueStringBuilder"/>.</param>
        internal ValueStringBuilder(int capacity)
        {
            // Length stays 0; the rented array may be longer than capacity.
            ArrayToReturnToPool = ArrayPool<char>.Shared.Rent(capacity);
            Chars = ArrayToReturnToPool;
        }

        /// <summary>
        /// Writes a null just past Length without counting it, growing first if Length is at
        /// Capacity.
        /// </summary>
        private void AddNullTerminator()
        {
            // Ensure we have enough space to add the null terminator at the end
            if (Length + 1 > Capacity)
            {
                Reserve(Length + 1);
            }

            Chars[Length] = NULL;
        }

        /// <summary>Determines whether this builder starts with a supplied character.</summary>
        /// <param name="c">The character to check the first position of.</param>
        /// <returns><see langword="true"/> if this builder starts with a supplied character, otherwise <see langword="false"/>.</returns>
        internal readonly bool StartsWith(char c)
        {
            return Length != 0 && Chars[0] == c;
        }

        /// <summary>Determines whether this builder ends with a supplied character.</summary>
        /// <param name="c">The character to check the last position of.</param>
        /// <returns><see langword="true"/> if this builder ends with a supplied character, otherwise <see langword="false"/>.</returns>
        internal readonly bool EndsWith(char c)
        {
            return Length != 0 && Chars[Length - 1] == c;
        }

        /// <summary>Gets the item at the specified position in this builder.</summary>
        internal readonly char this[int index]
        {
            // Bounds are checked against Capacity, not Length, so reads past the content return
            // leftover buffer chars.
            get
            {
                if (index < 0 || index >= Chars.Length)
                {
                    throw new IndexOutOfRangeException();
                }

                return Chars[index];
            }
        }

        /// <inheritdoc />
        public override readonly string ToString()
        {
            return Chars[..Length].ToString();
        }

        /// <summary>Appends a character to end of this builder.</summary>
        /// <param name="c">The character to append.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void Append(char c)
        {
            // Null chars are dropped rather than appended, keeping the terminator rule intact.
            if (c == NULL)
            {
                return;
            }

            // Room for the char; AddNullTerminator grows again if the terminator no longer fits.
            Reserve(Length + 1);
            Chars[Length++] = c;
            AddNullTerminator();
        }

        /// <summary>Appends a string to end of this builder.</summary>
        /// <param name="str">The string to append.</param>
        internal void Append(string? str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            Append(str.AsSpan());
        }

        /// <summary>Appends a character span to end of this builder.</summary>
        /// <param name="str">The character span to append.</param>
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

            // Reserves room for the span plus the terminator in one step.
            Reserve(Length + str.Length + 1);
            int i = 0;
            int j = Length;

            // A null inside the span ends the append; the chars after it are never copied.
            while (i < str.Length)
            {
                if (str[i] == NULL)
                {
                    break;
                }

                Chars[j] = str[i];
                i++;
                j++;
                Length++;
            }

            AddNullTerminator();
        }

        /// <summary>Ensure that the builder has sufficient capacity to store the additional data.</summary>
        /// <param name="newCapacity">The total number of chars the builder needs to hold.</param>
        /// <remarks>This does NOT raise an exception if the value is less than 0; it will just return.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)] // Don't want this to be inlined back into Append
        internal void Reserve(int newCapacity)
        {
            // Returns when the current array is strictly larger than the request, so a request
            // equal to Capacity still grows.
            if (newCapacity <= 0 || Capacity > newCapacity)
            {
                return;
            }

            // Grows to the larger of Length plus the request and double the current size, capped
            // at ArrayMaxLength. Example: Length 10, request 11, Capacity 11 gives max(21, 22) =
            // 22.
            newCapacity = (int)Math.Max((uint)(Length + newCapacity), Math.Min((uint)Chars.Length * 2, ArrayMaxLength));
            char[] poolArray = ArrayPool<char>.Shared.Rent(newCapacity);

            // Only the counted content is carried over; the terminator is rewritten by the caller.
            Chars[..Length].CopyTo(poolArray);

            char[]? toReturn = ArrayToReturnToPool;
            // The old array goes back to the pool only after the switch, so Chars never points at
            // a returned array.
            Chars = ArrayToReturnToPool = poolArray;

            if (toReturn != null)
            {
                ArrayPool<char>.Shared.Return(toReturn);
            }
        }
    }
}
