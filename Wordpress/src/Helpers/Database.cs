/*
 * Keeps favourite posts in one SQLite table, reached through a connection that is opened on first
 * use and then shared. ConnectionAsync hands out a cached opening task, so every caller awaits the
 * same open and the table exists before any query runs. The public methods add a row, count or
 * look up rows by PostId, and delete a row by its key.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;
using SQLite;

namespace Wordpress.Helpers
{
    /// <summary>
    /// The favourites store: one sqlite file in the app's data folder.
    /// </summary>
    public static class Database
    {
        static readonly object Gate = new();
        static Task<SQLiteAsyncConnection> _connection;
        static string _path;

        /// <summary>
        /// The raw SQL below names the Favorites table and its PostId and Key columns, so those
        /// names must stay in step with that SQL.
        /// </summary>
        public class Favorites
        {
            [PrimaryKey, AutoIncrement]
            public int Key { get; set; }
            public string Title { get; set; }
            public string Image { get; set; }
            public string Content { get; set; }
            public string Author { get; set; }
            public string AuthorPic { get; set; }
            public string Category { get; set; }
            public string CategoryId { get; set; }
            public string PostId { get; set; }
            public DateTime Published { get; set; }
        }

        /// <summary>
        /// One connection (with its table made) per data folder, shared by every caller.
        /// </summary>
        static Task<SQLiteAsyncConnection> ConnectionAsync()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, "Favorites.db3");
            // The lock lets only one caller start OpenAsync. The cache holds the task rather than
            // the connection, so callers that arrive while it is still opening await that same
            // task instead of opening a second connection.
            lock (Gate)
            {
                if (_connection == null || _path != path)
                {
                    _path = path;
                    _connection = OpenAsync(path);
                }
                return _connection;
            }
        }

        static async Task<SQLiteAsyncConnection> OpenAsync(string path)
        {
            var connection = new SQLiteAsyncConnection(path);
            await connection.CreateTableAsync<Favorites>().ConfigureAwait(false);
            return connection;
        }

        public static async Task<int> AddFavoriteAsync<T>(T item) =>
            await (await ConnectionAsync().ConfigureAwait(false)).InsertAsync(item).ConfigureAwait(false);

        /// <summary>
        /// How many stored rows belong to the post.
        /// </summary>
        public static async Task<int> CheckExistAsync(string postId) =>
            await (await ConnectionAsync().ConfigureAwait(false)).ExecuteScalarAsync<int>("SELECT COUNT(*) FROM Favorites WHERE PostId = ?", postId).ConfigureAwait(false);

        /// <summary>
        /// The key of the post's row; 0 when it is not stored.
        /// </summary>
        public static async Task<int> GetKeyByPostIdAsync(string postId) =>
            await (await ConnectionAsync().ConfigureAwait(false)).ExecuteScalarAsync<int>("SELECT Key FROM Favorites WHERE PostId = ?", postId).ConfigureAwait(false);

        /// <summary>
        /// Deletes by primary key and resolves to the number of rows removed, which is 0 when no
        /// row has that key.
        /// </summary>
        public static async Task<int> DeleteOneAsync(int key) =>
            await (await ConnectionAsync().ConfigureAwait(false)).DeleteAsync<Favorites>(key).ConfigureAwait(false);
    }
}
