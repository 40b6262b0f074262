/*
 * Doctor on a sale: collegiate number and name, both plain strings.
 */
namespace valsaVia
{
    public interface ICVentaMedico
    {
        string numcolegiado { get; set; }
        string nombre { get; set; }

    }
}
