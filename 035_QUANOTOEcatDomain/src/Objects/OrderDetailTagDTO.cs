/*
 * Carries a tag and an optional ID; the one-argument constructor leaves the ID null.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class OrderDetailTagDTO
    {
        public int? OrderDetailTagID { get; set; }
        public string Tag { get; set; }

        public OrderDetailTagDTO() { }
        public OrderDetailTagDTO(string tag) { Tag = tag; }
    }
}
