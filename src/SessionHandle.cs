using System.IO;

/// <summary>
/// The current data folder; the loaded text is kept in a file there. Jobs write it from worker
/// threads, hence the lock.
/// </summary>
internal sealed class SessionHandle
{
    private readonly object syncLock = new object();

    private string folder;

    // Makes path the current data folder, creating it when missing; "" leaves none open.
    internal void Open(string path)
    {
        lock (this.syncLock)
        {
            this.folder = null;
            if (!string.IsNullOrEmpty(path))
            {
                Directory.CreateDirectory(path);
                this.folder = path;
            }
        }
    }

    internal void UpdateText(string text)
    {
        lock (this.syncLock)
        {
            if (this.folder != null)
            {
                File.WriteAllText(Path.Combine(this.folder, "session.txt"), text);
            }
        }
    }
}
