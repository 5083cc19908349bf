/*
 * Receives calls from the COM control as an event sink and forwards each one to its stored
 * delegate, or does nothing when that delegate is null. The event provider creates it, then sets
 * the Advise cookie and exactly one of the two delegates.
 */
namespace DrabeRen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __SecurityCtrl_SinkHelper : __SecurityCtrl
    {
        public __SecurityCtrl_LicenseCheckCompleteEventHandler m_LicenseCheckCompleteDelegate;
        public __SecurityCtrl_LicenseCheckFailedEventHandler m_LicenseCheckFailedDelegate;
        /// <summary>
        /// Advise cookie, 0 until the provider sets it; removal passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;

        internal __SecurityCtrl_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_LicenseCheckCompleteDelegate = null;
            this.m_LicenseCheckFailedDelegate = null;
        }

        public void LicenseCheckComplete()
        {
            if (this.m_LicenseCheckCompleteDelegate != null)
            {
                this.m_LicenseCheckCompleteDelegate();
            }
        }

        /// <summary>
        /// a is passed by reference to the handler, so a handler's change to it is seen by the
        /// caller of this method.
        /// </summary>
        public void LicenseCheckFailed(ref string a)
        {
            if (this.m_LicenseCheckFailedDelegate != null)
            {
                this.m_LicenseCheckFailedDelegate(ref a);
            }
        }
    }
}
