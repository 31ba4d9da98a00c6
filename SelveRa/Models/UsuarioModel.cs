/*
 * Filled by Newtonsoft from the login JSON, whose lowercase keys match these properties
 * case-insensitively; Notificacoes also drives WebViewModel's notification icon.
 */
using System.Collections.Generic;

namespace SelveRa.Models
{
    // The portal's answer to a login.
    public class UsuarioModel
    {
        public string Session { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public string Foto { get; set; }
        public int Notificacoes { get; set; }
        public List<MenuModel> Menu { get; set; }
    }
}
