/*
 * Extends IStorage with an upload that reports ProgressTask updates through IProgress, takes a
 * ProgressTask args value and accepts a CancellationToken.
 */
using Pellanex.Core.Progress;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Pellanex.Core.Storage
{
    #region Interfaces

    public interface IStorageWithProgress : IStorage
    {
        /// <summary>
        /// Unlike UploadFileAsync, the second parameter here is named filename rather than guid.
        /// </summary>
        Task<bool> UploadFileAsyncWithProgress(string containername, string filename, string data, IProgress<ProgressTask> progress, ProgressTask args, CancellationToken token);
    }

    #endregion Interfaces
}
