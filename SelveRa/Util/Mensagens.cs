namespace SelveRa.Util
{
    // Names of the MessagingCenter messages between the view models.
    public static class Mensagens
    {
        // Sent by the side menu with the MenuModel that the web page opens.
        public const string AbrirPagina = "AbrirPagina";
    }
}
