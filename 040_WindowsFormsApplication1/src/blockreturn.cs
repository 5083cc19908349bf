/*
 * Groups two boolean flags and one integer into a public record.
 */
namespace WindowsFormsApplication1
{
    public class blockreturn
    {
        public bool bswitch;
        public int inum;
        public bool direction;
    }
}
