namespace QUANOTO.DataAccess.Repository.Helpers;

using System;
using QUANOTO.DataAccess.Repository.Interfaces;

    /// <summary>
    /// Holds the shared data context and service provider used by the cache helpers
    /// </summary>
    public static class CacheDb
{
    /// <summary>
    /// Process-wide state shared by every caller; the last Initialize with a different URI replaces
    /// it for everyone.
    /// </summary>
    public static IDataContext DataContext { get; private set; }
    public static System.IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Initializes the shared cache context. Can be called multiple times;
        /// skipped when the URI already matches.
        /// </summary>
        public static void Initialize(IDataContext dataContext, System.IServiceProvider serviceProvider = null)
        {
            if (dataContext == null) throw new ArgumentNullException(nameof(dataContext));
            // URIs are compared case-insensitively, so a context that differs only in case counts
            // as the same database and does not replace the held one.
            if (DataContext != null && string.Equals(DataContext.URI, dataContext.URI, StringComparison.OrdinalIgnoreCase))
            {
                // Already set to the same database — fill in any missing state from this call
                if (ServiceProvider == null) ServiceProvider = serviceProvider;
                return;
            }
            // A different database replaces both values, including setting the service provider to
            // null when none is passed.
            DataContext = dataContext;
            ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// Throws when Initialize has never been called.
        /// </summary>
        internal static void EnsureInitialized()
    {
            if (DataContext == null)
                throw new InvalidOperationException("CacheDb.Initialize(IDataContext, IServiceProvider) must be called before using UrlHelper/AuthService.");
        }
}
