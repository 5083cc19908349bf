/*
 * Holds a Number and a Text string; the protected constructor leaves Create as the way to build
 * one outside subclasses.
 */
namespace QUANOTO.Domain.Objects
{
    public class Spa
    {
        protected Spa() { }

        public string Number { get; set; }

        public string Text { get; set; }

        public static Spa Create(string number, string text)
        {
            var spa = new Spa
            {
                Number = number,
                Text = text
            };

            return spa;
        }
    }
}
