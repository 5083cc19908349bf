/*
 * Groups four public boolean flags and a string path, with no logic.
 */
namespace WindowsFormsApplication1
{
    class simplebuildilngdata
    {
        public bool constructions;
        public bool windows;
        public bool defaulttrigger;
        public bool readinidf;
        public string idfpath;
    }
}
