/*
 * One extra field on a sale, held as a name and value string pair.
 */
namespace valsaVia
{
    public interface ICVentaExtra
    {
        string FieldName{get ; set;}
        string FieldValue{get ; set;}

    }

}
