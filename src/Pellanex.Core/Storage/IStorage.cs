/*
 * Container-based file storage with async upload, download to bytes or to a file, and delete; each
 * call except the byte download returns a bool result.
 */
using System.Threading.Tasks;

namespace Pellanex.Core.Storage
{
	#region Interfaces

	public interface IStorage
	{
		Task<bool> UploadFileAsync(string containername, string guid, string data);
		Task<byte[]> DownloadBytesAsync(string containername, string guid);
		Task<bool> DownloadFileAsync(string containername, string guid, string filename);
		/// <summary>
		/// This takes a filename where the other methods take a guid as the item key.
		/// </summary>
		Task<bool> DeleteFileAsync(string containername, string filename);
	}

	#endregion Interfaces
}
