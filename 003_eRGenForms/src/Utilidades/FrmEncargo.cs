/*
 * Windows Forms dialog that captures one customer order (encargo) for a single article and hands
 * it back to its caller as XML through EncargoRealizado. On load it fills the seller, client,
 * state and situation lists from SQL Server queries. It preselects the seller and client supplied
 * by the caller, and lets the user either pick a registered client or switch to a pass-through
 * client panel with name, phone and email. Aceptar and Pedir record their orders in the encargo
 * object (Pedir first when both apply), and the caller reads that object after the form closes.
 * Printing builds a receipt from configured header and footer lines, either as a structured ticket
 * object or as a plain text file that is later queued to the ticket printer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using eRGenForms.Clases;
using System.IO;
using eRGenFunctions;
using valsaVia.Configuracion;
using Minetra.eRGenCommons;
using valsaVia.Tools;
using System.Text.RegularExpressions;

namespace eRGenForms.Utilidades
{
    #region Clase FrmEncargo
    /// <summary>
    /// Form state lives in private fields shared across the handlers. The encargo object is created
    /// in Load, filled from the controls by rellenarEncargo and read by the caller through
    /// EncargoRealizado. _informacionMedicamento holds the article last resolved and feeds both
    /// ticket builders.
    /// </summary>
    public class FrmEncargo : Form
    {

        #region Campos

        /// <summary>
        /// Display order matters because rellenarEncargo stores the selected index as the state
        /// code, so "Encargado" is 0 and "Anulado" is 4. Reordering or inserting entries changes
        /// the codes sent to the caller.
        /// </summary>
        private string[] _estados = new string[] { "Encargado", "Pedido", "Recibido", "Dispensado", "Anulado" };
        /// <summary>
        /// Printed after "Encargo Nro" in both ticket headers; it starts empty.
        /// </summary>
        private string numEncargo = string.Empty;
        private string _nombrePaciente = string.Empty;
        /// <summary>
        /// Text file under the machine-wide application data folder. CrearTicket deletes and
        /// rewrites it line by line, PrintTicket queues it to the printer, and TicketEncargo passes
        /// it to the ticket generator. Being static, every instance of the form shares this one
        /// path.
        /// </summary>
        private static string PATH_DEFAULT_PRINTER_FILE = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Farmatic\\eRPrinter.txt";
        /// <summary>
        /// Print pool that PrintTicket adds jobs to; exposed through CompImpresion so the caller
        /// can supply or read it.
        /// </summary>
        private PrintUtilsNet.Printing _compImpresion = new PrintUtilsNet.Printing();
        /// <summary>
        /// Seller supplied by the caller. obtenerVendedores preselects the row whose IdVendedor
        /// equals its IDVendedor, and both ticket headers print its id and name.
        /// </summary>
        private valsaVia.CConfigVendedor _vendedor = new valsaVia.CConfigVendedor();
        /// <summary>
        /// Client supplied by the caller; a non-empty IDCliente makes SeleccionarClienteVentas
        /// preselect that client in comboCliente.
        /// </summary>
        private valsaVia.CConfigCliente _Cliente = new valsaVia.CConfigCliente();

        /// <summary>
        /// Article last resolved, either by obtenerProducto from the typed code or by the search
        /// dialog. Both ticket builders read its Codigo and Descripcion, so it must be set before
        /// printing.
        /// </summary>
        private valsaVia.CMedicineBasicInfo _informacionMedicamento;
        /// <summary>
        /// Set by CrearTicket from the per-machine accents parameter, and true only when that value
        /// reads TRUE in any letter case. AppendText reads it to decide whether accents are
        /// stripped before writing.
        /// </summary>
        private bool _supportedAccents;
        /// <summary>
        /// Window geometry loaded from the registry in Load and saved back in FormClosing.
        /// </summary>
        private CPosition FormPosition;

        /// <summary>
        /// Order under construction. It is null after a plain cancel, which makes EncargoRealizado
        /// return an empty string.
        /// </summary>
        private eRGenForms.Clases.Encargo encargo;

        private string _codigoProducto;
        private bool _preciosMaximos;
        private string _cadConexionBD;
        private string _CodigoABuscar;
        private string _DescripcionABuscar;
        /// <summary>
        /// Optional ordering for the article search; when it is null the search form is built with
        /// the overload that takes no ordering.
        /// </summary>
        private valsaVia.CConfigParametros.SelectOrderConjuntos? _SelectOrderConjuntos;

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DateEdit dateFechaEncargo;
        private System.Windows.Forms.Label lblFechaEncargo;
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.ComboBox comboVendedor;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.ComboBox comboCliente;
        private DevExpress.XtraEditors.SimpleButton btnBuscarCliente;
        private DevExpress.XtraEditors.SimpleButton btnBuscarArticulo;
        private DevExpress.XtraEditors.SimpleButton btnClientePaso;
        private System.Windows.Forms.TextBox txtCodigoArticulo;
        private System.Windows.Forms.Label lblCodigoArticulo;
        private System.Windows.Forms.Label lblDescripcion;
        private System.Windows.Forms.TextBox txtDescripcion;
        private System.Windows.Forms.Label lblUnidades;
        private System.Windows.Forms.TextBox txtUnidades;
        private System.Windows.Forms.Label lblFechaEntrega;
        private DevExpress.XtraEditors.DateEdit dateFechaEntrega;
        private System.Windows.Forms.ComboBox comboEstado;
        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.Label lblEntregaACuenta;
        private System.Windows.Forms.ComboBox comboSituacion;
        private System.Windows.Forms.Label lblSituacion;
        private DevExpress.XtraEditors.CheckEdit checkReservarUnidades;
        private DevExpress.XtraEditors.CheckEdit checkEntregaReceta;
        private System.Windows.Forms.Label lblObservaciones;
        private System.Windows.Forms.RichTextBox txtObservaciones;
        private System.Windows.Forms.GroupBox groupBox1;
        internal DevExpress.XtraEditors.SimpleButton sBtnPrinter;
        private DevExpress.XtraEditors.CheckEdit checkImprimirObs;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.TextEdit txtEntregaACuenta;
        private System.Windows.Forms.Panel panelCliente1;
        private System.Windows.Forms.Panel panelAbajo;
        private System.Windows.Forms.Panel panelCliente2;
        private System.Windows.Forms.TextBox txtCliente2;
        private System.Windows.Forms.Label lblClientePaso;
        private DevExpress.XtraEditors.SimpleButton btnClienteFarmatic;
        private DevExpress.XtraEditors.CheckEdit checkEmail;
        private DevExpress.XtraEditors.CheckEdit checkSMS;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblTelf;
        private DevExpress.XtraEditors.TextEdit txtEmail2;
        private DevExpress.XtraEditors.TextEdit txtMovil2;
        internal DevExpress.XtraEditors.SimpleButton sBtnPedir;
        private DevExpress.XtraEditors.TextEdit txtDiasRecodiga;
        private System.Windows.Forms.Label lblDiasRecogida;

        #endregion

        #region Propiedades

        /// <summary>
        /// Name from the caller. SeleccionarClienteVentas uses it to match a registered client or,
        /// failing that, to start pass-through mode with this name.
        /// </summary>
        public string NombrePaciente
        {
            get { return _nombrePaciente; }
            set { _nombrePaciente = value; }
        }


        /// <summary>
        /// Article code from the caller; Load copies it into the code box only when it has at least
        /// six characters.
        /// </summary>
        public String CodigoProducto
        {
            get { return _codigoProducto; }
            set { _codigoProducto = value; }
        }

        /// <summary>
        /// Passed unchanged to the article search form.
        /// </summary>
        public virtual bool PreciosMaximos
        {
            get { return _preciosMaximos; }
            set { _preciosMaximos = value; }
        }

        public String CadConexionBD
        {
            get
            {
                // Lazily falls back to the last login connection string whenever no value, or an
                // empty one, was set, and caches it for later calls.
                if (String.IsNullOrEmpty(_cadConexionBD))
                {
                    _cadConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
                }
                return _cadConexionBD;
            }
            set { _cadConexionBD = value; }
        }

        public PrintUtilsNet.Printing CompImpresion
        {
            get { return _compImpresion; }
            set { _compImpresion = value; }
        }

        public valsaVia.CConfigVendedor Vendedor
        {
            get { return _vendedor; }
            set { _vendedor = value; }
        }

        public valsaVia.CConfigCliente Cliente
        {
            get { return _Cliente; }
            set { _Cliente = value; }
        }

        /// <summary>
        /// Starting tab for the article search; btnBuscarArticulo_Click uses tabCodigoArticulo when
        /// this is null.
        /// </summary>
        private Busquedas.SearchFrm_Articulo.ActivePage? _ActivePage = null;
        public Busquedas.SearchFrm_Articulo.ActivePage? ActivePage
        {
            get { return _ActivePage; }
            set { _ActivePage = value; }
        }

        /// <summary>
        /// Initial code filter handed to the article search form, together with DescripcionABuscar.
        /// </summary>
        public String CodigoABuscar
        {
            get { return _CodigoABuscar; }
            set { _CodigoABuscar = value; }
        }

        public String DescripcionABuscar
        {
            get { return _DescripcionABuscar; }
            set { _DescripcionABuscar = value; }
        }

        public valsaVia.CConfigParametros.SelectOrderConjuntos? SelectOrderConjuntos
        {
            get { return _SelectOrderConjuntos; }
            set { _SelectOrderConjuntos = value; }
        }

        /// <summary>
        /// Read by the caller after the form closes to obtain the order as XML without its
        /// declaration. An empty string means there is no order, either because the user cancelled
        /// with no pending Pedir or because serialization threw.
        /// </summary>
        public string EncargoRealizado
        {
            get
            {
                string cadXML = string.Empty;

                if (this.encargo == null)
                {
                    cadXML = string.Empty;
                }
                else
                {
                    try
                    {
                        cadXML = this.encargo.Serialize();
                    }
                    catch
                    {
                        cadXML = string.Empty;
                    }
                    // Eliminar cabecera XML.
                    if (cadXML.IndexOf("?>") > 0)
                    {
                        // Cuts everything up to and including the first "?>", so "<?xml
                        // version="1.0"?><Encargo>…" becomes "<Encargo>…". The > 0 test removes
                        // the declaration only when "?>" is not at position 0.
                        cadXML = cadXML.Remove(0, cadXML.IndexOf("?>") + 2);
                    }
                }

                return cadXML;
            }
        }

        #endregion

        /// <summary>
        /// Builds and prints the receipt through the structured ticket generator. It uses the
        /// header lines from NuevaCabeceraTicket, a three-column detail table with one row for the
        /// current article, and a footer with the amount paid on account followed by the configured
        /// footer lines. Any exception raised while building or printing is caught and reported
        /// with one fixed error message.
        /// </summary>
        private void TicketEncargo()
        {
            try
            {
                List<CObjetoTicket.Cabeceras> _cabeceras = NuevaCabeceraTicket();
                List<CObjetoTicket.CabeceraDetalle> _cabDetalles = new List<CObjetoTicket.CabeceraDetalle>();
                _cabDetalles.Add(new CObjetoTicket.CabeceraDetalle("Código", CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 6, false, false, false));
                _cabDetalles.Add(new CObjetoTicket.CabeceraDetalle("Descripción Artículo", CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 25, false, false, false));
                _cabDetalles.Add(new CObjetoTicket.CabeceraDetalle("Cant.", CObjetoTicket.AlignText.R, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 5, false, false, false));
                // The generator takes its detail rows as a DataRow array, so a one-row table is
                // built only to produce that array through Select().
                DataTable _dtProductos = new DataTable();
                _dtProductos.Columns.Add(new DataColumn("codigo", Type.GetType("System.String")));
                _dtProductos.Columns.Add(new DataColumn("descripcion", Type.GetType("System.String")));
                _dtProductos.Columns.Add(new DataColumn("cant", Type.GetType("System.String")));
                DataRow _dr = _dtProductos.NewRow();
                _dr["codigo"] = _informacionMedicamento.Codigo;
                _dr["descripcion"] = _informacionMedicamento.Descripcion;
                // Quantity is copied as the text typed in the units box.
                _dr["cant"] = this.txtUnidades.Text;
                _dtProductos.Rows.Add(_dr);
                DataRow[] _lineasDetalles = _dtProductos.Select();

                // Cantidad
                decimal cantidad;
                // If the amount cannot be parsed, the user is warned and the ticket still prints
                // with 0.00.
                if (!Decimal.TryParse(this.txtEntregaACuenta.Text, out cantidad))
                {
                    CMessageFunctions.ShowErrorMessage("Ocurrió un error inesperado al intentar obtener la cantidad entregada a cuenta.", "Error Entrega a Cuenta");
                    cantidad = 0;
                }
                // Pie
                List<CObjetoTicket.Pies> _pies = new List<CObjetoTicket.Pies>();
                // Formatted with "#,##0.00" under the current culture, so 1234.5 prints as
                // 1,234.50 with English separators.
                _pies.Add(new CObjetoTicket.Pies(String.Format("Entrega a cuenta: {0} Euros", cantidad.ToString("#,##0.00")), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 1));
                _pies.Add(new CObjetoTicket.Pies("", CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 1));
                string _linea;
                // Footer lines Pie0 to Pie3 come from the Tickets configuration section. Each is
                // added only when non-empty, so unset lines leave no blank gap.
                _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie0", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(_linea))
                {
                    _pies.Add(new CObjetoTicket.Pies(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }
                _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie1", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(_linea))
                {
                    _pies.Add(new CObjetoTicket.Pies(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }
                _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie2", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(_linea))
                {
                    _pies.Add(new CObjetoTicket.Pies(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }
                _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie3", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(_linea))
                {
                    _pies.Add(new CObjetoTicket.Pies(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }

                // Imprimir
                int idPrinter = Convert.ToInt32(CBDFarmaticBase.GetFarmaticParam("Configuración General", "HostParamPrtTickets", Environment.MachineName, this.CadConexionBD));
                // The per-machine parameter read just above is used as a zero-based index into the
                // installed printer list; an index outside that list throws and lands in the catch
                // below.
                string printerName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[idPrinter].ToString();

                CObjetoTicket.GenerarTicket _ticket = new CObjetoTicket.GenerarTicket(_cabeceras, _cabDetalles, _lineasDetalles, _pies, this.CadConexionBD, PATH_DEFAULT_PRINTER_FILE, printerName, true);
                _ticket.Imprimir();
            }
            catch (Exception ex)
            {
                // Shows the same message whatever the failure; the exception detail is not
                // displayed.
                CMessageFunctions.ShowErrorMessage("Error al Imprimir Resguardo.\n\nSe Canceló la Impresión de Prescripciones Pendientes.\r\nConsulte el registro.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }
        }

        /// <summary>
        /// Carga los datos del encabezado
        /// </summary>
        internal List<CObjetoTicket.Cabeceras> NuevaCabeceraTicket()
        {
            // Header order is up to four configured lines (Cabecera0 with FontSize.Expand, the
            // others Default), then the order number, date and time, seller, and finally the
            // client block when one applies.
            List<CObjetoTicket.Cabeceras> _cabeceras = new List<CObjetoTicket.Cabeceras>();
            string _linea;
            _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera0", this.CadConexionBD).ToString();
            if (!string.IsNullOrEmpty(_linea))
            {
                _cabeceras.Add(new CObjetoTicket.Cabeceras(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Expand, CObjetoTicket.FontStyle.Negrita, 0));
            }
            _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera1", this.CadConexionBD).ToString();
            if (!string.IsNullOrEmpty(_linea))
            {
                _cabeceras.Add(new CObjetoTicket.Cabeceras(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Negrita, 0));
            }
            _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera2", this.CadConexionBD).ToString();
            if (!string.IsNullOrEmpty(_linea))
            {
                _cabeceras.Add(new CObjetoTicket.Cabeceras(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Negrita, 0));
            }
            _linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera3", this.CadConexionBD).ToString();
            if (!string.IsNullOrEmpty(_linea))
            {
                _cabeceras.Add(new CObjetoTicket.Cabeceras(_linea, CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Negrita, 1));
            }

            _cabeceras.Add(new CObjetoTicket.Cabeceras(string.Format("Encargo Nro:{0}", numEncargo), CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Expand, CObjetoTicket.FontStyle.Negrita, 1));
            // Date and time are taken at print time as dd/MM/yy and HH:mm, not from
            // dateFechaEncargo.
            _cabeceras.Add(new CObjetoTicket.Cabeceras(string.Format("Fecha: {0}                  Hora...: {1}", DateTime.Now.ToString("dd/MM/yy"), DateTime.Now.ToString("HH:mm")), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0, false));
            _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Vendedor: {0}/{1}", Vendedor.IDVendedor, Vendedor.Nombre), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 1));
            // mostrarCli decides whether any client lines are printed. paciente becomes true only
            // when the registered client's row was actually read, and it gates the code and phone
            // lines.
            bool mostrarCli = false;
            bool paciente = false;
            string codAlter = string.Empty;
            string nombre = string.Empty;
            string direccion = string.Empty;
            string poblacion = string.Empty;
            string cif = string.Empty;
            string telefono = string.Empty;
            string movil = string.Empty;

            // A registered client applies only while its panel is showing and the combo holds a
            // selected data row. Otherwise a non-empty pass-through name is used instead.
            if (this.panelCliente1.Visible && comboCliente.SelectedIndex >= 0 &&
                     comboCliente.SelectedItem is System.Data.DataRowView &&
                     ((System.Data.DataRowView)comboCliente.SelectedItem).Row != null)
            {
                mostrarCli = true;
                // Column 0 of the bound row is IdCliente, following the column order built in
                // obtenerClientes.
                codAlter = (string)((System.Data.DataRowView)comboCliente.SelectedItem).Row.ItemArray[0];
                // A failed query is swallowed: mostrarCli stays true but paciente stays false, so
                // the name, address and town lines print empty.
                try
                {
                    using (SqlConnection connection = new SqlConnection(CadConexionBD))
                    {
                        // The LEFT JOIN keeps the client even without a Destinatario row. The
                        // mobile column then reads as DBNull, which ToString turns into an empty
                        // string. Only the first returned row is read.
                        using (SqlCommand command = new SqlCommand("SELECT IdCliente, Per_Nombre,Per_Direccion,Per_Poblacion, Per_Nif, Per_Telefono, Destinatario.TlfMovil FROM Cliente LEFT JOIN Destinatario on  Destinatario.fk_Cliente_1=IdCLiente WHERE IdCliente = @IdCliente", connection))
                        {
                            command.Parameters.AddWithValue("@IdCliente", codAlter);
                            command.CommandTimeout = 30;
                            connection.Open();
                            SqlDataReader regCliente = command.ExecuteReader();
                            if (regCliente.Read())
                            {
                                nombre = regCliente.GetValue(1).ToString();
                                direccion = regCliente.GetValue(2).ToString();
                                poblacion = regCliente.GetValue(3).ToString();
                                cif = regCliente.GetValue(4).ToString();
                                telefono = regCliente.GetValue(5).ToString();
                                movil = regCliente.GetValue(6).ToString();
                                paciente = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            else if (this.panelCliente2.Visible && !String.IsNullOrEmpty(txtCliente2.Text))
            {
                // Pass-through clients supply only a name and mobile here. The address, town and
                // CIF lines print empty, and the mobile is not printed because paciente stays
                // false.
                nombre = txtCliente2.Text;
                movil = txtMovil2.Text;
                mostrarCli = true;
            }
            if (mostrarCli)
            {

                if (paciente)
                {
                    _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Código.....: {0}", codAlter), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }
                _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Nombre.....: {0}", nombre), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Dirección..: {0}", direccion), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Población..: {0}", poblacion), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));

                if (paciente)
                {
                    _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Teléfono...: {0}", telefono), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                    _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("Telf.Móvil.: {0}", movil), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 0));
                }
                _cabeceras.Add(new CObjetoTicket.Cabeceras(String.Format("CIF o DNI..: {0}", cif), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 1));
            }


            return _cabeceras;
        }

        #region Métodos Privados

        /// <summary>
        /// Takes the table by ref so the first call can create it when it is null.
        /// obtenerVendedores and obtenerClientes rely on this to build their two-column tables
        /// before filling them.
        /// </summary>
        private void agregarColumnaATabla(string campo, System.Type tipo, ref DataTable tabla)
        {
            DataColumn column = null;
            if (tabla == null)
            {
                tabla = new DataTable();
            }


            column = new DataColumn(campo, tipo);
            tabla.Columns.Add(column);
        }

        /// <summary>
        /// Loads sellers into comboVendedor and preselects the caller's Vendedor. The LEFT JOIN
        /// with ISNULL keeps sellers that have no VendedorAux row and drops only those whose EsBaja
        /// starts with 'S'.
        /// </summary>
        private void obtenerVendedores()
        {
            DataTable dtVendedores = null;
            StringBuilder sbConsulta = new StringBuilder();

            agregarColumnaATabla("IdVendedor", Type.GetType("System.String"), ref dtVendedores);
            agregarColumnaATabla("Nombre", Type.GetType("System.String"), ref dtVendedores);

            sbConsulta.AppendLine("SELECT V.IdVendedor as IdVendedor, V.Nombre as Nombre");
            sbConsulta.AppendLine("FROM Vendedor V");
            sbConsulta.AppendLine("LEFT JOIN VendedorAux A ON A.IdVendedor = V.IdVendedor");
            sbConsulta.AppendLine("WHERE SUBSTRING( ISNULL( A.EsBaja, '' ), 1, 1 ) <>  'S'");

            try
            {

                using (SqlConnection connection = new SqlConnection(CadConexionBD))
                {
                    using (SqlCommand command = new SqlCommand(sbConsulta.ToString(), connection))
                    {
                        command.CommandTimeout = 30;
                        connection.Open();
                        SqlDataAdapter adapter = new SqlDataAdapter(command);
                        // Fill adds rows into the existing columns, matched by the aliases
                        // IdVendedor and Nombre.
                        adapter.Fill(dtVendedores);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Reached even when the query failed; the combo then binds to the empty two-column
            // table and nothing is preselected.
            this.comboVendedor.DataSource = dtVendedores;
            // Compares column 0 as text with Vendedor.IDVendedor exactly, without trimming; the
            // first match wins.
            for (int i = 0; i < dtVendedores.Rows.Count; i++)
            {
                if (dtVendedores.Rows[i][0].ToString() == Vendedor.IDVendedor)
                {
                    this.comboVendedor.SelectedItem = dtVendedores.Rows[i];
                    this.comboVendedor.SelectedIndex = i;
                    break;
                }
            }
            this.comboVendedor.Enabled = true;
        }

        /// <summary>
        /// Binds comboCliente to every client not excluded by the Fis_Nif test, sorted by name. The
        /// display text appends the id in brackets, so name X with id 123 shows as "X (123)".
        /// </summary>
        private void obtenerClientes()
        {
            DataTable dtClientes = null;
            StringBuilder sbConsulta = new StringBuilder();

            agregarColumnaATabla("IdCliente", Type.GetType("System.String"), ref dtClientes);
            agregarColumnaATabla("NombreIdCliente", Type.GetType("System.String"), ref dtClientes);

            sbConsulta.AppendLine("SELECT IdCliente, Per_Nombre + ' (' + IdCliente + ')' as NombreIdCliente");
            sbConsulta.AppendLine("FROM Cliente");
            sbConsulta.AppendLine("WHERE SUBSTRING( ISNULL( Fis_Nif, '' ), 1, 1 ) <>  's'");
            sbConsulta.AppendLine("ORDER BY Per_Nombre");
            

            try
            {

                using (SqlConnection connection = new SqlConnection(CadConexionBD))
                {
                    using (SqlCommand command = new SqlCommand(sbConsulta.ToString(), connection))
                    {
                        command.CommandTimeout = 30;
                        connection.Open();
                        SqlDataAdapter adapter = new SqlDataAdapter(command);
                        adapter.Fill(dtClientes);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            this.comboCliente.DataSource = dtClientes;
            // Clears the automatic first-row selection that data binding makes, so a client is
            // chosen only by the user or by SeleccionarClienteVentas.
            this.comboCliente.SelectedIndex = -1;
            this.comboCliente.Enabled = true;
        }

        /// <summary>
        /// Preselects the client from the caller. A non-empty IDCliente wins and is matched against
        /// IdCliente with both sides trimmed. Otherwise, a NombrePaciente that matches no display
        /// text switches the form to pass-through mode with that name. With neither value set,
        /// nothing changes.
        /// </summary>
        private void SeleccionarClienteVentas()
        {
            if (this.comboCliente.Items != null && !String.IsNullOrEmpty(Cliente.IDCliente))
            {
                DataRowView dtSeleccionado = null;
                foreach (DataRowView dv in this.comboCliente.Items)
                {
                    string cliVentas = Cliente.IDCliente.Trim();
                    string cliCombo = dv.Row["IdCliente"].ToString().Trim();
                    if (cliVentas.Equals(cliCombo))
                    {
                        dtSeleccionado = dv;
                        break;
                    }
                }
                if (dtSeleccionado != null)
                {
                    this.comboCliente.SelectedIndex = this.comboCliente.Items.IndexOf(dtSeleccionado);
                }
            }
            else if (!String.IsNullOrEmpty(NombrePaciente) && !ExistePacienteBD())
            {
                // Reached only when ExistePacienteBD found no exact match; when it does find one,
                // it has already selected that client as a side effect.
                this.txtCliente2.Text = NombrePaciente;
                this.clientePaso();
            }
        }

        /// <summary>
        /// Searches the combo for an item whose trimmed NombreIdCliente equals the trimmed
        /// NombrePaciente, and selects it if found. Because the display text carries the id suffix,
        /// a bare "X" does not match "X (123)".
        /// </summary>
        private bool ExistePacienteBD()
        {
            bool encontrado = false;
            if (this.comboCliente.Items != null && !String.IsNullOrEmpty(NombrePaciente))
            {
                DataRowView dtSeleccionado = null;
                foreach (DataRowView dv in this.comboCliente.Items)
                {
                    string cliVentas = NombrePaciente.Trim();
                    string cliCombo = dv.Row["NombreIdCliente"].ToString().Trim();
                    if (cliVentas.Equals(cliCombo))
                    {
                        dtSeleccionado = dv;
                        encontrado = true;
                        break;
                    }
                }
                if (dtSeleccionado != null)
                {
                    this.comboCliente.SelectedIndex = this.comboCliente.Items.IndexOf(dtSeleccionado);
                }
            }
            return encontrado;
        }

        /// <summary>
        /// Returns true when at least one supplier has a nonzero value in any of the four protocol
        /// columns. A zero count, an empty result or any exception gives false, and sBtnPedir_Click
        /// then stops.
        /// </summary>
        private bool hayProveedores()
        {
            StringBuilder sbConsulta = new StringBuilder();
            sbConsulta.AppendLine("SELECT  COUNT(*)");
            sbConsulta.AppendLine("FROM Proveedor");
            sbConsulta.AppendLine("WHERE (XProt_Idprotocolo<>0 OR XProt_Idprotocolo2<>0 OR XProt_Idprotocolo3<>0 OR XProt_Idprotocolo4<>0)");

            try
            {

                using (SqlConnection connection = new SqlConnection(CadConexionBD))
                {
                    using (SqlCommand command = new SqlCommand(sbConsulta.ToString(), connection))
                    {
                        command.CommandTimeout = 30;
                        connection.Open();
                        SqlDataReader sqlReader = command.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            // COUNT(*) yields one row, so the loop body runs once and returns from
                            // the method.
                            if ("0".Equals(sqlReader.GetValue(0).ToString()))
                                return false;
                            else
                                return true;
                        }


                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Resolves the typed code to an article. The article is accepted only when it loaded, its
        /// description is not the not-found text and Stock is non-empty. On acceptance the code box
        /// is overwritten with the returned code; if that differs, the resulting TextChanged runs
        /// this lookup again.
        /// </summary>
        private void obtenerProducto()
        {
            _informacionMedicamento = new valsaVia.CMedicineBasicInfo(CadConexionBD, txtCodigoArticulo.Text);

            if (_informacionMedicamento != null && _informacionMedicamento.IsLoaded() && _informacionMedicamento.Descripcion != "Artículo No Encontrado en BD" && !String.IsNullOrEmpty(_informacionMedicamento.Stock))
            {
                this.txtCodigoArticulo.Text = _informacionMedicamento.Codigo;
                txtDescripcion.Text = _informacionMedicamento.Descripcion;
            }
            else
            {
                // Clearing the code raises TextChanged, whose handler sees fewer than six
                // characters and clears the description too, so the form shows no article.
                eRGenFunctions.CMessageFunctions.ShowExtAlertMessage("El artículo no existe en el almacén.", "El artículo debe estar dado de alta en el almacén.",
                    "Error artículo no dado de alta");
                txtCodigoArticulo.Text = "";
                txtCodigoArticulo.Focus();
            }
        }

        /// <summary>
        /// Appends every entry of _estados and selects the first; each call adds the entries again.
        /// </summary>
        private void obtenerEstado()
        {
            for (int i = 0; i < _estados.Length; i++)
            {
                comboEstado.Items.Add(_estados[i]);
            }
            comboEstado.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills comboSituacion with the Situacion descriptions sorted alphabetically and leaves
        /// none selected, which rellenarEncargo stores as an empty situation. The combo, disabled
        /// in the designer, is enabled even if the query fails.
        /// </summary>
        private void obtenerSituacion()
        {
            try
            {

                using (SqlConnection connection = new SqlConnection(CadConexionBD))
                {
                    using (SqlCommand command = new SqlCommand("SELECT Descripcion FROM Situacion ORDER BY Descripcion", connection))
                    {
                        command.CommandTimeout = 30;
                        connection.Open();
                        SqlDataReader dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            this.comboSituacion.Items.Add(dr.GetValue(0).ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            this.comboSituacion.SelectedIndex = -1;
            this.comboSituacion.Enabled = true;
        }

        private void ImprimirEncargo()
        {
            // The print button goes through TicketEncargo, not through the text-file path of
            // CrearTicket and PrintTicket.
            TicketEncargo();
        }

        /// <summary>
        /// Genero el ticket
        /// </summary>
        private bool CrearTicket()
        {
            // Returns false when no article is set or when any step throws, and the user is told
            // in both cases. The file is rebuilt from scratch, so the delete must come before any
            // AppendText call.
            bool resultado = true;
            string codigoCliente = string.Empty;
            string nombre = string.Empty;
            string direccion = string.Empty;
            string poblacion = string.Empty;
            string cif = string.Empty;

            try
            {
                if (_informacionMedicamento == null)
                {
                    CMessageFunctions.ShowAlertMessage("No ha seleccionado ningún medicamento, o el medicamento seleccionado no es válido", "Atención medicamento no válido");
                    return false;
                }

                // Deleting first matters because AppendText only appends; without the delete, a
                // previous ticket's lines would stay at the top.
                if (System.IO.File.Exists(PATH_DEFAULT_PRINTER_FILE))
                    System.IO.File.Delete(PATH_DEFAULT_PRINTER_FILE);

                // Must be read before the first AppendText, which uses it to decide whether
                // accents are stripped.
                _supportedAccents = CBDFarmaticBase.GetFarmaticParam("Configuración Tickets", "HostPBGAcentos", Environment.MachineName, this.CadConexionBD).ToString().ToUpper().Equals("TRUE");

                if (panelCliente1.Visible && comboCliente.SelectedIndex >= 0 &&
                     comboCliente.SelectedItem is System.Data.DataRowView &&
                     ((System.Data.DataRowView)comboCliente.SelectedItem).Row != null)
                {

                    // Client lookup mirrors NuevaCabeceraTicket but without the Destinatario join.
                    // A failed query leaves the fields empty and the ticket still prints.
                    codigoCliente = (string)((System.Data.DataRowView)comboCliente.SelectedItem).Row.ItemArray[0];

                    try
                    {
                        using (SqlConnection connection = new SqlConnection(CadConexionBD))
                        {
                            using (SqlCommand command = new SqlCommand("SELECT IdCliente, Per_Nombre,Per_Direccion,Per_Poblacion, Per_Nif FROM Cliente WHERE IdCliente = @IdCliente", connection))
                            {
                                command.Parameters.AddWithValue("@IdCliente", codigoCliente);
                                command.CommandTimeout = 30;
                                connection.Open();
                                SqlDataReader regCliente = command.ExecuteReader();
                                if (regCliente.Read())
                                {
                                    nombre = regCliente.GetValue(1).ToString();
                                    direccion = regCliente.GetValue(2).ToString();
                                    poblacion = regCliente.GetValue(3).ToString();
                                    cif = regCliente.GetValue(4).ToString();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                string linea;
                // Up to four configured header lines, each skipped when empty.
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera0", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera1", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera2", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Cabecera3", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }



                AppendText(string.Format("   Encargo Nro: {0}", numEncargo));
                AppendText("");
                AppendText(string.Format("Fecha: {0}           Hora...: {1}", DateTime.Now.ToString("dd/MM/yy"), DateTime.Now.ToString("HH:mm")));
                AppendText(string.Format("Vendedor: {0}/{1}", Vendedor.IDVendedor, Vendedor.Nombre));
                AppendText("");
                // Every client line prints even when there is no client. With the registered panel
                // showing but nothing selected they print empty, and in pass-through mode only the
                // name is filled.
                AppendText(string.Format("Código...: {0}", panelCliente1.Visible ? codigoCliente : string.Empty));
                AppendText(string.Format("Nombre...: {0}", panelCliente1.Visible ? nombre : txtCliente2.Text));
                AppendText(string.Format("Dirección: {0}", panelCliente1.Visible ? direccion : string.Empty));
                AppendText(string.Format("Población: {0}", panelCliente1.Visible ? poblacion : string.Empty));
                AppendText(string.Format("CIF o DNI: {0}", panelCliente1.Visible ? cif : string.Empty));

                AppendText("");
                // Column layout for a 39-character line: 8 characters for the code, 24 for the
                // description and 5 for the quantity, separated by single spaces (8+1+24+1+5 =
                // 39).
                AppendText(" Código    Descripción Artículo   Cant.");
                AppendText("-------- ------------------------ -----");
                // Descriptions longer than 24 characters are cut to 23, so a 30-character name
                // prints its first 23 while one of exactly 24 prints whole. The unit count is
                // passed through CVarias.WhiteSpacesAtLeft with 4.
                AppendText(string.Format(" {0}  {1}  {2}",
                    _informacionMedicamento.Codigo,
                    _informacionMedicamento.Descripcion.Length > 24 ? _informacionMedicamento.Descripcion.Substring(0, 23) : _informacionMedicamento.Descripcion,
                    CVarias.WhiteSpacesAtLeft(txtUnidades.Text, 4)));
                AppendText("");
                // Cantidad
                decimal cantidad;
                // Unlike TicketEncargo, there is no explicit fallback here; the ticket prints the
                // 0 that TryParse leaves in its out value on failure.
                if (!Decimal.TryParse(this.txtEntregaACuenta.Text, out cantidad))
                {
                    CMessageFunctions.ShowErrorMessage("Ocurrió un error inesperado al intentar obtener la cantidad entregada a cuenta.", "Error Entrega a Cuenta");
                }
                AppendText(String.Format("Entrega a cuenta: {0} Euros", cantidad.ToString("#,##0.00")));

                if (this.checkImprimirObs.Checked == true)
                {
                    AppendText("");
                    AppendText("---------------------------------------");
                    AppendText("------------ OBSERVACIONES ------------");
                    AppendText("---------------------------------------");
                    // Observaciones en líneas de 39 caracteres
                    string _observaciones;
                    _observaciones = this.txtObservaciones.Text;
                    // Splits the observations into 39-character pieces, so 100 characters print as
                    // 39, 39 and 22. Text is cut mid-word, and any line breaks inside it are
                    // written as they are.
                    while (!string.IsNullOrEmpty(_observaciones))
                    {
                        if (_observaciones.Length > 39)
                        {
                            AppendText(_observaciones.Substring(0, 39));
                            _observaciones = _observaciones.Remove(0, 39);
                        }
                        else
                        {
                            AppendText(_observaciones);
                            break;
                        }
                    }
                    AppendText("---------------------------------------");
                }

                AppendText("");
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie0", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie1", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie2", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }
                linea = CBDFarmaticBase.GetFarmaticParam("Tickets", "Pie3", this.CadConexionBD).ToString();
                if (!string.IsNullOrEmpty(linea))
                {
                    AppendText(linea);
                }

                // Añado líneas de finalización
                CVarias.TicketAddLineasFinales(PATH_DEFAULT_PRINTER_FILE, true, Environment.MachineName, CadConexionBD);

                // Añado corte
                string cortePapel = CBDPrinting.GetCommandCortePapel(CadConexionBD);
                // The paper-cut command, when configured, is appended as is, without a trailing
                // newline and without the accent handling of AppendText.
                if (!string.IsNullOrEmpty(cortePapel)){
                    File.AppendAllText(PATH_DEFAULT_PRINTER_FILE, cortePapel, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                // On failure, whatever lines were already appended stay in the file.
                resultado = false;
                CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error al crear el ticket", ex.Message, "Error al crear el ticket");
            }
            return resultado;
        }

        /// <summary>
        /// Replaces lowercase accented vowels (acute, grave, diaeresis, circumflex) with the plain
        /// vowel, and apostrophe-like marks with a space. Uppercase accented letters and ñ are not
        /// in the patterns and pass unchanged. On an exception, the text is returned as far as it
        /// had been converted.
        /// </summary>
        internal string RemoveAccents(string p_Description)
        {
            try
            {
                Regex regA = new Regex(@"[á|à|ä|â]", RegexOptions.Compiled);
                Regex regE = new Regex(@"[é|è|ë|ê]", RegexOptions.Compiled);
                Regex regI = new Regex(@"[í|ì|ï|î]", RegexOptions.Compiled);
                Regex regO = new Regex(@"[ó|ò|ö|ô]", RegexOptions.Compiled);
                Regex regU = new Regex(@"[ú|ù|ü|û]", RegexOptions.Compiled);
                Regex regApos = new Regex(@"['|´|`]", RegexOptions.Compiled);
                p_Description = regA.Replace(p_Description, @"a");
                p_Description = regE.Replace(p_Description, @"e");
                p_Description = regI.Replace(p_Description, @"i");
                p_Description = regO.Replace(p_Description, @"o");
                p_Description = regU.Replace(p_Description, @"u");
                p_Description = regApos.Replace(p_Description, @" ");
            }
            catch { }
            return p_Description;
        }


        /// <summary>
        /// Escribe un texto en el archivo del ticket
        /// </summary>
        private void AppendText(string texto)
        {
            // Conversion happens before the null test; a null line writes nothing.
            string _texto = (_supportedAccents ? texto : RemoveAccents(texto));
            if (texto != null)
            {
                // Each call opens the file, appends the line with a line break in UTF-8, and
                // closes it again.
                File.AppendAllText(PATH_DEFAULT_PRINTER_FILE, _texto + Environment.NewLine, Encoding.UTF8);
            }
            return;
        }

        /// <summary>
        /// Imprimo el ticket con todos los datos
        /// </summary>
        private void PrintTicket()
        {
            // Obtener datos para imprimir
            int idPrinting = Convert.ToInt32(CBDFarmaticBase.GetFarmaticParam("Configuración General", "HostParamPrtTickets", Environment.MachineName, this.CadConexionBD));
            // Uses the same per-machine printer index as TicketEncargo to pick from the installed
            // printers. The text file is then queued as a graphic job in Lucida Console, a
            // fixed-width font, so the 39-character columns built by CrearTicket line up.
            PrintUtilsNet.OpImpresion _compTicket = new PrintUtilsNet.OpImpresion(PATH_DEFAULT_PRINTER_FILE, System.Drawing.Printing.PrinterSettings.InstalledPrinters[idPrinting]);
            _compTicket.ManageDefaultPrinter = false;
            //Imprimir
            _compTicket.TipoImpresion = PrintUtilsNet.ETipoImpresion.Graphic;
            _compTicket.PropiedadesDiseño.Fuente.Nombre = "Lucida Console";
            // Added to the pool exposed by CompImpresion rather than printed directly here.
            _compImpresion.AddToPool(_compTicket);
        }

        /// <summary>
        /// Copies every control into the encargo fields as strings. A seller must be selected,
        /// since the cast of comboVendedor.SelectedItem is not guarded here.
        /// </summary>
        private void rellenarEncargo()
        {
            // Both dates use dd/MM/yyyy HH:mm:ss. The delivery date comes from the date editor,
            // which Load sets to tomorrow at midnight.
            encargo.FechaEncargo.valor = dateFechaEncargo.DateTime.ToString("dd/MM/yyyy HH:mm:ss");
            encargo.IdVendedor.valor = ((System.Data.DataRowView)comboVendedor.SelectedItem).Row[0].ToString();
            // For a registered client, ClientePaso is cleared so only IdCliente travels. If the
            // registered panel shows but nothing is selected, neither branch runs and the client
            // fields keep whatever they held.
            if (panelCliente1.Visible && comboCliente.SelectedIndex >= 0)
            {
                encargo.ClientePaso = null;
                encargo.IdCliente.valor = ((System.Data.DataRowView)comboCliente.SelectedItem).Row.ItemArray[0].ToString();
            }
            else if (panelCliente2.Visible)
            {
                encargo.IdCliente.valor = String.Empty;
                encargo.ClientePaso.Nombre.valor = txtCliente2.Text;
                // The phone mask requires a leading plus sign followed by digits, so dropping the
                // first character keeps only the digits; "+123456" is stored as "123456".
                encargo.ClientePaso.Telefono.valor = String.IsNullOrEmpty(txtMovil2.Text)?"":this.txtMovil2.Text.Substring(1, this.txtMovil2.Text.Length-1);
                encargo.ClientePaso.Email.valor = txtEmail2.Text;
                encargo.ClientePaso.AvisaTelefono.valor = (checkSMS.Checked ? Encargo.TRUE : Encargo.FALSE);
                encargo.ClientePaso.AvisaEmail.valor = (checkEmail.Checked ? Encargo.TRUE : Encargo.FALSE);
            }
            encargo.IdArticu.valor = txtCodigoArticulo.Text;
            encargo.Unidades.valor = txtUnidades.Text;
            encargo.FechaEntrega.valor = this.dateFechaEntrega.DateTime.ToString("dd/MM/yyyy HH:mm:ss");
            encargo.ReservarUnidadesEncargadas.valor = (checkReservarUnidades.Checked ? Encargo.TRUE : Encargo.FALSE);
            encargo.EntregaDeReceta.valor = (checkEntregaReceta.Checked ? Encargo.TRUE : Encargo.FALSE);
            encargo.EntregaACta.valor = txtEntregaACuenta.Text;
            // Stores the state's position as text: "Recibido" at index 2 gives "2", and no
            // selection (-1) gives "0".
            encargo.Estado.valor = comboEstado.SelectedIndex > 0 ? comboEstado.SelectedIndex.ToString() : "0";
            encargo.Situacion.valor = String.IsNullOrEmpty(comboSituacion.Text) ? String.Empty : comboSituacion.Text;
            encargo.Observaciones.valor = txtObservaciones.Text;
            encargo.ImprimirObservaciones.valor = (checkImprimirObs.Checked ? Encargo.TRUE : Encargo.FALSE);
            // An empty box stores "0"; the designer mask allows at most two digits.
            encargo.DiasRecogida.valor = String.IsNullOrEmpty(txtDiasRecodiga.Text) ? 0.ToString() : this.txtDiasRecodiga.Text;
        }

        /// <summary>
        /// Prefills the pickup days from the Artículos configuration parameter. A non-integer or
        /// zero value leaves the box empty, which rellenarEncargo then stores as "0".
        /// </summary>
        private void obtenerDiasRecogida()
        {
            int dias;
            string _linea;
            _linea = CBDFarmaticBase.GetFarmaticParam("Artículos", "DiasRecogidaEncargo", this.CadConexionBD).ToString();
            if (int.TryParse(_linea, out dias))
            {
                if (dias != 0)
                {
                    txtDiasRecodiga.Text = dias.ToString();
                }
            }
        }

    #endregion
        #region Constructores

        public FrmEncargo()
        {
            InitializeComponent();
        }
    #endregion

    #region Eventos

        /// <summary>
        /// Restores the saved window geometry first, in its own try block, so a registry failure
        /// does not stop the data loading. Position and size are applied only for a saved Normal
        /// state; a maximized or minimized state is applied without them.
        /// </summary>
        private void FrmEncargo_Load(object sender, EventArgs e)
        {
            try
            {
                FormPosition = new CPosition(this.Name);
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == System.Windows.Forms.FormWindowState.Normal)
                    {
                        this.Top = FormPosition.Top;
                        this.Left = FormPosition.Left;
                        this.Height = FormPosition.Height;
                        this.Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch
            { }

            try
            {
                // The encargo is created before the load steps, so it exists even if a later step
                // throws.
                encargo = new Clases.Encargo();
                this.dateFechaEncargo.DateTime = DateTime.Now;

                obtenerVendedores();
                // Clients must be bound before SeleccionarClienteVentas searches the combo items.
                obtenerClientes();
                SeleccionarClienteVentas();

                // Setting the text raises TextChanged, which performs the article lookup straight
                // away.
                if(!String.IsNullOrEmpty(CodigoProducto) && CodigoProducto.Length >= 6) {
					this.txtCodigoArticulo.Text = CodigoProducto;
				}

                obtenerEstado();
                obtenerSituacion();
                // Delivery defaults to tomorrow at midnight, since DateTime.Today carries no time.
                this.dateFechaEntrega.DateTime = DateTime.Today.AddDays(1);
                obtenerDiasRecogida();

                // The parameter overrides the designer default (checked) only when it is
                // non-empty; any value other than TRUE, in any letter case, unchecks the box.
                string valorParametro = CBDFarmaticBase.GetFarmaticParam("Artículos", "EncargosReservarUds", this.CadConexionBD).ToString();
                if (!String.IsNullOrEmpty(valorParametro))
                    this.checkReservarUnidades.Checked = valorParametro.ToUpper() == "TRUE" ? true : false;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al abrir la ventana:\n\n" + ex.Message, "Error Inesperado");
            }
        }


        private void FrmEncargo_Shown(object sender, EventArgs e)
        {
            // Focus is set here rather than in Load because controls accept focus only once the
            // form is visible.
            this.comboCliente.Focus();
        }

        /// <summary>
        /// Opens the article search with the caller's start tab, code, description and prices flag,
        /// choosing the constructor overload by whether an ordering was supplied. A confirmed
        /// selection replaces _informacionMedicamento and fills both boxes.
        /// </summary>
        private void btnBuscarArticulo_Click(object sender, EventArgs e)
        {
            Busquedas.SearchFrm_Articulo.ActivePage activepage = this.ActivePage.HasValue ? this.ActivePage.Value : Busquedas.SearchFrm_Articulo.ActivePage.tabCodigoArticulo;
            Busquedas.SearchFrm_Articulo _searchForm = null;
            if (SelectOrderConjuntos.HasValue)
            {
                _searchForm = new Busquedas.SearchFrm_Articulo(CadConexionBD, PreciosMaximos, activepage, CodigoABuscar, DescripcionABuscar, SelectOrderConjuntos.Value);
            }
            else
            {
                _searchForm = new Busquedas.SearchFrm_Articulo(CadConexionBD, PreciosMaximos, activepage, CodigoABuscar, DescripcionABuscar);
            }
            _searchForm.ShowEFGColumn = true;
            _searchForm.EnableItemSelection = true;
            _searchForm.ShowDialog(this);

            if (!_searchForm.OperacionCancelada)
            {
                _informacionMedicamento = _searchForm.MedicamentoSeleccionado;
                // Setting the code raises TextChanged, so a six-character code is looked up again
                // by obtenerProducto. That call replaces _informacionMedicamento with its own
                // result and may reject the article.
                this.txtCodigoArticulo.Text = _informacionMedicamento.Codigo;
                this.txtDescripcion.Text = _informacionMedicamento.Descripcion;
            }

            // The dialog is disposed explicitly because a form shown with ShowDialog is not
            // disposed when it closes.
            _searchForm.Dispose();
            _searchForm = null;
        }


        /// <summary>
        /// Shows the client search and, on OK, selects the combo item whose IdCliente equals the
        /// returned id exactly, without trimming. An id that is not in the combo leaves the
        /// selection unchanged.
        /// </summary>
        private void btnBuscarCliente_Click(object sender, EventArgs e)
        {
            FrmBuscarCliente ventanaBuscar = new FrmBuscarCliente();
            ventanaBuscar.CadConexionBD = this.CadConexionBD;
            ventanaBuscar.ShowDialog();
            if(ventanaBuscar.DialogResult == DialogResult.OK)
                if (this.comboCliente.Items != null && !String.IsNullOrEmpty(ventanaBuscar.IdCliente))
                {
                    DataRowView dtSeleccionado = null;
                    foreach (DataRowView dv in this.comboCliente.Items)
                    {
                        if (ventanaBuscar.IdCliente.Equals(dv.Row["IdCliente"].ToString()))
                        {
                            dtSeleccionado = dv;
                            break;
                        }
                    }
                    if (dtSeleccionado != null)
                    {
                        this.comboCliente.SelectedIndex = this.comboCliente.Items.IndexOf(dtSeleccionado);
                    }
                }
        }

        private void btnClientePaso_Click(object sender, EventArgs e)
        {
            clientePaso();
        }

        /// <summary>
        /// Switches to pass-through client entry by swapping the panels and growing the form by the
        /// height difference (97 - 52 = 45 pixels with the designer sizes). The lower panel is
        /// moved to start one pixel above the bottom of panelCliente2, and tab stops are swapped so
        /// Tab skips the hidden controls.
        /// </summary>
        private void clientePaso()
        {
            this.panelCliente1.Visible = false;
            this.panelCliente2.Visible = true;
            this.Height = this.Height - this.panelCliente1.Height + this.panelCliente2.Height;
            this.panelAbajo.Location = new System.Drawing.Point(panelAbajo.Location.X, this.panelCliente2.Location.Y+this.panelCliente2.Height-1);
            txtCliente2.Focus();

            this.comboCliente.TabStop = false;
            this.btnClientePaso.TabStop = false;
            this.btnBuscarCliente.TabStop = false;
            this.txtCliente2.TabStop = true;
            this.txtEmail2.TabStop = true;
            this.txtMovil2.TabStop = true;
        }

        /// <summary>
        /// Reverses clientePaso step for step, restoring the registered-client panel, height and
        /// tab order; FormClosing relies on this symmetry.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.panelCliente1.Visible = true;
            this.panelCliente2.Visible = false;
            this.panelAbajo.Location = new System.Drawing.Point(panelAbajo.Location.X, this.panelCliente1.Location.Y + this.panelCliente1.Height - 1);
            this.Height = this.Height + this.panelCliente1.Height - this.panelCliente2.Height;
            comboCliente.Focus();

            this.comboCliente.TabStop = true;
            this.btnClientePaso.TabStop = true;
            this.btnBuscarCliente.TabStop = true;
            this.txtCliente2.TabStop = false;
            this.txtEmail2.TabStop = false;
            this.txtMovil2.TabStop = false;
        }

        private void txtMovil2_TextChanged(object sender, EventArgs e)
        {
            // The SMS notice checkbox is enabled only while a phone number is present.
            this.checkSMS.Enabled = !String.IsNullOrEmpty(this.txtMovil2.Text);
        }

        private void txtEmail2_TextChanged(object sender, EventArgs e)
        {
            this.checkEmail.Enabled = !String.IsNullOrEmpty(this.txtEmail2.Text);
        }

        /// <summary>
        /// Validates the seller, article, integer units and decimal amount in that order, stopping
        /// at the first failure. It then fills the encargo and records its orders before closing.
        /// Without a prior Pedir the only order is Aceptar; after Pedir the orders become Pedir
        /// then Aceptar.
        /// </summary>
        private void BAceptar_Click(object sender, EventArgs e)
        {
            if (this.comboVendedor.SelectedIndex < 0 || !(this.comboVendedor.SelectedItem is DataRowView) || (this.comboVendedor.SelectedItem as DataRowView).Row == null)
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar un vendedor para poder asignarle el encargo.", "Error Vendedor");
                return;
            }
            if (String.IsNullOrEmpty(this.txtCodigoArticulo.Text) || String.IsNullOrEmpty(this.txtDescripcion.Text))
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar artículo.", "Error Artículo");
                return;
            }
            int unidades;
            if(String.IsNullOrEmpty(txtUnidades.Text) || !Int32.TryParse(txtUnidades.Text, out unidades))
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar una cantidad válida de unidades.", "Error Unidades");
                return;
            }
            decimal entregaACuenta;
            // Parsed under the current culture, the same one txtEntregaACuenta_Leave formats with,
            // so a value reformatted on leave still parses.
            if (!Decimal.TryParse(this.txtEntregaACuenta.Text, out entregaACuenta))
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar una cantidad válida en la entrega a cuenta.", "Error Entrega a Cuenta");
                return;
            }

            this.rellenarEncargo();
            if (encargo.Ordenes == null)
            {
                encargo.Ordenes = new StringValor[] { new StringValor(Encargo.OrdenAceptar) };
                // Without Pedir, PedidoRealizar is cleared so no supplier request travels with the
                // order.
                encargo.PedidoRealizar = null;
            }
            else
            {
                encargo.Ordenes = new StringValor[] { new StringValor(Encargo.OrdenPedir), new StringValor(Encargo.OrdenAceptar) };
            }
            CMessageFunctions.ShowInfoMessage("El encargo se almacenará y gestionará al cerrar el módulo de receta electrónica.", "Información Encargo");

            // Closing runs FormClosing, which restores the panel layout and saves the geometry;
            // the caller reads EncargoRealizado afterwards.
            this.Close();
        }

        private void sBtnPrinter_Click(object sender, EventArgs e)
        {
            ImprimirEncargo();
        }

        /// <summary>
        /// Records a supplier order request without closing the form. After the article and unit
        /// checks and a check that some supplier has a protocol, the user picks a supplier and
        /// protocol, which are stored in PedidoRealizar. The button is then disabled, so the
        /// request is made once per form.
        /// </summary>
        private void sBtnPedir_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.txtCodigoArticulo.Text) || String.IsNullOrEmpty(txtDescripcion.Text))
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar artículo.", "Error Artículo");
                return;
            }
            int unidades;
            if (String.IsNullOrEmpty(txtUnidades.Text) || !Int32.TryParse(txtUnidades.Text, out unidades))
            {
                CMessageFunctions.ShowAlertMessage("Debe indicar una cantidad válida de unidades.", "Error Unidades");
                return;
            }

            if (!hayProveedores())
            {
                CMessageFunctions.ShowAlertMessage("El proveedor seleccionado no dispone de protocolos de comunicación.", "Atención");
                return;
            }

            Utilidades.Encargos.FrmProveedorProt ventanaBuscar = new Utilidades.Encargos.FrmProveedorProt();
            ventanaBuscar.CadConexionBD = this.CadConexionBD;
            ventanaBuscar.ShowDialog(this);
            if (ventanaBuscar.DialogResult != DialogResult.OK)
            {
                CMessageFunctions.ShowAlertMessage("No se ha realizado el pedido...", "Operación Cancelada");
                return;
            }
            encargo.PedidoRealizar.IdProveedor.valor = ventanaBuscar.IdProveedor;
            encargo.PedidoRealizar.IdProtocolo.valor = ventanaBuscar.IdProtocolo;

            if (encargo.Ordenes == null)
            {
                // Ordenes is set only while still null. BAceptar_Click later replaces it with
                // Pedir then Aceptar, and sBtnCancelar_Click keeps it by filling the encargo.
                encargo.Ordenes = new StringValor[] { new StringValor(Encargo.OrdenPedir) };
            }
            CMessageFunctions.ShowInfoMessage("La solicitud del pedido se realizará al cerrar el módulo de receta electrónica.", "Información Solicitud Pedido");

            this.sBtnPedir.Enabled = false;
        }

        private void txtCodigoArticulo_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter runs the article lookup immediately, F5 opens the article search, and F10/F9
            // press Aceptar/Cancelar. Any other key is forwarded to the form's OnKeyDown.
            if (e.KeyCode == Keys.Return)
            {
                // Passes null event args, which txtCodigoArticulo_Leave does not read.
                txtCodigoArticulo_Leave(sender, null);
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                this.btnBuscarArticulo.PerformClick();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F10)
            {
                this.sBtnAceptar.PerformClick();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.sBtnCancelar.PerformClick();
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }

        private void txtCodigoArticulo_Leave(object sender, EventArgs e)
        {
            // Looks the article up only once the code has at least six characters, and the box
            // allows at most six. Shorter or empty codes clear the description, so BAceptar_Click
            // sees no article.
            if (!String.IsNullOrEmpty(this.txtCodigoArticulo.Text) && this.txtCodigoArticulo.Text.Length >= 6)
            {
                this.obtenerProducto();
            }
            else
                this.txtDescripcion.Text = String.Empty;
        }

        private void txtCodigoArticulo_TextChanged(object sender, EventArgs e)
        {
            // Because this calls the leave handler, typing the sixth character triggers the lookup
            // without leaving the box.
            txtCodigoArticulo_Leave(sender, e);
        }

        private void FrmEncargo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Switches back to the registered-client layout before saving, so the stored
                // height is the base one rather than the enlarged pass-through height. Failures
                // while saving are ignored.
                if (this.panelCliente2.Visible)
                {
                    simpleButton2_Click(null, null);
                }
                if (FormPosition != null)
                {
                    FormPosition.Top = this.Top;
                    FormPosition.Left = this.Left;
                    FormPosition.Height = this.Height;
                    FormPosition.Width = this.Width;
                    FormPosition.State = this.WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch { }
        }

        private void txtEntregaACuenta_Leave(object sender, EventArgs e)
        {
            decimal entregaACuenta;
            // Normalises a parsable amount to two decimals with thousands grouping under the
            // current culture, so 12.5 becomes 12.50 with English settings. Unparsable text is
            // left as typed, for BAceptar_Click to reject.
            if (Decimal.TryParse(this.txtEntregaACuenta.Text, out entregaACuenta))
            {
                this.txtEntregaACuenta.Text = entregaACuenta.ToString("#,##0.00");
            }
        }


        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            // Keeps the order only if Pedir already recorded one, filling it from the controls so
            // the supplier request still reaches the caller. Otherwise encargo becomes null and
            // EncargoRealizado returns an empty string.
            if (this.encargo != null && this.encargo.Ordenes != null)
            {
                rellenarEncargo();
            }
            else
                this.encargo = null;

            this.Close();
        }

    #endregion

        private void comboCliente_KeyDown(object sender, KeyEventArgs e)
        {

            // Same shortcut mapping as the article code box, except that F5 opens the client
            // search.
            if (e.KeyCode == Keys.F5)
            {
                this.btnBuscarCliente.PerformClick();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F10)
            {
                this.sBtnAceptar.PerformClick();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.sBtnCancelar.PerformClick();
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }


        private void FrmEncargo_KeyDown(object sender, KeyEventArgs e)
        {
            // Form-level F10 and F9 shortcuts for Aceptar and Cancelar; other keys are left
            // unhandled.
            if (e.KeyCode == Keys.F10)
            {
                this.sBtnAceptar.PerformClick();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.sBtnCancelar.PerformClick();
                e.Handled = true;
                return;
            }
        }

        #region Código generado por el Diseñador

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places every control and wires the event handlers.
        /// panelCliente2 starts hidden at the same position as panelCliente1, and comboCliente and
        /// comboSituacion start disabled. The code box is limited to six characters, the units box
        /// to five with a default of 1, and the amount box starts at "0".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEncargo));
            this.dateFechaEncargo = new DevExpress.XtraEditors.DateEdit();
            this.lblFechaEncargo = new System.Windows.Forms.Label();
            this.lblVendedor = new System.Windows.Forms.Label();
            this.comboVendedor = new System.Windows.Forms.ComboBox();
            this.lblCliente = new System.Windows.Forms.Label();
            this.comboCliente = new System.Windows.Forms.ComboBox();
            this.txtCodigoArticulo = new System.Windows.Forms.TextBox();
            this.lblCodigoArticulo = new System.Windows.Forms.Label();
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lblUnidades = new System.Windows.Forms.Label();
            this.txtUnidades = new System.Windows.Forms.TextBox();
            this.lblFechaEntrega = new System.Windows.Forms.Label();
            this.dateFechaEntrega = new DevExpress.XtraEditors.DateEdit();
            this.comboEstado = new System.Windows.Forms.ComboBox();
            this.lblEstado = new System.Windows.Forms.Label();
            this.lblEntregaACuenta = new System.Windows.Forms.Label();
            this.comboSituacion = new System.Windows.Forms.ComboBox();
            this.lblSituacion = new System.Windows.Forms.Label();
            this.checkReservarUnidades = new DevExpress.XtraEditors.CheckEdit();
            this.checkEntregaReceta = new DevExpress.XtraEditors.CheckEdit();
            this.lblObservaciones = new System.Windows.Forms.Label();
            this.txtObservaciones = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelAbajo = new System.Windows.Forms.Panel();
            this.txtDiasRecodiga = new DevExpress.XtraEditors.TextEdit();
            this.lblDiasRecogida = new System.Windows.Forms.Label();
            this.txtEntregaACuenta = new DevExpress.XtraEditors.TextEdit();
            this.btnBuscarArticulo = new DevExpress.XtraEditors.SimpleButton();
            this.panelCliente1 = new System.Windows.Forms.Panel();
            this.btnBuscarCliente = new DevExpress.XtraEditors.SimpleButton();
            this.btnClientePaso = new DevExpress.XtraEditors.SimpleButton();
            this.panelCliente2 = new System.Windows.Forms.Panel();
            this.txtEmail2 = new DevExpress.XtraEditors.TextEdit();
            this.txtMovil2 = new DevExpress.XtraEditors.TextEdit();
            this.checkEmail = new DevExpress.XtraEditors.CheckEdit();
            this.checkSMS = new DevExpress.XtraEditors.CheckEdit();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblTelf = new System.Windows.Forms.Label();
            this.txtCliente2 = new System.Windows.Forms.TextBox();
            this.lblClientePaso = new System.Windows.Forms.Label();
            this.btnClienteFarmatic = new DevExpress.XtraEditors.SimpleButton();
            this.checkImprimirObs = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnPedir = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrinter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaEncargo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaEntrega.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReservarUnidades.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEntregaReceta.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panelAbajo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasRecodiga.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntregaACuenta.Properties)).BeginInit();
            this.panelCliente1.SuspendLayout();
            this.panelCliente2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMovil2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImprimirObs.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateFechaEncargo
            // 
            this.dateFechaEncargo.EditValue = new System.DateTime(2013, 2, 6, 0, 0, 0, 0);
            this.dateFechaEncargo.Enabled = false;
            this.dateFechaEncargo.Location = new System.Drawing.Point(9, 33);
            this.dateFechaEncargo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.dateFechaEncargo.Name = "dateFechaEncargo";
            this.dateFechaEncargo.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.dateFechaEncargo.Properties.Appearance.Options.UseForeColor = true;
            this.dateFechaEncargo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, global::eRGenForms.Properties.Resources.x16calendar)});
            this.dateFechaEncargo.Properties.ReadOnly = true;
            this.dateFechaEncargo.Size = new System.Drawing.Size(114, 24);
            this.dateFechaEncargo.TabIndex = 0;
            this.dateFechaEncargo.TabStop = false;
            // 
            // lblFechaEncargo
            // 
            this.lblFechaEncargo.AutoSize = true;
            this.lblFechaEncargo.Location = new System.Drawing.Point(6, 16);
            this.lblFechaEncargo.Margin = new System.Windows.Forms.Padding(3);
            this.lblFechaEncargo.Name = "lblFechaEncargo";
            this.lblFechaEncargo.Size = new System.Drawing.Size(96, 13);
            this.lblFechaEncargo.TabIndex = 1;
            this.lblFechaEncargo.Text = "&Fecha del encargo";
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Location = new System.Drawing.Point(275, 16);
            this.lblVendedor.Margin = new System.Windows.Forms.Padding(3);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(53, 13);
            this.lblVendedor.TabIndex = 2;
            this.lblVendedor.Text = "V&endedor";
            // 
            // comboVendedor
            // 
            this.comboVendedor.DisplayMember = "Nombre";
            this.comboVendedor.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.comboVendedor.FormattingEnabled = true;
            this.comboVendedor.Location = new System.Drawing.Point(278, 33);
            this.comboVendedor.Name = "comboVendedor";
            this.comboVendedor.Size = new System.Drawing.Size(139, 21);
            this.comboVendedor.TabIndex = 99;
            this.comboVendedor.ValueMember = "idTipo";
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Location = new System.Drawing.Point(5, 8);
            this.lblCliente.Margin = new System.Windows.Forms.Padding(4);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(39, 13);
            this.lblCliente.TabIndex = 3;
            this.lblCliente.Text = "&Cliente";
            // 
            // comboCliente
            // 
            this.comboCliente.DisplayMember = "NombreIdCliente";
            this.comboCliente.Enabled = false;
            this.comboCliente.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.comboCliente.FormattingEnabled = true;
            this.comboCliente.Location = new System.Drawing.Point(8, 25);
            this.comboCliente.Margin = new System.Windows.Forms.Padding(3, 3, 1, 12);
            this.comboCliente.Name = "comboCliente";
            this.comboCliente.Size = new System.Drawing.Size(394, 21);
            this.comboCliente.TabIndex = 4;
            this.comboCliente.ValueMember = "idTipo";
            this.comboCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboCliente_KeyDown);
            // 
            // txtCodigoArticulo
            // 
            this.txtCodigoArticulo.Location = new System.Drawing.Point(8, 23);
            this.txtCodigoArticulo.Margin = new System.Windows.Forms.Padding(3, 3, 1, 4);
            this.txtCodigoArticulo.MaxLength = 6;
            this.txtCodigoArticulo.Name = "txtCodigoArticulo";
            this.txtCodigoArticulo.Size = new System.Drawing.Size(56, 20);
            this.txtCodigoArticulo.TabIndex = 11;
            this.txtCodigoArticulo.TextChanged += new System.EventHandler(this.txtCodigoArticulo_TextChanged);
            this.txtCodigoArticulo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoArticulo_KeyDown);
            this.txtCodigoArticulo.Leave += new System.EventHandler(this.txtCodigoArticulo_Leave);
            // 
            // lblCodigoArticulo
            // 
            this.lblCodigoArticulo.AutoSize = true;
            this.lblCodigoArticulo.Location = new System.Drawing.Point(5, 6);
            this.lblCodigoArticulo.Margin = new System.Windows.Forms.Padding(3);
            this.lblCodigoArticulo.Name = "lblCodigoArticulo";
            this.lblCodigoArticulo.Size = new System.Drawing.Size(79, 13);
            this.lblCodigoArticulo.TabIndex = 9;
            this.lblCodigoArticulo.Text = "Código a&rtículo";
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new System.Drawing.Point(88, 6);
            this.lblDescripcion.Margin = new System.Windows.Forms.Padding(3);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(63, 13);
            this.lblDescripcion.TabIndex = 10;
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDescripcion.Location = new System.Drawing.Point(91, 23);
            this.txtDescripcion.Margin = new System.Windows.Forms.Padding(3, 3, 8, 4);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ReadOnly = true;
            this.txtDescripcion.Size = new System.Drawing.Size(358, 20);
            this.txtDescripcion.TabIndex = 0;
            this.txtDescripcion.TabStop = false;
            // 
            // lblUnidades
            // 
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.Location = new System.Drawing.Point(5, 50);
            this.lblUnidades.Margin = new System.Windows.Forms.Padding(3);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new System.Drawing.Size(52, 13);
            this.lblUnidades.TabIndex = 13;
            this.lblUnidades.Text = "&Unidades";
            // 
            // txtUnidades
            // 
            this.txtUnidades.Location = new System.Drawing.Point(8, 67);
            this.txtUnidades.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.txtUnidades.MaxLength = 5;
            this.txtUnidades.Name = "txtUnidades";
            this.txtUnidades.Size = new System.Drawing.Size(100, 20);
            this.txtUnidades.TabIndex = 13;
            this.txtUnidades.Text = "1";
            this.txtUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFechaEntrega
            // 
            this.lblFechaEntrega.AutoSize = true;
            this.lblFechaEntrega.Location = new System.Drawing.Point(117, 50);
            this.lblFechaEntrega.Margin = new System.Windows.Forms.Padding(3);
            this.lblFechaEntrega.Name = "lblFechaEntrega";
            this.lblFechaEntrega.Size = new System.Drawing.Size(91, 13);
            this.lblFechaEntrega.TabIndex = 15;
            this.lblFechaEntrega.Text = "Fecha &de entrega";
            // 
            // dateFechaEntrega
            // 
            this.dateFechaEntrega.EditValue = new System.DateTime(((long)(0)));
            this.dateFechaEntrega.Location = new System.Drawing.Point(120, 67);
            this.dateFechaEntrega.Margin = new System.Windows.Forms.Padding(4);
            this.dateFechaEntrega.Name = "dateFechaEntrega";
            this.dateFechaEntrega.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dateFechaEntrega.Properties.Appearance.Options.UseForeColor = true;
            this.dateFechaEntrega.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, global::eRGenForms.Properties.Resources.x16calendar)});
            this.dateFechaEntrega.Size = new System.Drawing.Size(104, 24);
            this.dateFechaEntrega.TabIndex = 14;
            this.dateFechaEntrega.ToolTip = "Muestra el calendario para seleccionar la fecha";
            // 
            // comboEstado
            // 
            this.comboEstado.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboEstado.FormattingEnabled = true;
            this.comboEstado.Location = new System.Drawing.Point(119, 116);
            this.comboEstado.Margin = new System.Windows.Forms.Padding(21, 3, 21, 3);
            this.comboEstado.Name = "comboEstado";
            this.comboEstado.Size = new System.Drawing.Size(100, 21);
            this.comboEstado.TabIndex = 18;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Location = new System.Drawing.Point(116, 99);
            this.lblEstado.Margin = new System.Windows.Forms.Padding(4);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(40, 13);
            this.lblEstado.TabIndex = 17;
            this.lblEstado.Text = "E&stado";
            // 
            // lblEntregaACuenta
            // 
            this.lblEntregaACuenta.AutoSize = true;
            this.lblEntregaACuenta.Location = new System.Drawing.Point(3, 99);
            this.lblEntregaACuenta.Margin = new System.Windows.Forms.Padding(3);
            this.lblEntregaACuenta.Name = "lblEntregaACuenta";
            this.lblEntregaACuenta.Size = new System.Drawing.Size(90, 13);
            this.lblEntregaACuenta.TabIndex = 19;
            this.lblEntregaACuenta.Text = "E&ntrega a Cuenta";
            // 
            // comboSituacion
            // 
            this.comboSituacion.Enabled = false;
            this.comboSituacion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboSituacion.FormattingEnabled = true;
            this.comboSituacion.Location = new System.Drawing.Point(234, 116);
            this.comboSituacion.Name = "comboSituacion";
            this.comboSituacion.Size = new System.Drawing.Size(100, 21);
            this.comboSituacion.TabIndex = 19;
            // 
            // lblSituacion
            // 
            this.lblSituacion.AutoSize = true;
            this.lblSituacion.Location = new System.Drawing.Point(231, 97);
            this.lblSituacion.Margin = new System.Windows.Forms.Padding(3);
            this.lblSituacion.Name = "lblSituacion";
            this.lblSituacion.Size = new System.Drawing.Size(51, 13);
            this.lblSituacion.TabIndex = 21;
            this.lblSituacion.Text = "Situ&ación";
            // 
            // checkReservarUnidades
            // 
            this.checkReservarUnidades.EditValue = true;
            this.checkReservarUnidades.Location = new System.Drawing.Point(275, 48);
            this.checkReservarUnidades.Name = "checkReservarUnidades";
            this.checkReservarUnidades.Properties.Caption = "Reservar Unidades encargadas";
            this.checkReservarUnidades.Size = new System.Drawing.Size(173, 18);
            this.checkReservarUnidades.TabIndex = 15;
            // 
            // checkEntregaReceta
            // 
            this.checkEntregaReceta.Location = new System.Drawing.Point(275, 70);
            this.checkEntregaReceta.Name = "checkEntregaReceta";
            this.checkEntregaReceta.Properties.Caption = "Entrega de Receta";
            this.checkEntregaReceta.Size = new System.Drawing.Size(137, 18);
            this.checkEntregaReceta.TabIndex = 16;
            // 
            // lblObservaciones
            // 
            this.lblObservaciones.AutoSize = true;
            this.lblObservaciones.Location = new System.Drawing.Point(3, 144);
            this.lblObservaciones.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblObservaciones.Name = "lblObservaciones";
            this.lblObservaciones.Size = new System.Drawing.Size(78, 13);
            this.lblObservaciones.TabIndex = 24;
            this.lblObservaciones.Text = "&Observaciones";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.BackColor = System.Drawing.Color.White;
            this.txtObservaciones.DetectUrls = false;
            this.txtObservaciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObservaciones.Location = new System.Drawing.Point(8, 161);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(441, 86);
            this.txtObservaciones.TabIndex = 20;
            this.txtObservaciones.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panelAbajo);
            this.groupBox1.Controls.Add(this.panelCliente1);
            this.groupBox1.Controls.Add(this.lblVendedor);
            this.groupBox1.Controls.Add(this.lblFechaEncargo);
            this.groupBox1.Controls.Add(this.comboVendedor);
            this.groupBox1.Controls.Add(this.dateFechaEncargo);
            this.groupBox1.Controls.Add(this.panelCliente2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.groupBox1.Size = new System.Drawing.Size(460, 361);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // panelAbajo
            // 
            this.panelAbajo.Controls.Add(this.txtDiasRecodiga);
            this.panelAbajo.Controls.Add(this.lblDiasRecogida);
            this.panelAbajo.Controls.Add(this.txtObservaciones);
            this.panelAbajo.Controls.Add(this.txtEntregaACuenta);
            this.panelAbajo.Controls.Add(this.lblObservaciones);
            this.panelAbajo.Controls.Add(this.checkEntregaReceta);
            this.panelAbajo.Controls.Add(this.checkReservarUnidades);
            this.panelAbajo.Controls.Add(this.comboSituacion);
            this.panelAbajo.Controls.Add(this.lblSituacion);
            this.panelAbajo.Controls.Add(this.lblEntregaACuenta);
            this.panelAbajo.Controls.Add(this.comboEstado);
            this.panelAbajo.Controls.Add(this.lblEstado);
            this.panelAbajo.Controls.Add(this.lblFechaEntrega);
            this.panelAbajo.Controls.Add(this.dateFechaEntrega);
            this.panelAbajo.Controls.Add(this.lblUnidades);
            this.panelAbajo.Controls.Add(this.txtUnidades);
            this.panelAbajo.Controls.Add(this.txtDescripcion);
            this.panelAbajo.Controls.Add(this.lblDescripcion);
            this.panelAbajo.Controls.Add(this.lblCodigoArticulo);
            this.panelAbajo.Controls.Add(this.txtCodigoArticulo);
            this.panelAbajo.Controls.Add(this.btnBuscarArticulo);
            this.panelAbajo.Location = new System.Drawing.Point(1, 107);
            this.panelAbajo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.panelAbajo.Name = "panelAbajo";
            this.panelAbajo.Size = new System.Drawing.Size(457, 252);
            this.panelAbajo.TabIndex = 28;
            // 
            // txtDiasRecodiga
            // 
            this.txtDiasRecodiga.EditValue = "";
            this.txtDiasRecodiga.Location = new System.Drawing.Point(349, 115);
            this.txtDiasRecodiga.Name = "txtDiasRecodiga";
            this.txtDiasRecodiga.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtDiasRecodiga.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtDiasRecodiga.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDiasRecodiga.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDiasRecodiga.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.txtDiasRecodiga.Properties.Mask.EditMask = "\\d{0,2}";
            this.txtDiasRecodiga.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDiasRecodiga.Properties.Mask.PlaceHolder = '0';
            this.txtDiasRecodiga.Properties.MaxLength = 2;
            this.txtDiasRecodiga.Size = new System.Drawing.Size(100, 22);
            this.txtDiasRecodiga.TabIndex = 25;
            // 
            // lblDiasRecogida
            // 
            this.lblDiasRecogida.AutoSize = true;
            this.lblDiasRecogida.Location = new System.Drawing.Point(346, 99);
            this.lblDiasRecogida.Margin = new System.Windows.Forms.Padding(3);
            this.lblDiasRecogida.Name = "lblDiasRecogida";
            this.lblDiasRecogida.Size = new System.Drawing.Size(79, 13);
            this.lblDiasRecogida.TabIndex = 26;
            this.lblDiasRecogida.Text = "&Días Recogida";
            // 
            // txtEntregaACuenta
            // 
            this.txtEntregaACuenta.EditValue = "0";
            this.txtEntregaACuenta.Location = new System.Drawing.Point(8, 116);
            this.txtEntregaACuenta.Name = "txtEntregaACuenta";
            this.txtEntregaACuenta.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtEntregaACuenta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtEntregaACuenta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEntregaACuenta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEntregaACuenta.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.txtEntregaACuenta.Properties.DisplayFormat.FormatString = "\"#,##0.00\"";
            this.txtEntregaACuenta.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEntregaACuenta.Properties.Mask.EditMask = "f2";
            this.txtEntregaACuenta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEntregaACuenta.Properties.Mask.PlaceHolder = '\0';
            this.txtEntregaACuenta.Properties.NullText = "0,00";
            this.txtEntregaACuenta.Size = new System.Drawing.Size(100, 22);
            this.txtEntregaACuenta.TabIndex = 17;
            this.txtEntregaACuenta.Leave += new System.EventHandler(this.txtEntregaACuenta_Leave);
            // 
            // btnBuscarArticulo
            // 
            this.btnBuscarArticulo.Image = global::eRGenForms.Properties.Resources.x16Search;
            this.btnBuscarArticulo.Location = new System.Drawing.Point(66, 23);
            this.btnBuscarArticulo.Margin = new System.Windows.Forms.Padding(1);
            this.btnBuscarArticulo.Name = "btnBuscarArticulo";
            this.btnBuscarArticulo.Size = new System.Drawing.Size(21, 21);
            this.btnBuscarArticulo.TabIndex = 12;
            this.btnBuscarArticulo.Click += new System.EventHandler(this.btnBuscarArticulo_Click);
            // 
            // panelCliente1
            // 
            this.panelCliente1.Controls.Add(this.lblCliente);
            this.panelCliente1.Controls.Add(this.btnBuscarCliente);
            this.panelCliente1.Controls.Add(this.comboCliente);
            this.panelCliente1.Controls.Add(this.btnClientePaso);
            this.panelCliente1.Location = new System.Drawing.Point(1, 57);
            this.panelCliente1.Margin = new System.Windows.Forms.Padding(0);
            this.panelCliente1.Name = "panelCliente1";
            this.panelCliente1.Size = new System.Drawing.Size(457, 52);
            this.panelCliente1.TabIndex = 27;
            // 
            // btnBuscarCliente
            // 
            this.btnBuscarCliente.Image = global::eRGenForms.Properties.Resources.x16Search;
            this.btnBuscarCliente.Location = new System.Drawing.Point(405, 25);
            this.btnBuscarCliente.Margin = new System.Windows.Forms.Padding(1);
            this.btnBuscarCliente.Name = "btnBuscarCliente";
            this.btnBuscarCliente.Size = new System.Drawing.Size(21, 21);
            this.btnBuscarCliente.TabIndex = 5;
            this.btnBuscarCliente.ToolTip = "Abrir Búsqueda";
            this.btnBuscarCliente.Click += new System.EventHandler(this.btnBuscarCliente_Click);
            // 
            // btnClientePaso
            // 
            this.btnClientePaso.Image = global::eRGenForms.Properties.Resources.x16Spy;
            this.btnClientePaso.Location = new System.Drawing.Point(428, 25);
            this.btnClientePaso.Margin = new System.Windows.Forms.Padding(1, 1, 8, 1);
            this.btnClientePaso.Name = "btnClientePaso";
            this.btnClientePaso.Size = new System.Drawing.Size(21, 21);
            this.btnClientePaso.TabIndex = 6;
            this.btnClientePaso.ToolTip = "Cliente de Paso";
            this.btnClientePaso.Click += new System.EventHandler(this.btnClientePaso_Click);
            // 
            // panelCliente2
            // 
            this.panelCliente2.Controls.Add(this.txtEmail2);
            this.panelCliente2.Controls.Add(this.txtMovil2);
            this.panelCliente2.Controls.Add(this.checkEmail);
            this.panelCliente2.Controls.Add(this.checkSMS);
            this.panelCliente2.Controls.Add(this.lblEmail);
            this.panelCliente2.Controls.Add(this.lblTelf);
            this.panelCliente2.Controls.Add(this.txtCliente2);
            this.panelCliente2.Controls.Add(this.lblClientePaso);
            this.panelCliente2.Controls.Add(this.btnClienteFarmatic);
            this.panelCliente2.Location = new System.Drawing.Point(1, 57);
            this.panelCliente2.Name = "panelCliente2";
            this.panelCliente2.Size = new System.Drawing.Size(457, 97);
            this.panelCliente2.TabIndex = 28;
            this.panelCliente2.Visible = false;
            // 
            // txtEmail2
            // 
            this.txtEmail2.EditValue = "";
            this.txtEmail2.Location = new System.Drawing.Point(8, 69);
            this.txtEmail2.Name = "txtEmail2";
            this.txtEmail2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtEmail2.Properties.Mask.EditMask = "(\\w|[\\.\\-])+@(\\w|[\\-]+\\.)*(\\w|[\\-]){2,63}\\.[a-zA-Z]{2,4}";
            this.txtEmail2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEmail2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEmail2.Size = new System.Drawing.Size(339, 20);
            this.txtEmail2.TabIndex = 10;
            this.txtEmail2.TabStop = false;
            this.txtEmail2.TextChanged += new System.EventHandler(this.txtEmail2_TextChanged);
            // 
            // txtMovil2
            // 
            this.txtMovil2.EditValue = "";
            this.txtMovil2.Location = new System.Drawing.Point(275, 25);
            this.txtMovil2.Name = "txtMovil2";
            this.txtMovil2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtMovil2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMovil2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMovil2.Properties.Mask.EditMask = "[+][0-9]+";
            this.txtMovil2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtMovil2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtMovil2.Size = new System.Drawing.Size(72, 20);
            this.txtMovil2.TabIndex = 9;
            this.txtMovil2.TabStop = false;
            this.txtMovil2.TextChanged += new System.EventHandler(this.txtMovil2_TextChanged);
            // 
            // checkEmail
            // 
            this.checkEmail.Enabled = false;
            this.checkEmail.Location = new System.Drawing.Point(353, 71);
            this.checkEmail.Name = "checkEmail";
            this.checkEmail.Properties.Caption = "Av&isar por Email";
            this.checkEmail.Size = new System.Drawing.Size(95, 18);
            this.checkEmail.TabIndex = 30;
            // 
            // checkSMS
            // 
            this.checkSMS.Enabled = false;
            this.checkSMS.Location = new System.Drawing.Point(353, 27);
            this.checkSMS.Name = "checkSMS";
            this.checkSMS.Properties.Caption = "&Avisar por SMS";
            this.checkSMS.Size = new System.Drawing.Size(95, 18);
            this.checkSMS.TabIndex = 23;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(5, 52);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 11;
            this.lblEmail.Text = "&Email";
            // 
            // lblTelf
            // 
            this.lblTelf.AutoSize = true;
            this.lblTelf.Location = new System.Drawing.Point(274, 8);
            this.lblTelf.Margin = new System.Windows.Forms.Padding(3);
            this.lblTelf.Name = "lblTelf";
            this.lblTelf.Size = new System.Drawing.Size(49, 13);
            this.lblTelf.TabIndex = 10;
            this.lblTelf.Text = "&Teléfono";
            // 
            // txtCliente2
            // 
            this.txtCliente2.Location = new System.Drawing.Point(8, 25);
            this.txtCliente2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.txtCliente2.Name = "txtCliente2";
            this.txtCliente2.Size = new System.Drawing.Size(238, 20);
            this.txtCliente2.TabIndex = 8;
            this.txtCliente2.TabStop = false;
            // 
            // lblClientePaso
            // 
            this.lblClientePaso.AutoSize = true;
            this.lblClientePaso.Location = new System.Drawing.Point(5, 8);
            this.lblClientePaso.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblClientePaso.Name = "lblClientePaso";
            this.lblClientePaso.Size = new System.Drawing.Size(80, 13);
            this.lblClientePaso.TabIndex = 3;
            this.lblClientePaso.Text = "&Cliente de paso";
            // 
            // btnClienteFarmatic
            // 
            this.btnClienteFarmatic.Image = global::eRGenForms.Properties.Resources.x16Paciente;
            this.btnClienteFarmatic.Location = new System.Drawing.Point(250, 25);
            this.btnClienteFarmatic.Margin = new System.Windows.Forms.Padding(1);
            this.btnClienteFarmatic.Name = "btnClienteFarmatic";
            this.btnClienteFarmatic.Size = new System.Drawing.Size(21, 21);
            this.btnClienteFarmatic.TabIndex = 7;
            this.btnClienteFarmatic.ToolTip = "Clientes de Farmatic";
            this.btnClienteFarmatic.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // checkImprimirObs
            // 
            this.checkImprimirObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkImprimirObs.EditValue = true;
            this.checkImprimirObs.Location = new System.Drawing.Point(164, 388);
            this.checkImprimirObs.Name = "checkImprimirObs";
            this.checkImprimirObs.Properties.Caption = "Imprimir Observaciones";
            this.checkImprimirObs.Size = new System.Drawing.Size(137, 18);
            this.checkImprimirObs.TabIndex = 22;
            // 
            // sBtnPedir
            // 
            this.sBtnPedir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnPedir.Image = global::eRGenForms.Properties.Resources.x16Pedido;
            this.sBtnPedir.Location = new System.Drawing.Point(12, 385);
            this.sBtnPedir.Name = "sBtnPedir";
            this.sBtnPedir.Size = new System.Drawing.Size(58, 23);
            this.sBtnPedir.TabIndex = 27;
            this.sBtnPedir.Text = "&Pedir";
            this.sBtnPedir.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnPedir.Click += new System.EventHandler(this.sBtnPedir_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(307, 384);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(80, 23);
            this.sBtnAceptar.TabIndex = 23;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.Click += new System.EventHandler(this.BAceptar_Click);
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(393, 384);
            this.sBtnCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(79, 23);
            this.sBtnCancelar.TabIndex = 24;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnPrinter
            // 
            this.sBtnPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnPrinter.Image = global::eRGenForms.Properties.Resources.x16Printer;
            this.sBtnPrinter.Location = new System.Drawing.Point(76, 385);
            this.sBtnPrinter.Name = "sBtnPrinter";
            this.sBtnPrinter.Size = new System.Drawing.Size(82, 23);
            this.sBtnPrinter.TabIndex = 21;
            this.sBtnPrinter.Text = "&Imprimir";
            this.sBtnPrinter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnPrinter.Click += new System.EventHandler(this.sBtnPrinter_Click);
            // 
            // FrmEncargo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 416);
            this.Controls.Add(this.sBtnPedir);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.checkImprimirObs);
            this.Controls.Add(this.sBtnPrinter);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.Name = "FrmEncargo";
            this.Text = "eReceta - Edición de encargos";
            this.Load += new System.EventHandler(this.FrmEncargo_Load);
            this.Shown += new System.EventHandler(this.FrmEncargo_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEncargo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmEncargo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaEncargo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaEntrega.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReservarUnidades.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEntregaReceta.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelAbajo.ResumeLayout(false);
            this.panelAbajo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasRecodiga.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntregaACuenta.Properties)).EndInit();
            this.panelCliente1.ResumeLayout(false);
            this.panelCliente1.PerformLayout();
            this.panelCliente2.ResumeLayout(false);
            this.panelCliente2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMovil2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImprimirObs.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion
}
