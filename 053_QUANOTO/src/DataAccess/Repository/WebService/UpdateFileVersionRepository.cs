/*
 * Talks to the update-file-versioning endpoints through the injected IEcatHttpService. AddPatch
 * and every getter call the service directly. AddFileDefinitions and AddPatchFiles instead wrap
 * their data in a command envelope with a new Guid, a UTC timestamp and the target URI, put it in
 * a PostTask, and pass it to FileHelper.CreateFile. They then return a completed task. Non-success
 * HTTP status codes never throw: AddPatch returns -1, and each getter returns an empty or
 * placeholder value.
 */
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DBUpdateContracts.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;

namespace QUANOTO.DataAccess.Repository.WebService
{
    public class UpdateFileVersionRepository : IUpdateFileVersionRepository
    {
        /// <summary>
        /// Every remote call goes through this service; it is set once in the constructor.
        /// </summary>
        private readonly IEcatHttpService _ecatHttpService = null;
        public UpdateFileVersionRepository(IEcatHttpService ecatHttpService)
        {
            _ecatHttpService = ecatHttpService;
        }
        public Task AddFileDefinitions(List<FileDefinition> fileDefinitions, CancellationToken token)
        {
            // The relative URI is stored in the envelope, so the target endpoint travels with the
            // saved command.
            const string _uri = "api/updatefileversioning/AddFileDefinitions";
            var submitFileDefinitions = new SubmitFileDefinitions
            {
                CommandId = Guid.NewGuid(),
                TimeStamp = DateTime.UtcNow,
                URI = _uri,
                FilesDefinitions = fileDefinitions
            };
            var postTask = new PostTask()
            {
                PostTaskEnum = PostTaskEnum.SubmitFileDefinitions,
                PayLoad = submitFileDefinitions,
                TimeStamp = DateTime.UtcNow
            };

            FileHelper.CreateFile(postTask);
            // Nothing is awaited, so an exception from CreateFile is thrown synchronously to the
            // caller rather than through the returned task.
            return Task.CompletedTask;
        }

        public async Task<int> AddPatch(Patch patch, CancellationToken token)
        {
            const string _uri = "api/updatefileversioning/AddPatch";
            // Unlike the two Add methods that go through FileHelper, the patch is posted to the
            // service right away.
            var result = await _ecatHttpService.Post(_uri, patch, token);
            if (result.IsSuccessStatusCode)
            {
                var response = await result.Content.ReadAsStringAsync();
                // The success body is parsed as an integer, for example "42" gives 42; a
                // non-numeric body makes Convert throw.
                return Convert.ToInt32(response);
            }
            // -1 marks a non-success status, so it must not be read as an id.
            return -1;
        }

        public Task AddPatchFiles(List<PatchFile> patchFiles, CancellationToken token)
        {
            const string _uri = "api/updatefileversioning/AddPatchFiles";
            // Same envelope pattern as AddFileDefinitions, but with SubmitPatchFiles and its
            // matching PostTaskEnum.
            var submitPatchFiles = new SubmitPatchFiles
            {
                CommandId = Guid.NewGuid(),
                TimeStamp = DateTime.UtcNow,
                URI = _uri,
                PatchFiles = patchFiles
            };
            var postTask = new PostTask()
            {
                PostTaskEnum = PostTaskEnum.SubmitPatchFiles,
                PayLoad = submitPatchFiles,
                TimeStamp = DateTime.UtcNow
            };

            FileHelper.CreateFile(postTask);
            return Task.CompletedTask;
        }

        public async Task<List<FileDefinition>> GetFileDefinitions(CancellationToken token)
        {
            const string _uri = "api/updatefileversioning/GetFileDefinitions";
            var result = await _ecatHttpService.Get(_uri, token);
            if (result.IsSuccessStatusCode)
            {
                var response = result.Content.ReadAsStringAsync().Result;
                // Json.NET deserializes the body; on a non-success status the caller gets an empty
                // list, so "no definitions" and "request failed" look alike.
                return JsonConvert.DeserializeObject<List<FileDefinition>>(response);
            }
            return new List<FileDefinition>();
        }

        public async Task<Patch> GetPatchByVersions(int releaseversion, int majorVersion, int minorVersion, CancellationToken token)
        {
            // The versions become path segments, for example 3, 1, 7 gives
            // .../GetPatchByVersions/3/1/7.
            var _uri = $"api/updatefileversioning/GetPatchByVersions/{releaseversion}/{majorVersion}/{minorVersion}";
            var result = await _ecatHttpService.Get(_uri, token);
            if (result.IsSuccessStatusCode)
            {
                var response = result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Patch>(response);
            }
            // A default Patch stands for failure, so callers must tell it apart from a real patch
            // by its contents.
            return new Patch();
        }

        public async Task<PatchFile> GetPatchFileByFileDefinitionId(int fileDefinitionId, CancellationToken token)
        {
            var _uri = $"api/updatefileversioning/GetPatchFileByFileDefinitionId/{fileDefinitionId}";
            var result = await _ecatHttpService.Get(_uri, token);
            if (result.IsSuccessStatusCode)
            {
                var response = result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<PatchFile>(response);
            }
            // The placeholder has an empty FileUrl and ZipPassword instead of null, so callers can
            // test FileUrl for emptiness.
            return new PatchFile() { FileUrl = string.Empty, ZipPassword = string.Empty };
        }

        public async Task<List<PatchFile>> GetPatchFiles(CancellationToken token)
        {
            const string _uri = "api/updatefileversioning/GetPatchFiles";
            var result = await _ecatHttpService.Get(_uri, token);
            if (result.IsSuccessStatusCode)
            {
                var response = result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<PatchFile>>(response);
            }
            // Failure yields a one-item list holding a placeholder, so a count of 1 does not prove
            // a real file exists; check FileUrl.
            return new List<PatchFile>(1) { new PatchFile() { FileUrl = string.Empty, ZipPassword = string.Empty } };
        }

        public async Task<List<PatchFile>> GetPatchFilesByPatchId(int patchId, CancellationToken token)
        {
            var _uri = $"api/updatefileversioning/GetPatchFilesByPatchId/{patchId}";
            var result = await _ecatHttpService.Get(_uri, token);
            if (result.IsSuccessStatusCode)
            {
                var response = result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<PatchFile>>(response);
            }
            // Same placeholder rule as GetPatchFiles.
            return new List<PatchFile>(1) { new PatchFile() { FileUrl = string.Empty, ZipPassword = string.Empty } };
        }

        public async Task<EcatVersion> GetEcatVersionAsync(CancellationToken token = default)
        {
            var response = await _ecatHttpService.Get("api/ecatversion", token);
            if (response.IsSuccessStatusCode)
            {
                // Unlike the other getters, the body is read and deserialized in one awaited step;
                // a non-success status gives a default EcatVersion.
                return await response.Content.ReadAsAsync<EcatVersion>();
            }
            return new EcatVersion();
        }
    }
}
