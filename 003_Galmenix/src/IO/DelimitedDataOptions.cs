namespace Galmenix.IO {
    using System;

    /// <summary>
    /// Defines configuration information used to construct the delimited data reader/writer.
    /// </summary>
    public sealed class DelimitedDataOptions : ICloneable {
         
        /// <summary>
        /// Gets or sets the character used to delimit fields (comma by default).
        /// </summary>
        public Char Delimiter { get; set; }

        /// <summary>
        /// Gets or sets the character used to represent the beginning and end of a quoted expression (double quote by default).
        /// </summary>
        public Char QuoteChar { get; set; }

        /// <summary>
        /// Gets or sets the character used to escape a quote character already in a quotation block (double quote by default).
        /// </summary>
        /// <remarks>
        /// Per RFC-4180, <see cref="QuoteChar"/> should be used in this case, so the default value of this field is <see cref="QuoteChar"/>.
        /// </remarks>
        public Char EscapeChar { get; set; }

        /// <summary>
        /// Gets or sets the character used to prefix a commented line (number sign by default).
        /// </summary>
        public Char CommentChar { get; set; }

        /// <summary>
        /// Gets or sets whether to ignore whitespace between delimiters or quotes (generally a good idea to set to true, and is true by default).
        /// </summary>
        public Boolean TrimUnquoted { get; set; }

        /// <summary>
        /// Gets or sets whether the file has a header line (false by default).
        /// </summary>
        public Boolean HasHeaderLine { get; set; }

        /// <summary>
        /// Constructs a new set of options using the default construction mechanics.
        /// </summary>
        public DelimitedDataOptions() {
            // Defaults follow the common comma-separated convention, with a doubled quote as the
            // escape for a quote inside quotes.
            this.Delimiter = ',';
            this.QuoteChar = '"';
            // Setting the escape character equal to the quote character selects the reader's
            // doubled-quote path. Any other value makes the reader take the next character
            // literally.
            this.EscapeChar = '"';
            // The reader treats this character as the start of a comment anywhere outside quotes,
            // not only at the start of a line.
            this.CommentChar = '#';
            this.TrimUnquoted = true;
            // By default the first line is read as data, and GetName returns an empty string for
            // every ordinal.
            this.HasHeaderLine = false;
        }

        /// <summary>
        /// Constructs a deep copy of the instance.
        /// </summary>
        /// <returns>A <see cref="DelimitedDataOptions"/> initialized with the same field values of the instance; not null.</returns>
        public DelimitedDataOptions Clone() {
            // All the members are value types, so a memberwise copy is already fully independent
            // of the original.
            return this.MemberwiseClone() as DelimitedDataOptions;
        }

        /// <summary>
        /// Constructs a deep copy of the instance.
        /// </summary>
        /// <returns>A <see cref="DelimitedDataOptions"/> initialized with the same field values of the instance; not null.</returns>
        Object ICloneable.Clone() {
            // Explicit interface implementation; it returns the same copy as the typed Clone.
            return this.Clone();
        }

    }

}
