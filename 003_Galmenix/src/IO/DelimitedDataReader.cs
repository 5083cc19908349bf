namespace Galmenix.IO {
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Provides a way to read a forward-only stream of character-delimited data from a file.
    /// </summary>
    public sealed class DelimitedDataReader : IDataReader {

        /// <summary>
        /// Defines a reusable buffer for intermediary data.
        /// </summary>
        private StringBuilder buffer;

        /// <summary>
        /// Defines the stream reader used as the basis for the reader.
        /// </summary>
        private StreamReader reader;

        /// <summary>
        /// Defines the options used for the reader.
        /// </summary>
        private DelimitedDataOptions options;

        /// <summary>
        /// Declares whether the reader has been initialized.
        /// </summary>
        private Boolean initialized;
        
        /// <summary>
        /// Defines the number of fields in the current line.
        /// </summary>
        private Int32 fieldCount;

        /// <summary>
        /// Defines the header names restored from the first line.
        /// </summary>
        private String[] headers;

        /// <summary>
        /// Defines the value strings read from a given line.
        /// </summary>
        private String[] values;

        /// <summary>
        /// Constructs a new delimited data reader for the given stream.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> from which to read the data.</param>
        public DelimitedDataReader(Stream stream)
            : this(stream, Encoding.Default, new DelimitedDataOptions()) { }

        /// <summary>
        /// Constructs a new delimited data reader for the given stream with the given options.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> from which to read the data.</param>
        /// <param name="options">The <see cref="DelimitedDataOptions"/> to be used to read the data.</param>
        public DelimitedDataReader(Stream stream, DelimitedDataOptions options)
            : this(stream, Encoding.Default, options) { }

        /// <summary>
        /// Constructs a new delimited data reader for the given stream with the given encoding.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> from which to read the data.</param>
        /// <param name="encoding">The <see cref="Encoding"/> with which to read the data.</param>
        public DelimitedDataReader(Stream stream, Encoding encoding)
            : this(stream, encoding, new DelimitedDataOptions()) { }

        /// <summary>
        /// Constructs a new delimited data reader for the given stream with the given encoding.
        /// </summary>
        /// <param name="stream">A <see cref="Stream"/> from which to read the data.</param>
        /// <param name="encoding">The <see cref="Encoding"/> with which to read the data.</param>
        /// <param name="options">The <see cref="DelimitedDataOptions"/> to be used to read the data.</param>
        public DelimitedDataReader(Stream stream, Encoding encoding, DelimitedDataOptions options) {

            // Assign the starting values.
            reader = new StreamReader(stream, encoding);
            // The options are cloned so that later changes to the caller's instance cannot alter
            // how this reader parses.
            this.options = options.Clone();
            // One buffer is reused for every field of every line and cleared before each line, so
            // parsing does not allocate a builder per field.
            this.buffer = new StringBuilder(1024);

        }

        /// <summary>
        /// Initializes the reader's content and metadata.
        /// </summary>
        private void Initialize() {

            // Do nothing if the reader is already initialized.
            if (this.initialized)
                return;

            // Start the initialization procedure.
            this.initialized = true;
            // The value array starts with room for sixteen fields and only grows; fieldCount, not
            // the array length, marks how many entries belong to the current row.
            values = new String[16];

            // Read the header fields.
            if (options.HasHeaderLine) {

                // Read the header names using Read().
                if (this.Read()) {

                    // Store the headers.
                    headers = this.values;
                    // Read parses the first non-empty line into the shared values array, so the
                    // headers take that array and trim it to the parsed count. Three header fields
                    // in a sixteen-slot array leave a three-element header array.
                    Array.Resize(ref this.headers, fieldCount);

                    // Ready the next value set.
                    fieldCount = 0;
                    // A fresh zero-length array is needed because the old one now belongs to
                    // headers; the next ParseLine grows it field by field. Resetting fieldCount
                    // stops accessors from reading the header line as a data row.
                    this.values = new String[fieldCount];

                }

            }

            // Produce generic headers without names.
            else {
                // With no header line, GetName returns an empty string for every in-range ordinal
                // and GetOrdinal always throws.
                this.headers = new String[0];
            }

        }

        /// <summary>
        /// Closes the reader and releases any held resources.
        /// </summary>
        public void Close() {
            // Close and Dispose share one path, and both can be called more than once.
            this.Dispose();
        }

        /// <summary>
        /// Gets this reader's schema table.
        /// </summary>
        /// <returns>A <see cref="DataTable"/> describing available data and data columns.</returns>
        public DataTable GetSchemaTable() {
            // Every field is kept as a string with no typed schema, so no schema table can be
            // built.
            throw new NotSupportedException("Schema information is unavailable.");
        }

        /// <summary>
        /// Attempts to move to the next result grid, but does not support this operation.
        /// </summary>
        /// <returns>A Boolean indicating whether to move on to the next result grid; always <b>false</b>.</returns>
        public Boolean NextResult() {
            this.CheckDisposed();
            // A delimited file holds only one result set.
            return false;
        }

        /// <summary>
        /// Attempts to read the next record from the data source.
        /// </summary>
        /// <returns>A Boolean indicating whether there are additional lines of data.</returns>
        public Boolean Read() {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Read a new line.
            String line = this.reader.ReadLine();
            // Returns false only at end of stream. Lines that ParseLine rejects, blank or fully
            // commented, are skipped so the caller never sees an empty row. On the very first
            // call, Initialize runs Read again for the header line, so that line is consumed
            // before this call reads its own.
            while (line != null && !this.ParseLine(line))
                line = this.reader.ReadLine();

            // Return whether the data has been read to the end.
            return line != null;

        }

        /// <summary>
        /// Parses an input line into data output.
        /// </summary>
        /// <param name="line">The line to be parsed and analyzed.</param>
        /// <returns>A Boolean indicating whether to restart reading.</returns>
        private Boolean ParseLine(String line) {

            // Get some initial ready-to-go values.
            Int32 length = line.Length;
            // The quote state spans the whole record, not one physical line, because a quoted
            // field may continue onto the following lines.
            Boolean quoted = false;

            // Clear any existing values.
            this.fieldCount = 0;
            // The buffer is cleared here, not after the last field, so the final field's text is
            // still available after the loop for the rejection check and the last write.
            this.buffer.Clear();

            // Walk each character of the string.
            for (Int32 i=0; i < length; ++i) {

                // Get the current character.
                Char character = line[i];

                // Handle quoted input.
                if (quoted) {

                    // Attempt to manually escape the character.
                    if (character == options.EscapeChar && i + 1 < line.Length) {

                        // Use the escape character as the quote character, scan ahead.
                        if (options.QuoteChar == options.EscapeChar) {

                            // Append the quote character if we can peek at it.
                            if (line[i + 1] == options.QuoteChar) {
                                // A doubled quote inside a quoted section stands for one literal
                                // quote. Skipping ahead appends the second quote and drops the
                                // first, so the text a""b becomes a"b.
                                ++i;
                                // Pairs with the skip above so that the append below writes the
                                // peeked quote, not the first one.
                                character = line[i];
                            }

                            // Otherwise, leave the quoted section and continue.
                            else {
                                // When the escape and quote characters are the same and no second
                                // quote follows, this character is the closing quote, so it is
                                // dropped and quoting ends.
                                quoted = false;
                                // Skips the append so the closing quote never reaches the field
                                // text.
                                continue;
                            }

                        }

                        // Move two spaces if the quote isn't escapable.
                        else {
                            // With a separate escape character, the next character is taken
                            // literally, whatever it is. The i + 1 check above keeps this index
                            // inside the line.
                            ++i;
                            // An escape as the last character of a line fails that check and falls
                            // to the quote test below, so it is appended as-is.
                            character = line[i];
                        }
                        
                    }

                    // Attempt to end the string.
                    else if (character == options.QuoteChar) {
                        // Only reached when the quote differs from the escape, or when it is the
                        // last character and cannot be peeked past.
                        quoted = false;
                        // Dropping the quote means a quote in the middle of a field only toggles
                        // quoting, so text such as ab"c,d"e reads as the single field abc,de.
                        continue;
                    }

                    // Append the quoted character.                    
                    this.buffer.Append(character);

                }

                // Handle unquoted input.
                else {

                    // Skip lines that are commented out entirely.
                    if (character == options.CommentChar)
                        break;

                    // Toggle into quoted state.
                    if (character == options.QuoteChar)
                        quoted = true;

                    // New field.
                    else if (character == options.Delimiter) {

                        // Increment the field count.
                        ++fieldCount;

                        // Resize the values array if needed.
                        if (fieldCount > values.Length)
                            Array.Resize(ref values, fieldCount);

                        // Put the data in the field, clear the field.
                        values[fieldCount - 1] = this.buffer.ToString();
                        // The comment character is tested before the quote and delimiter, so an
                        // unquoted # ends the record at any position, not only at the start.
                        // Fields already split on that line are kept.
                        buffer.Clear();

                    }

                    // Default character, append.
                    else {
                        // TrimUnquoted is never read here, so unquoted whitespace stays in the
                        // value. The typed getters trim on their own; GetString and GetValue do
                        // not.
                        this.buffer.Append(character);
                    }

                }

                // Move to a new line if we've reached the end and we're quoted.
                if (quoted && i == length - 1) {

                    // Attempt to read the new line; each blank line inside the field adds a line break.
                    line = this.reader.ReadLine();
                    while (line != null && line.Length == 0) {
                        this.buffer.Append(Environment.NewLine);
                        line = this.reader.ReadLine();
                    }
                    // An unclosed quote at end of file ends the record with whatever was
                    // gathered, without an error.
                    if (line == null)
                        break;

                    // Start over on the next line.
                    length = line.Length;
                    // Set to -1 so the loop's increment restarts at index 0 of the newly read
                    // line. The line break between the two lines is kept in the field.
                    this.buffer.Append(Environment.NewLine);
                    i = -1;

                }

            }

            // Sanity check against empty lines.
            if (this.fieldCount == 0 && this.buffer.ToString().Trim().Length == 0) {
                // A line of only whitespace, or a line that is a comment from its first character,
                // yields no record, and Read skips it. A line that is just a delimiter is not
                // rejected: it has one split, so it gives two empty fields.
                return false;
            }

            // Write the final buffer.
            this.fieldCount++;
            // Text after the last delimiter always forms one more field, so a,b, yields three
            // fields and the last one is empty.
            if (fieldCount > values.Length)
                Array.Resize(ref values, fieldCount);
            // The builder is not cleared here; the next ParseLine clears it before use.
            this.values[fieldCount - 1] = buffer.ToString();
            return true;

        }

        /// <summary>
        /// Gets the column name of a given column index.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A string containing the name of the column.</returns>
        public String GetName(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Return a blank header if it isn't found.
            if (i >= this.headers.Length)
                return "";

            // Get the name from the headers list.
            return this.headers[i];

        }

        /// <summary>
        /// Gets the name of the data type.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>The string name of the current value's system type.</returns>
        public String GetDataTypeName(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Provide the typename from object since we aren't converting it.
            return typeof(String).FullName;
        }

        /// <summary>
        /// Gets the body of the column as an object reference in the form of a <see cref="Type"/>.
        /// </summary>
        /// <param name="i">The index of the column.</param>
        /// <returns>A type corresponding to the data column.</returns>
        public Type GetFieldType(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Provide the type object since we aren't converting it.
            return typeof(String);

        }

        /// <summary>
        /// Gets the value of the data at the given column index as an object reference.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An object containing the data value at the field.</returns>
        public Object GetValue(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Return the raw string value since we aren't converting it.
            return this.values[i];

        }

        /// <summary>
        /// Attempts to populate a value buffer with the row data right now.
        /// </summary>
        /// <param name="values">The buffer to populate.</param>
        /// <returns>The number of values actually read from the line.</returns>
        public Int32 GetValues(Object[] values) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Read to the minimum of the two lengths, populating as we go.
            Int32 i;
            // Copies at most the smaller of the two lengths. Values beyond fieldCount may still
            // hold text left over from a longer earlier row, so they are never copied.
            for (i = 0; i < values.Length && i < this.fieldCount; ++i) {
                // The parameter hides the field of the same name, so this.values is needed to read
                // the reader's own data.
                values[i] = this.values[i];
            }

            // Return the number of items read.
            return i;

        }

        /// <summary>
        /// Gets the column of the given name.
        /// </summary>
        /// <param name="name">The string name of the column to find.</param>
        /// <returns>An integer corresponding to the zero-based index of the column.</returns>
        public Int32 GetOrdinal(String name) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // First check case sensitive.
            for (Int32 i=0; i < this.headers.Length; ++i)
                if (this.headers[i].Equals(name, StringComparison.Ordinal))
                    return i;

            // Second check case-insensitive.
            for (Int32 i=0; i < this.headers.Length; ++i)
                if (this.headers[i].Equals(name, StringComparison.OrdinalIgnoreCase))
                    return i;

            // Throw an exception if we can't find the column.
            throw new IndexOutOfRangeException("The field name was not found.");

        }

        /// <summary>
        /// Gets the column as a Boolean value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A Boolean equal to the truthfulness of the column's value.</returns>
        public Boolean GetBoolean(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // First check to see if we can parse normally.
            Boolean result;
            // Trimming lets padded input such as " true " parse. Boolean.TryParse accepts only
            // true or false with any casing; 1 and 0 are checked by hand after it.
            String value = this.values[i].Trim();
            if (Boolean.TryParse(value, out result))
                return result;

            // Check to see if we can parse as a boolean value.
            else if (value == "1")
                return true;
            else if (value == "0")
                return false;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Boolean.");

        }

        /// <summary>
        /// Gets the column as an 8-bit unsigned integer value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An unsigned 8-bit integer value corresponding to the column value.</returns>
        public Byte GetByte(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Byte result;
            // TryParse uses the current culture, so number formats depend on the machine that
            // reads the file. The same holds for every numeric and date getter below.
            if (Byte.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Byte.");

        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/> since Delimited Writer does not support binary data.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <param name="fieldOffset">The offset to start reading bytes from.</param>
        /// <param name="buffer">The buffer to read to.</param>
        /// <param name="bufferoffset">The offset in the buffer to start writing bytes to.</param>
        /// <param name="length">The number of bytes to write to the buffer.</param>
        /// <returns>An <see cref="Int64"/> indicating the exact number of bytes written to the buffer.</returns>
        public Int64 GetBytes(Int32 i, Int64 fieldOffset, Byte[] buffer, Int32 bufferoffset, Int32 length) {
            // Fields are stored only as text, so no raw byte view exists.
            throw new NotSupportedException("Delimited streams do not support binary data.");
        }

        /// <summary>
        /// Gets the column as an 8-bit character value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An 8-bit character value containing the column value.</returns>
        public Char GetChar(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Char result;
            // Char.TryParse succeeds only when the trimmed text is exactly one character.
            if (Char.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Char.");

        }

        /// <summary>
        /// Reads a range of non-delimited text data from the given column.
        /// </summary>
        /// <param name="i">The index of the column to read from.</param>
        /// <param name="fieldoffset">The index within the column data to start reading.</param>
        /// <param name="buffer">The buffer to read data into.</param>
        /// <param name="bufferoffset">The index within the buffer to start writing data.</param>
        /// <param name="length">The number of characters to read.</param>
        /// <returns>An 64-bit integer indicating the number of bytes read to the buffer.</returns>
        public Int64 GetChars(Int32 i, Int64 fieldoffset, Char[] buffer, Int32 bufferoffset, Int32 length) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Define some temporary variables.
            Int64 index = 0;
            // No range check is made on bufferoffset or the buffer length; the array indexing
            // below throws if the copy overruns the buffer.
            String text = this.values[i];

            // Report the full field length when no buffer is given.
            if (buffer == null)
                return text.Length;

            // Copy to the target buffer.
            for (; fieldoffset + index < text.Length && index < length;) {
                // fieldoffset is an Int64 and is cast for string indexing; the loop condition
                // already keeps it below the text length.
                buffer[bufferoffset + index] = text[(Int32)(fieldoffset + index)];
                // Copies until the field or the requested length runs out, whichever comes first.
                // A five-character field read from offset 3 with length 10 copies 2 characters.
                ++index;
            }

            // Return the number of strings written.
            return index;

        }

        /// <summary>
        /// Gets the globally unique identifier (<see cref="System.Guid"/>) value of the specified field.
        /// </summary>
        /// <param name="i">The zero-based column ordinal.</param>
        /// <returns>A <see cref="System.Guid"/> representing the value of the specified field.</returns>
        public System.Guid GetGuid(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to convert
            Guid result;
            // Guid.TryParse accepts the standard GUID text layouts, with or without braces or
            // hyphens.
            if (Guid.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Guid.");
            
        }

        /// <summary>
        /// Gets the column as a signed 16-bit integer value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An signed 16-bit integer value corresponding to the column value.</returns>
        public Int16 GetInt16(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Int16 result;
            // Text outside the Int16 range fails TryParse and ends in the exception below, not in
            // a wrapped value.
            if (Int16.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to an Int16.");

        }

        /// <summary>
        /// Gets the column value as a signed 32-bit integer value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An signed 32-bit integer value corresponding to the column value.</returns>
        public Int32 GetInt32(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Int32 result;
            // Overflow and non-numeric text both fail TryParse and lead to the same exception.
            if (Int32.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to an Int32.");
            

        }

        /// <summary>
        /// Gets the column value as a signed 64-bit integer value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An signed 64-bit integer value corresponding to the column value.</returns>
        public Int64 GetInt64(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Int64 result;
            // Overflow and non-numeric text both fail TryParse and lead to the same exception.
            if (Int64.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to an Int64.");

        }

        /// <summary>
        /// Gets the column value as a 32-bit floating point value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A 32-bit floating point value corresponding to the column value.</returns>
        public Single GetFloat(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Single result;
            // A finite value too large for Single does not make this throw; the result may be
            // infinity instead.
            if (Single.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Single.");
        }

        /// <summary>
        /// Gets the column value as an 64-bit floating point value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A 64-bit floating point value corresponding to the column value.</returns>
        public Double GetDouble(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Double result;
            // A finite value too large for Double does not make this throw; the result may be
            // infinity instead.
            if (Double.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Double.");

        }

        /// <summary>
        /// Gets the column value as an ASCII string value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A valid ASCII formatted string corresponding to the column value.</returns>
        public String GetString(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Simply return the string
            return this.values[i];

        }
        
        /// <summary>
        /// Gets the column's value as a decimal value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A 128-bit floating point value corresponding to the column's value.</returns>
        public Decimal GetDecimal(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            Decimal result;
            // Text outside the Decimal range fails TryParse and leads to the exception.
            if (Decimal.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a Decimal.");

        }

        /// <summary>
        /// Gets the column's value as a <see cref="DateTime"/> value.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>A <see cref="DateTime"/> value corresponding to the column's value.</returns>
        public DateTime GetDateTime(Int32 i) {

            // Check to make sure the reader is valid.
            this.CheckDisposed();

            // Initialize the grid if it isn't already.
            if (!this.initialized)
                this.Initialize();

            // Check to make sure the ordinal is in range.
            this.CheckOrdinalRange(i);

            // Attempt to parse the result.
            DateTime result;
            // Values written by DelimitedDataWriter use the "u" format; reading that form back
            // gives a time converted to local time.
            if (DateTime.TryParse(this.values[i].Trim(), out result))
                return result;

            // Throw an exception.
            throw new InvalidOperationException("The data in this field cannot be converted to a DateTime.");

        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/>, since data streams do not
        /// support nested reading.
        /// </summary>
        /// <param name="i">The ordinal of the column to query.</param>
        /// <returns>An <see cref="IDataReader"/> representing nested data columns.</returns>
        public IDataReader GetData(Int32 i) {
            // Nested records have no meaning in a flat delimited line.
            throw new NotSupportedException("Delimited data streams do not support nested records.");
        }

        /// <summary>
        /// Return false, since we are not capable of storing DBNull.
        /// </summary>
        /// <param name="i">The index of the field.</param>
        /// <returns>False always, since DBNull cannot be stored via our implementation.</returns>
        public Boolean IsDBNull(Int32 i) {
            // Empty fields come back as empty strings, never as DBNull.
            return false;
        }

        /// <summary>
        /// Determines if the ordinal given is within range.
        /// </summary>
        /// <param name="i">The ordinal of the column to query.</param>
        private void CheckOrdinalRange(Int32 i) {
            // Range is checked against the current row's field count, not against the header
            // count. A short row makes higher ordinals throw even when a header exists for them.
            if (i < 0 || i >= this.fieldCount)
                throw new IndexOutOfRangeException("Ordinal is out of range for this row.");
        }

        /// <summary>
        /// Checks whether the reader has been disposed.
        /// </summary>
        private void CheckDisposed() {
            // Dispose sets the stream reader to null, so null serves as the closed state for every
            // public member.
            if (this.reader == null)
                throw new ObjectDisposedException(this.GetType().FullName);
        }

        /// <summary>
        /// Gets the depth, or number of nested records; always zero.
        /// </summary>
        public Int32 Depth {
            // Rows are flat, so there is never any nesting.
            get { return 0; }
        }

        /// <summary>
        /// Gets a Boolean indicating whether the reader has been closed or not.
        /// </summary>
        public Boolean IsClosed {
            // Uses the same null state that CheckDisposed tests.
            get { return this.reader == null; }
        }

        /// <summary>
        /// Gets the number of records affected by the read, which is always -1 (not applicable).
        /// </summary>
        public Int32 RecordsAffected {
            // -1 is the IDataReader value for reads that change no records.
            get { return -1; }
        }

        /// <summary>
        /// Gets the number of fields in the line that has been read to.
        /// </summary>
        public Int32 FieldCount {
            // Reading this does not run Initialize, so before the first Read it is zero.
            get { return this.fieldCount; }
        }

        /// <summary>
        /// Gets the value of the given column by name.
        /// </summary>
        /// <param name="name">The name of the column to query.</param>
        /// <returns>An object containing the value of the column queried in its native type.</returns>
        public Object this[String name] {
            // Name lookup goes through GetOrdinal, which throws IndexOutOfRangeException for an
            // unknown name, and then through the normal range check.
            get { return this.GetValue(this.GetOrdinal(name)); }
        }

        /// <summary>
        /// Gets the value of the given column by index.
        /// </summary>
        /// <param name="i">The index of the column to query.</param>
        /// <returns>An object containing the value of the column queried in its native type.</returns>
        public Object this[Int32 i] {
            // Has the same range and disposal checks as GetValue.
            get { return this.GetValue(i); }
        }

        /// <summary>
        /// Disposes the reader.
        /// </summary>
        public void Dispose() {

            // Do nothing if we aren't valid.
            if (this.reader == null)
                return;

            // Dispose the reader and nullify the variable.
            reader.Dispose();
            // Nulling the reader makes later Dispose calls return early, and makes every other
            // member throw ObjectDisposedException.
            reader = null;

        }

    }

}
