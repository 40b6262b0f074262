using System;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.RespuestaRelacionAuxiliarProfesional
{
#pragma warning disable
[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaRelacionAuxiliarProfesional/v1_0")]
[System.Xml.Serialization.XmlRootAttribute("RespuestaRelacionAuxiliarProfesional",  Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaRelacionAuxiliarProfesional/v1_0", IsNullable=false)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class tipoRespuestaRelacionAuxiliarProfesional {
    
    private RespuestaAccion.tipoRespuestaOperacion respuestaOperacionField;

    #region Constructors
    public tipoRespuestaRelacionAuxiliarProfesional() {
        this.respuestaOperacionField = new RespuestaAccion.tipoRespuestaOperacion();
    }
    #endregion
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public RespuestaAccion.tipoRespuestaOperacion RespuestaOperacion {
        get {
            return this.respuestaOperacionField;
        }
        set {
            this.respuestaOperacionField = value;
        }
    }
    
    public virtual tipoRespuestaRelacionAuxiliarProfesional Clone() {
        return ((tipoRespuestaRelacionAuxiliarProfesional)(this.MemberwiseClone()));
    }
}

}
