namespace Galmenix.IO {
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Provides a way to write a forward-indexable stream of character-delimited data to a file.
    /// </summary>
    public sealed class DelimitedDataWriter : IDisposable {

        /// <summary>
        /// Defines error message for requesting a header when headers have not been generated yet.
        /// </summary>
        private const String MSG_NO_HEADERS = "No headers have been written yet.";

        /// <summary>
        /// Defines error message for generating headers on a file that already has headers.
        /// </summary>
        private const String MSG_HEADERS_ALREADY_WRITTEN = "Headers have already been written to the file.";

        /// <summary>
        /// Defines error message for generating headers on a file with data already written.
        /// </summary>
        private const String MSG_HEADERS_AFTER_DATA = "Cannot write headers after data has already been written to the file.";

        /// <summary>
        /// Defines error message for specifying a header name that cannot be found in the active header set.
        /// </summary>
        private const String MSG_FIELD_NOT_FOUND = "The field name was not found.";

        /// <summary>
        /// Declares whether data has already been written to the stream.
        /// </summary>
        private Boolean hdata;

        /// <summary>
        /// Defines the headers associated with the current (singular) row.
        /// </summary>
        private String[] headers;

        /// <summary>
        /// Defines the values at the current (singular) row; always null when headers are null.
        /// </summary>
        private String[] values;

        /// <summary>
        /// Defines the underlying stream writer that outputs data to the file.
        /// </summary>
        private StreamWriter writer;

        /// <summary>
        /// Defines options associated with formatting the output stream.
        /// </summary>
        private DelimitedDataOptions options;

        /// <summary>
        /// Gets or sets a string by its field index.
        /// </summary>
        /// <param name="ordinal">The ordinal of the field to modify.</param>
        /// <returns>The value of the field at the index specified.</returns>
        public Object this[Int32 ordinal] {
            // Write-only: the writer holds one pending row and gives no way to read it back.
            set { this.SetValue(ordinal, value); }
        }

        /// <summary>
        /// Gets or sets a string by its field header name.
        /// </summary>
        /// <param name="name">The name of the field to modify.</param>
        /// <returns>The value of the field at the name specified.</returns>
        public Object this[String name] {
            // Header lookup throws unless WriteHeaderLine has already been called.
            set { this.SetValue(this.GetOrdinal(name), value); }
        }

        /// <summary>
        /// Constructs a new delimited data writer using the specified stream.
        /// options.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> with which to write currently-generated data.</param>
        public DelimitedDataWriter(Stream stream)
            : this(stream, Encoding.Default, new DelimitedDataOptions()) { }

        /// <summary>
        /// Constructs a new delimited data writer using the specified stream and options.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> with which to write currently-generated data.</param>
        /// <param name="options">The <see cref="DelimitedDataOptions"/> to use for data markup, beginning, ordering, and ending.</param>
        public DelimitedDataWriter(Stream stream, DelimitedDataOptions options)
            : this(stream, Encoding.Default, options) { }

        /// <summary>
        /// Constructs a new delimited data writer using the specified stream and encoding.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> with which to write currently-generated data.</param>
        /// <param name="encoding">The <see cref="Encoding"/> to use for writing bytes to the stream.</param>
        public DelimitedDataWriter(Stream stream, Encoding encoding)
            : this(stream, encoding, new DelimitedDataOptions()) { }

        /// <summary>
        /// Constructs a new delimited data writer using the specified stream, encoding, and options.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> with which to write currently-generated data.</param>
        /// <param name="encoding">The <see cref="Encoding"/> to use for writing bytes to the stream.</param>
        /// <param name="options">The <see cref="DelimitedDataOptions"/> to use for data markup, beginning, ordering, and ending.</param>
        public DelimitedDataWriter(Stream stream, Encoding encoding, DelimitedDataOptions options) {
            // The StreamWriter owns the stream, so disposing this writer also closes the caller's
            // stream.
            this.writer = new StreamWriter(stream, encoding);
            // The options are cloned so that later changes to the caller's instance do not alter
            // the output format.
            this.options = options.Clone();
        }

        /// <summary>
        /// Writes a commented line (prefixed with <see cref="DelimitedDataOptions.CommentChar"/>) to the stream.
        /// </summary>
        /// <param name="comment">The comment text to write.</param>
        public void WriteCommentLine(String comment) {
            // Line breaks become spaces so the comment stays on one physical line. A reader drops
            // everything on a line from its comment character onward.
            comment = comment.Replace("\r", " ");
            comment = comment.Replace("\n", " ");
            // Nothing stops comments from being written before the header line.
            writer.WriteLine(options.CommentChar.ToString() + " " + comment);
        }

        /// <summary>
        /// Writes an empty line to the file.
        /// </summary>
        /// <remarks>
        /// Note that empty lines are technically comments, though many readers do
        /// implicitly render them as empty data lines.  If you need an empty data
        /// line, you may consider dropping blank data in rather.
        /// </remarks>
        public void WriteEmptyLine() {
            // DelimitedDataReader skips blank lines, so this line does not produce a data row when
            // read back.
            writer.WriteLine();
        }

        /// <summary>
        /// Writes a set of custom header names to the generated stream.
        /// </summary>
        /// <param name="headers">The names to write to the stream.</param>
        public void WriteHeaderLine(params String[] headers) {

            // Check to see if headers already exist.
            if (this.headers != null)
                throw new InvalidOperationException(MSG_HEADERS_ALREADY_WRITTEN);

            // Ensure that headers haven't already been generated.
            if (this.hdata)
                throw new InvalidOperationException(MSG_HEADERS_AFTER_DATA);

            // Store the headers.
            this.headers = new String[headers.Length];
            // The headers are copied so that later changes to the caller's array cannot change
            // GetName or GetOrdinal.
            Array.Copy(headers, this.headers, headers.Length);

            // Generate a string array for the values.
            if (this.values == null)
                this.values = new String[headers.Length];

            // Write the first header.
            writer.Write(headers[0]);

            // Write all subsequent headers delimited by the delimiter character.
            for (int i=1; i < headers.Length; ++i) {
                // Header names are written without quoting. A name that contains the delimiter, a
                // quote or a line break will split or merge when read back.
                writer.Write(options.Delimiter);
                // With an empty header array, headers[0] above throws before anything is written.
                // By then the headers have already been stored.
                writer.Write(headers[i]);
            }

            // Write the newline character.
            writer.WriteLine();

        }

        /// <summary>
        /// Gets the name of the set of header names at the value given.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to query.</param>
        /// <returns>A <see cref="String"/> containing the name of that value.</returns>
        public String GetName(Int32 ordinal) {

            // Do nothing if we aren't valid.
            this.CheckDisposed();

            // Make sure there are available headers.
            if (this.headers == null)
                throw new InvalidOperationException(MSG_NO_HEADERS);

            // Make sure we are a valid ordinal.
            if (ordinal < 0 || ordinal >= this.headers.Length)
                throw new ArgumentOutOfRangeException("ordinal");

            // Return the header.
            return this.headers[ordinal];

        }

        /// <summary>
        /// Gets the index of the header name at the given index.
        /// </summary>
        /// <param name="name">The name of the value to query.</param>
        /// <returns>An integer containing the zero-relative index of the header name.</returns>
        public Int32 GetOrdinal(String name) {

            // Do nothing if we aren't valid.
            this.CheckDisposed();

            // Check to avoid an invalid operation.
            if (this.headers == null)
                throw new InvalidOperationException(MSG_NO_HEADERS);

            // First, checked case sensitive.
            for (Int32 i=0; i < this.headers.Length; ++i)
                if (this.headers[i].Equals(name, StringComparison.Ordinal))
                    return i;

            // Second, attempt case insensitive.
            for (Int32 i=0; i < this.headers.Length; ++i)
                if (this.headers[i].Equals(name, StringComparison.OrdinalIgnoreCase))
                    return i;

            // Throw an exception.
            throw new IndexOutOfRangeException(MSG_FIELD_NOT_FOUND);

        }

        /// <summary>
        /// Sets a <see cref="String"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, String value) {

            // Make sure we are a valid ordinal.
            if (ordinal < 0)
                throw new ArgumentOutOfRangeException("ordinal");

            // Create a value buffer with at least this number of fields.
            if (this.values == null) {
                // Values can be set before any headers exist. The row grows to the highest ordinal
                // set, so setting only ordinal 4 writes four empty fields in front of it.
                this.values = new String[ordinal + 1];
            }
            
            // Extend the values buffer as needed.
            else if (this.values.Length <= ordinal)
                Array.Resize(ref this.values, ordinal + 1);

            // Set the value.
            this.values[ordinal] = value;

        }

        /// <summary>
        /// Sets a generic <see cref="Object"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column; writes by ToString().</param>
        public void SetValue(Int32 ordinal, Object value) {
            // A null object is passed on as a null string, which is written as an empty field.
            this.SetValue(ordinal, value == null ? (String)null : value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Byte"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Byte value) {
            // Integer values use current-culture ToString, so group or sign symbols follow the
            // machine's locale. The same holds for the overloads below that do not pass a format.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Char"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Char value) {
            // If the character is the delimiter or a line break, Write puts quotes around it.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Int16"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Int16 value) {
            // Uses the current culture, as the other integer overloads do.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Int32"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Int32 value) {
            // Uses the current culture, as the other integer overloads do.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Int64"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Int64 value) {
            // Uses the current culture, as the other integer overloads do.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="Double"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Double value) {
            // The "R" round-trip format writes enough digits for the value to parse back to the
            // same Double. The decimal separator still follows the current culture, so a comma
            // separator would force quoting.
            this.SetValue(ordinal, value.ToString("R"));
        }

        /// <summary>
        /// Sets a <see cref="Single"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Single value) {
            // The "R" round-trip format keeps every Single bit when the value is parsed back with
            // the same culture.
            this.SetValue(ordinal, value.ToString("R"));
        }

        /// <summary>
        /// Sets a <see cref="Decimal"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, Decimal value) {
            // Decimal keeps its scale in ToString, so 1.50m is written as 1.50.
            this.SetValue(ordinal, value.ToString());
        }

        /// <summary>
        /// Sets a <see cref="DateTime"/> field on the row.
        /// </summary>
        /// <param name="ordinal">The ordinal of the value to modify.</param>
        /// <param name="value">The value to write for the column.</param>
        public void SetValue(Int32 ordinal, DateTime value) {
            // Converted to UTC first, because the "u" format adds a Z suffix without converting
            // the value itself. A Kind of Unspecified is treated as local time in that conversion.
            this.SetValue(ordinal, value.ToUniversalTime().ToString("u"));
        }

        /// <summary>
        /// Writes all data columns in the row, then finalizes the row by dumping
        /// a carriage return-line feed to the stream.
        /// </summary>
        public void Write() {

            // Do nothing if there aren't any values at all.
            if (this.values == null || this.values.Length == 0)
                return;

            // Output the line.
            Int32 length = this.values.Length;
            // Fields are quoted when they contain the delimiter, a line break, or the quote or
            // comment character, which the reader acts on wherever they stand in an unquoted field.
            Char[] chars = new Char[] { options.Delimiter, options.QuoteChar, options.CommentChar, '\r', '\n' };
            for (Int32 i = 0; i < length; ++i) {

                // Get the data.
                String data = this.values[i] ?? "";

                // Search for control characters.
                if (data.IndexOfAny(chars) >= 0) {
                    // Each embedded quote gets the escape character in front, which doubles it
                    // when the escape is a quote. So a"b,c is written as "a""b,c".
                    if (data.IndexOf(options.QuoteChar) >= 0)
                        data = data.Replace(options.QuoteChar.ToString(), options.EscapeChar.ToString() + options.QuoteChar.ToString());
                    // Uses options.QuoteChar, so a reader using the same options can read it back.
                    data = options.QuoteChar.ToString() + data + options.QuoteChar.ToString();
                }

                // Write the value.
                writer.Write(data);

                // Write the delimiter.
                if (i != length - 1)
                    writer.Write(options.Delimiter);

            }

            // Write home.
            writer.WriteLine();

            // Clear the values.
            Array.Clear(this.values, 0, this.values.Length);

            // Declare that we can no longer write headers since there is now data.
            this.hdata = true;

        }

        /// <summary>
        /// Checks whether the writer has been disposed yet.
        /// </summary>
        private void CheckDisposed() {
            // Dispose sets the writer to null, so null marks the closed state here.
            if (this.writer == null)
                throw new ObjectDisposedException(this.GetType().FullName);
        }

        /// <summary>
        /// Flushes and disposes the writer's underlying resources.
        /// </summary>
        public void Dispose() {

            // Do nothing if we aren't valid.
            if (this.writer == null)
                return;

            // Dispose the writer and nullify the writer.
            writer.Dispose();
            // Disposing the StreamWriter flushes pending text and closes the stream it wraps.
            // Nulling it makes later calls to Dispose do nothing.
            writer = null;
        }

    }

}
