/*
 * Holds app-wide constants and builds the store link once, when the static class is first used, by
 * checking the running platform.
 */
using System;
using Xamarin.Forms;
namespace SelveRa
{
   public static class GlobalSettings
    {
        public const string cliente = "4";
        public const string WebServerUrl = "https://portal.example/campus/";
        public const int versao = 3;
        public const string AppName = "CampusApp";
        public const string DbName = "CampusApp";
        /// <summary>
        /// Any platform other than Android gets the second link, not only iOS.
        /// </summary>
        public static Uri StoreLink =
            Device.RuntimePlatform == "Android" ?
            new Uri("https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID") :
            new Uri("https://apps.apple.com/br/app/campus-app/YOUR_IOS_APP_ID");
    }
}
