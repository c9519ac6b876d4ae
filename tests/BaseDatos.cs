/*
 * Drops every user table in the app's SQLite file so each test starts empty. The assembly
 * attribute below turns off xUnit's parallel runs, so tests sharing this one file run one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace consumo_masivo_2019.Tests
{
    /// <summary>The app's database file ($HOME/DbConsumoMasivo.db3), emptied before each test.</summary>
    public static class BaseDatos
    {
        public static string Ruta => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DbConsumoMasivo.db3");

        public static void Vaciar()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Ruta));
            // Names matching sqlite_% are SQLite's own tables and are left alone.
            using (var con = new SQLiteConnection(Ruta, true))
                foreach (var tabla in con.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'").ToList())
                    con.Execute($"DROP TABLE \"{tabla}\"");
        }
    }
}
