/*
 * A side-menu entry: the title shown and the portal path added to the base address.
 */
namespace SelveRa.Models
{
    public class MenuModel
    {
        public string Nome { get; set; }
        public string Url { get; set; }
    }
}
