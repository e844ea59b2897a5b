// Stand-in for XNA's Microsoft.Xna.Framework.Storage, the Xbox storage device, which MonoGame
// lacks. There is one device; each container is a folder named after it in this user's local
// application data folder (XDG_DATA_HOME, else ~/.local/share), and its files are real files.
// The selector and the container open at once and call their callbacks.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        static readonly StorageDevice device = new StorageDevice();

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            TaskCompletionSource<StorageDevice> selected = new TaskCompletionSource<StorageDevice>(state);
            selected.SetResult(device);
            if (callback != null) callback(selected.Task);
            return selected.Task;
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        /// <summary>
        /// Each call gets a task of its own, since the game closes the wait handle of the result.
        /// </summary>
        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), displayName);
            Directory.CreateDirectory(folder);
            IAsyncResult result = Task.FromResult(new StorageContainer(folder));
            if (callback != null) callback(result);
            return result;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        public void Dispose()
        {
        }
    }
}
