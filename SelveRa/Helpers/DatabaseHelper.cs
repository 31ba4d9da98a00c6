/*
 * Each call opens a new SQLite connection to the database file in the local data folder, creating
 * that folder first if it is missing.
 */
using System;
using System.IO;
using SQLite;

namespace SelveRa.Helpers
{
    public static class DatabaseHelper
    {
        public static SQLiteConnection GetConnection()
        {
            var pasta = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(pasta);
            return new SQLiteConnection(Path.Combine(pasta, GlobalSettings.DbName));
        }
    }
}
