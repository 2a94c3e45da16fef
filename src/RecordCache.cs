using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The records of the database in memory, by ascending id, for the record list and the form.
/// Jobs change it on worker threads while the list reads it on the UI thread, so every member
/// takes the lock.
/// </summary>
internal sealed class RecordCache
{
    private readonly object syncLock = new object();

    private readonly PageCacheDatabase database = PageCacheDatabase.GetInstance();

    private SortedDictionary<long, CacheEntry> entries;

    // Loaded at first use, once the form has opened and upgraded the database; null loads as empty.
    private SortedDictionary<long, CacheEntry> GetEntries()
    {
        if (this.entries == null)
        {
            Dictionary<long, CacheEntry> pages = this.database.LoadAllPages();
            this.entries = pages == null ? new SortedDictionary<long, CacheEntry>() : new SortedDictionary<long, CacheEntry>(pages);
        }
        return this.entries;
    }

    internal List<long> GetIds()
    {
        lock (this.syncLock)
        {
            return new List<long>(GetEntries().Keys);
        }
    }

    internal int GetCount()
    {
        lock (this.syncLock)
        {
            return GetEntries().Count;
        }
    }

    // null for an unknown id.
    internal CacheEntry this[long id]
    {
        get
        {
            lock (this.syncLock)
            {
                CacheEntry entry;
                GetEntries().TryGetValue(id, out entry);
                return entry;
            }
        }
    }

    // Removes the record's rows and files.
    internal bool Delete(long id)
    {
        lock (this.syncLock)
        {
            if (!this.database.DeletePage(id))
            {
                return false;
            }
            GetEntries().Remove(id);
            return true;
        }
    }

    // An edited record. On failure the cached object still holds the unsaved edits, so the cache
    // is read again from the database.
    internal bool SaveRecord(CacheEntry entry)
    {
        lock (this.syncLock)
        {
            if (this.database.UpdatePage(entry))
            {
                GetEntries()[entry.Id] = entry;
                return true;
            }
            this.entries = null;
            return false;
        }
    }

    // A new record with its run and chart.
    internal bool SaveRecordWithChart(CacheEntry entry, ProcessingState state, Image chart)
    {
        lock (this.syncLock)
        {
            if (!this.database.SavePage(ref entry, state, chart))
            {
                return false;
            }
            GetEntries()[entry.Id] = entry;
            return true;
        }
    }
}
