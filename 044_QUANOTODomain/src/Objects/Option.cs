/*
 * Holds a value that may be absent, tagged Some or None and built only through CreateSome and
 * CreateNone. HasValue and Value treat a Some holding null as empty and return default(T), while
 * TryValue's result follows the tag alone.
 */
namespace QUANOTO.Domain.Objects
{
    public class Option<T>
    {
        private readonly OptionType tag;
        private T value;

        protected Option() { tag = OptionType.None; }
        protected Option(T value)
        {            
            tag = OptionType.Some;
            this.value = value;
        }

        public T Value => HasValue ? this.value : default(T);
        public bool HasValue => this.value != null && this.tag == OptionType.Some;

        public bool TryValue(out T value)
        {
            value = Value;
            return this.tag == OptionType.Some;
        }

        public static Option<T> CreateSome(T value)
        {
            return new Option<T>(value);
        }
        public static Option<T> CreateNone()
        {
            return new Option<T>();
        }
    }
}
