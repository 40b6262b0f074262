/*
 * Contract for six free-form auxiliary string slots on a sale, each readable and writable.
 */
using System;

namespace valsaVia

{
    public interface ICVentaAux
    {
         String aux1{get ; set;}
         String aux2{get ; set;}
         String aux3{get ; set;}
         String aux4{get ; set;}
         String aux5{get ; set;}
         String aux6{get ; set;}
    }
}
