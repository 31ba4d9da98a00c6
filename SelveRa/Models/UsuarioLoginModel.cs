using SQLite;

namespace SelveRa.Models
{
    // A saved login, listed on SelecionarUsuario.
    public class UsuarioLoginModel
    {
        [PrimaryKey]
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public string FullPathFoto { get; set; }
        // Unread notifications at its last login.
        public int Badge { get; set; }
    }
}
