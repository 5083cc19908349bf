/*
 * A Fan specialisation that adds a single settable Width value.
 */
namespace QUANOTO.Domain.Objects
{
    public class Plenum : Fan
    {
        public double Width
        {
            get;
            set;
        }
    }
}
