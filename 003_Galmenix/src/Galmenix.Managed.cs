/*
 * Wraps a native data-file handle from the Galmenix32 or Galmenix64 library, picked by process
 * bitness, and exposes the coax records read from it. Load opens the file, then queries the
 * records twice: first to learn the count, then into an array of that size, converting each
 * PkCoaxInfo into a managed CoaxInfo. A zero dfile marks the object as disposed for CheckDisposed,
 * Dispose and the finalizer. Native failures go through LibGalmenix.CheckExceptions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Galmenix
{
    public class DataFile : IDisposable
    {
        internal IntPtr Handle { get { return dfile; } }

        /// <summary>
        /// Returns the same array instance that Load filled, after the disposal check.
        /// </summary>
        public ICollection<CoaxInfo> CoaxInfo { get { CheckDisposed(); return info; } }


        IntPtr dfile;
        CoaxInfo[] info;


        /// <summary>
        /// Takes the already opened native handle; info stays null until Load fills it.
        /// </summary>
        internal DataFile(IntPtr dfile)
        {
            this.dfile = dfile;
        }

        public static DataFile Load(string path, string key)
        {
            IntPtr dfile;

            unsafe
            {
                // Each string gets an explicit NUL terminator and is pinned by fixed, so native
                // code sees a stable C string only while the load call runs.
                fixed (byte* ppath = Encoding.UTF8.GetBytes(path + "\0"))
                fixed (byte* plkey = Encoding.UTF8.GetBytes(key + "\0"))

                    if ((dfile = pkDataFileLoad(ppath, plkey)) == IntPtr.Zero)
                        LibGalmenix.CheckExceptions();
            }

            DataFile fobj = new DataFile(dfile);
            IntPtr result;

            // A null buffer with zero start and count makes the query return the record count; a
            // zero return is passed to CheckExceptions.
            if ((result = pkDataFileQueryCoax(dfile, null, IntPtr.Zero, IntPtr.Zero)) == IntPtr.Zero)
                LibGalmenix.CheckExceptions();

            PkCoaxInfo[] ncoax = new PkCoaxInfo[(long)result];
            // The second call reads from start zero up to the first count; its return value, not
            // the first count, sizes the managed array, so three reported and three written gives
            // three entries.
            if ((result = pkDataFileQueryCoax(dfile, ncoax, IntPtr.Zero, result)) == IntPtr.Zero)
                LibGalmenix.CheckExceptions();

            fobj.info = new CoaxInfo[(long)result];

            for (long n = 0; n < (long)result; n++)
                fobj.info[n] = new CoaxInfo(ref ncoax[n]);

            return fobj;
        }

        internal void CheckDisposed()
        {
            if (dfile == IntPtr.Zero)
                throw new ObjectDisposedException(GetType().FullName);
        }

        public void Dispose()
        {
            // Zeroing dfile before the free makes a second Dispose, or the finalizer after Dispose,
            // a no-op, and makes CheckDisposed throw.
            if (dfile != IntPtr.Zero)
            {
                IntPtr handle = dfile;

                dfile = IntPtr.Zero;

                GC.SuppressFinalize(this);

                if (pkDataFileFree.Invoke(handle) != 0)
                    LibGalmenix.CheckExceptions();
            }
        }

        ~DataFile()
        {
            // The finalizer frees the handle directly, so a failed native free does not throw on
            // the finalizer thread.
            if (dfile != IntPtr.Zero)
                pkDataFileFree.Invoke(dfile);
        }

        #region Loader
        [SuppressUnmanagedCodeSecurity, UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        unsafe delegate IntPtr PkDataFileLoad(byte* path, byte* lkey);
        /// <summary>
        /// Static initialisation binds the delegate once to the 32-bit or 64-bit import, so callers
        /// use one name whatever the process bitness; free and query follow the same pattern.
        /// </summary>
        static unsafe PkDataFileLoad pkDataFileLoad = Environment.Is64BitProcess ? new PkDataFileLoad(pkDataFileLoad_64) : new PkDataFileLoad(pkDataFileLoad_32);

        [DllImport("Galmenix32.dll", EntryPoint = "pkDataFileLoad"), SuppressUnmanagedCodeSecurity]
        static extern unsafe IntPtr pkDataFileLoad_32(byte* path, byte* lkey);
        [DllImport("Galmenix64.dll", EntryPoint = "pkDataFileLoad"), SuppressUnmanagedCodeSecurity]
        static extern unsafe IntPtr pkDataFileLoad_64(byte* path, byte* lkey);
        #endregion
        #region Free
        [SuppressUnmanagedCodeSecurity, UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        delegate Int32 PkDataFileFree(IntPtr dfile);
        static PkDataFileFree pkDataFileFree = Environment.Is64BitProcess ? new PkDataFileFree(pkDataFileFree_64) : new PkDataFileFree(pkDataFileFree_32);

        [DllImport("Galmenix32.dll", EntryPoint = "pkDataFileFree"), SuppressUnmanagedCodeSecurity]
        static extern Int32 pkDataFileFree_32(IntPtr dfile);
        [DllImport("Galmenix64.dll", EntryPoint = "pkDataFileFree"), SuppressUnmanagedCodeSecurity]
        static extern Int32 pkDataFileFree_64(IntPtr dfile);
        #endregion
        #region Query Coax
        [SuppressUnmanagedCodeSecurity, UnmanagedFunctionPointerAttribute(CallingConvention.Winapi)]
        delegate IntPtr PkDataFileQueryCoax(IntPtr dfile, [Out]PkCoaxInfo[] coax, IntPtr start, IntPtr count);
        static PkDataFileQueryCoax pkDataFileQueryCoax = Environment.Is64BitProcess ? new PkDataFileQueryCoax(pkDataFileQueryCoax_64) : new PkDataFileQueryCoax(pkDataFileQueryCoax_32);

        [DllImport("Galmenix32.dll", EntryPoint = "pkDataFileQueryCoax"), SuppressUnmanagedCodeSecurity]
        static extern IntPtr pkDataFileQueryCoax_32(IntPtr dfile, [Out]PkCoaxInfo[] coax, IntPtr start, IntPtr count);
        [DllImport("Galmenix64.dll", EntryPoint = "pkDataFileQueryCoax"), SuppressUnmanagedCodeSecurity]
        static extern IntPtr pkDataFileQueryCoax_64(IntPtr dfile, [Out]PkCoaxInfo[] coax, IntPtr start, IntPtr count);
        #endregion
    }
}
