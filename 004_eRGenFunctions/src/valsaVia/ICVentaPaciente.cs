/*
 * Patient on a sale, with cip, nombre, tsi and cite as plain strings.
 */
namespace valsaVia
{
    public interface ICVentaPaciente
    {
        string cip { get; set; }
        string nombre { get; set; }
        string tsi { get; set; }
        string cite { get; set; }        
    }
}
