// Stand-in for Xam.Plugins.Settings, which no registry here serves: the app's settings, kept as JSON
// in a small file in the user's local data folder so that they last from one start to the next.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);

        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new ArquivoSettings();

        private class ArquivoSettings : ISettings
        {
            // Read on each call, so the file follows the local data folder where it is now.
            private static string Arquivo => Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "settings.json");

            private static Dictionary<string, T> Ler<T>() => File.Exists(Arquivo)
                ? JsonConvert.DeserializeObject<Dictionary<string, T>>(File.ReadAllText(Arquivo))
                : new Dictionary<string, T>();

            public T GetValueOrDefault<T>(string key, T defaultValue) =>
                Ler<T>().TryGetValue(key, out var valor) ? valor : defaultValue;

            public bool AddOrUpdateValue<T>(string key, T value)
            {
                var valores = Ler<object>();
                valores[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(Arquivo));
                File.WriteAllText(Arquivo, JsonConvert.SerializeObject(valores));
                return true;
            }
        }
    }
}
