/*
 * Plain holder for one integer type and four string fields.
 */
namespace WindowsFormsApplication1
{
    public class returnread
    {
        public int type;
        public string returnstring;
        public string time1;
        public string time2;
        public string returnvalue;
    }
}
