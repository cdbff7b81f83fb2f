// Stand-in for Microsoft.Xna.Framework.Storage: the console's storage device is replaced by a
// folder on disk that really holds the files. Each container is a folder named after it under
// the saves folder: $VALISGF_SAVE_DIR if set (tests point it at a temporary folder), else
// ValisGF/Saves under the user's local application data folder.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>An operation that has already finished when it is handed out.</summary>
    class CompletedResult : IAsyncResult
    {
        readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

        public CompletedResult(object state, object value)
        {
            AsyncState = state;
            Value = value;
        }

        public object Value { get; }
        public object AsyncState { get; }
        public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }

    public sealed class StorageDevice
    {
        static readonly StorageDevice theDevice = new StorageDevice();

        static string SavesFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("VALISGF_SAVE_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(
                        Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                        "ValisGF", "Saves");
                return folder;
            }
        }

        /// <summary>Selects the one device and calls the callback at once.</summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            IAsyncResult result = new CompletedResult(state, theDevice);
            if (callback != null) callback(result);
            return result;
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(SavesFolder, displayName);
            Directory.CreateDirectory(folder);
            IAsyncResult result = new CompletedResult(state, new StorageContainer(folder));
            if (callback != null) callback(result);
            return result;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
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

        // Files are opened without locking others out, as on the console: a stream the game
        // leaves open does not stop a later save or load.
        public Stream CreateFile(string file)
        {
            return OpenFile(file, FileMode.Create);
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return new FileStream(Path.Combine(folder, file), mode, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
        }

        public void Dispose()
        {
        }
    }
}
