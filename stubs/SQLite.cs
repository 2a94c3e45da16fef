// Stand-in for System.Data.SQLite: only the members PageCacheDatabase calls, each handed on to
// Mono.Data.Sqlite (Debian's libmono-sqlite4.0-cil), which loads under Mono on every platform.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    internal sealed class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SQLiteTransaction BeginTransaction()
        {
            return new SQLiteTransaction(Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    internal sealed class SQLiteTransaction : IDisposable
    {
        private readonly SqliteTransaction inner;

        internal SQLiteTransaction(SqliteTransaction inner)
        {
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
        }

        public void Rollback()
        {
            inner.Rollback();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    internal sealed class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;

        public SQLiteCommand(SQLiteConnection connection)
        {
            inner = connection.Inner.CreateCommand();
        }

        public string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        public int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return inner.ExecuteScalar();
        }

        public SQLiteDataReader ExecuteReader()
        {
            return new SQLiteDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    internal sealed class SQLiteDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SQLiteDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool HasRows
        {
            get { return inner.HasRows; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public bool GetBoolean(int i)
        {
            return inner.GetBoolean(i);
        }

        public DateTime GetDateTime(int i)
        {
            return inner.GetDateTime(i);
        }

        public double GetDouble(int i)
        {
            return inner.GetDouble(i);
        }

        public int GetInt32(int i)
        {
            return inner.GetInt32(i);
        }

        public long GetInt64(int i)
        {
            return inner.GetInt64(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
