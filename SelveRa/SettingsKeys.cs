/*
 * Keeps four string values in the plugin's cross-platform settings store, each under its own fixed
 * key. Every getter reads through CrossSettings.Current at call time and returns an empty string
 * if the key was never written. Every setter adds the entry or overwrites the existing one.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SelveRa
{
    public static class SettingsKeys
    {
        private const string UsuarioKey = "usuario";
        /// <summary>
        /// With empty defaults, a missing entry reads as an empty string rather than null, so
        /// callers cannot tell a value never set from one set to empty.
        /// </summary>
        private static readonly string UsuarioDefault = "";
        private const string SenhaKey = "senha";
        private static readonly string SenhaDefault = "";
        private const string NotificationIdKey = "NotificationId";
        private static readonly string NotificationIdDefault = "";
        private const string UuidAppKey = "UuidApp";
        private static readonly string UuidAppDefault = "";

        /// <summary>
        /// The instance is fetched on each access instead of cached, so every property uses
        /// whatever instance the plugin currently reports.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static string Usuario
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(UsuarioKey, UsuarioDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(UsuarioKey, value);
            }
        }

        public static string Senha
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(SenhaKey, SenhaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(SenhaKey, value);
            }
        }

        public static string NotificationId
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(NotificationIdKey, NotificationIdDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(NotificationIdKey, value);
            }
        }

        public static string UuidApp
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(UuidAppKey, UuidAppDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(UuidAppKey, value);
            }
        }
    }
}
