/*
 * Plain data holder with a public constructor and four settable properties: ID, Number,
 * LongviewNumber and Description.
 */
namespace QUANOTO.Domain.Objects
{
    public class Part
    {
        public Part()
        {

        }

        public long ID { get; set; }
        public string Number { get; set; }
        public string LongviewNumber { get; set; }
        public string Description { get; set; }
    }
}
