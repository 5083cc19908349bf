using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DBUpdateContracts.Models;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// Provides methods to store and retrieve supported file versions for QUANOTO products.
    /// </summary>
    /// <remarks>This interface defines operations for managing file version information associated
    /// with QUANOTO machines. Implementations are responsible for persisting and retrieving the supported file versions,
    /// which can be useful for software updates, compatibility checks, or audit purposes. All methods may throw
    /// exceptions if the underlying storage is unavailable or inaccessible; callers should handle potential
    /// exceptions.</remarks>
    public interface IUpdateFileVersionRepository
    {
        /// <summary>
        /// Asynchronously adds a collection of file definitions to the repository or data source.
        /// </summary>
        /// <param name="fileDefinitions">A list of file definitions to be added. Cannot be null. Each item specifies the properties of a file to
        /// register.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous add operation.</returns>
        Task AddFileDefinitions(List<FileDefinition> fileDefinitions, CancellationToken token);
        /// <summary>
        /// Asynchronously adds a new patch to the data store and returns the identifier of the newly created patch.
        /// </summary>
        /// <param name="patch">The patch object containing the information to be added. Cannot be null.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous add operation. The task result contains the unique identifier
        /// assigned to the newly added patch.</returns>
        Task<int> AddPatch(Patch patch, CancellationToken token);
        /// <summary>
        /// Asynchronously adds a collection of patch files to the repository.
        /// </summary>
        /// <param name="patchFiles">A list of patch files to be added. Cannot be null. Each item must contain valid patch file information.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous add operation.</returns>
        Task AddPatchFiles(List<PatchFile> patchFiles, CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves a list of supported file versions.
        /// </summary>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of supported file version
        /// objects.</returns>
        Task<List<FileDefinition>> GetFileDefinitions(CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves a patch that matches the specified release, major, and minor version numbers.
        /// </summary>
        /// <param name="releaseversion">The release version number of the patch to retrieve.</param>
        /// <param name="majorVersion">The major version number of the patch to retrieve.</param>
        /// <param name="minorVersion">The minor version number of the patch to retrieve.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the matching patch if found;
        /// otherwise, null.</returns>
        Task<Patch> GetPatchByVersions(int releaseversion, int majorVersion, int minorVersion, CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves the patch file associated with the specified file definition identifier.
        /// </summary>
        /// <param name="fileDefinitionId">The unique identifier of the file definition whose patch file is to be retrieved.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the patch file if found;
        /// otherwise, null.</returns>
        Task<PatchFile> GetPatchFileByFileDefinitionId(int fileDefinitionId, CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves all patch files.
        /// </summary>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of patch files.</returns>
        Task<List<PatchFile>> GetPatchFiles(CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves the list of patch files associated with the specified patch identifier.
        /// </summary>
        /// <param name="patchId">The unique identifier of the patch whose associated patch files are to be retrieved.</param>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of patch files
        /// associated with the specified patch identifier. The list is empty if no patch files are found.</returns>
        Task<List<PatchFile>> GetPatchFilesByPatchId(int patchId, CancellationToken token);
        /// <summary>
        /// Asynchronously retrieves the ECAT version information.
        /// </summary>
        /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the ECAT version information for
        /// the current context.</returns>
        Task<EcatVersion> GetEcatVersionAsync(CancellationToken token = default);
    }
}
