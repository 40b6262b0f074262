/*
 * Lets a user scan or type medicine codes and checks each one against the lines of a prescription
 * table, counting correct and extra reads. On Load, the rows of the passed DataTable that match
 * the Select filter are copied into the in-memory table TArticulosEnLista, and their expected
 * units are summed into CTotales; the reference to the source table is then dropped. Every read
 * from the reader box goes through sBtnCotejar_Click to Cotejar, which fills one matching line a
 * unit at a time and sends surplus or unknown codes to AddFilaFueraLista, while
 * ActualizarContadores repaints the counter labels. In QR mode the same flow also stores each
 * accepted read's prescription ID and the box's QR values in LecturasQR. After the form closes,
 * the caller reads OperacionCancelada, the counters and LineasNoCotejadas.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using valsaVia;
using valsaVia.Configuracion;
using eRGenFunctions;

namespace eRGenForms.Utilidades
{
    /// <summary>
    /// Counters keep CCotejados equal to CCorrectos plus CIncorrectos: each counted read raises
    /// CCotejados and exactly one of the other two, and Reiniciar zeroes all three, while CTotales
    /// is set only during Load.
    /// </summary>
    public class Frm_Cotejo : System.Windows.Forms.Form
    {
        #region " Variables Globales "

        /// <summary>
        /// Connection string that the form only passes on, to the synonym lookup for long codes and
        /// to the medicine description lookup for unknown codes.
        /// </summary>
        private string CadenaConexion = "";
        /// <summary>
        /// Filter expression given to DataTable.Select on TPrescripciones in Load, not a query sent
        /// to a database.
        /// </summary>
        private string SQL_Preparadas = "";
        /// <summary>
        /// Source rows; read once in Load and set to null in its finally block, so the rows cannot
        /// be rebuilt from here afterwards.
        /// </summary>
        private DataTable TPrescripciones;
        /// <summary>
        /// Expected units: the sum of UnidadesDispensado in manual mode, or of the NecesitaCotejo
        /// value in automatic mode, over all loaded rows.
        /// </summary>
        private int CTotales;
        private int CCotejados;
        private int CCorrectos;
        private int CIncorrectos;
        private CPosition FormPosition;
        /// <summary>
        /// Chooses which source rows Load takes and which units column it uses, and whether
        /// AparienciaCotejoAuto reshapes the form.
        /// </summary>
        private bool CotejoAutomatico;
        /// <summary>
        /// Defaults are loaded in every constructor; replacing this object must happen before Load,
        /// which is the only place its column names are read.
        /// </summary>
        private CGeneralColumnNames _columnNames = new CGeneralColumnNames();
        private bool vMostrarAvisoCotejoIncorrecto = false;
        /// <summary>
        /// Starts true; only the success path at the end of sBtnAceptar_Click sets it false, so
        /// Cancelar, an empty list or a confirmed incomplete exit all leave it true.
        /// </summary>
        private bool vOperacionCancelada = true;
        /// <summary>
        /// Column in the source rows that holds the units still to check; read only in automatic
        /// mode.
        /// </summary>
        private string _NecesitaCotejoColumnName = "NecesitaCotejo";
        private string vTextoCabecera = string.Empty;
        /// <summary>
        /// Stays -1 until sBtnAceptar_Click stores the number of out-of-list rows in it.
        /// </summary>
        private int _lineasNoCotejadas = -1;
        private bool _ModoCodigosQRActivado = false;
        /// <summary>
        /// Receives one entry per accepted QR read, keyed by the matched row's IDPrescripcion;
        /// emptied by Reiniciar.
        /// </summary>
        private EstructuraQR _LecturasQR = new EstructuraQR(); 

        #endregion

        #region " Controles del Form "

        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraEditors.PanelControl PanelGeneral;
        private System.Windows.Forms.Label lblInfo02;
        private System.Windows.Forms.Label lblInfoCodigo;
        private DevExpress.XtraEditors.SimpleButton sBtnReiniciar;
        private DevExpress.XtraEditors.SimpleButton sBtnCotejar;
        private eRGenComponents.TextBoxLector txtBoxLectorCotejo;
        private DevExpress.XtraGrid.GridControl gridArticulosEnLista;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosEnLista;
        private DataSet DSListas;
        private DataTable ArticulosEnLista;
        private DataColumn CodArticulo;
        private DataColumn DescArticulo;
        private DataColumn UndsListaArt;
        private DataColumn UndsCotArt;
        private DataTable ArticulosFueraDeLista;
        private DataColumn CodArticuloF;
        private DataColumn UndsCotArtF;
        private DataColumn DescArticuloF;
        private System.Windows.Forms.Label lblInfoArtEnLista;
        private System.Windows.Forms.Label lblInfoArtFueraLista;
        private DevExpress.XtraGrid.GridControl gridArticulosFueraDeLista;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosFueraDeLista;
        private DevExpress.XtraGrid.Columns.GridColumn gColCodigo;
        private DevExpress.XtraGrid.Columns.GridColumn gColDescripcion;
        private DevExpress.XtraGrid.Columns.GridColumn gColUnidadesCotejo;
        private DevExpress.XtraGrid.Columns.GridColumn colCodigo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescripcion;
        private DevExpress.XtraGrid.Columns.GridColumn colUnidadesLista;
        private DevExpress.XtraGrid.Columns.GridColumn colUnidadesCotejo;
        private System.Windows.Forms.Label lblIncorrectos;
        private System.Windows.Forms.Label lblCorrectos;
        private System.Windows.Forms.Label lblCotejados;
        private System.Windows.Forms.Label lblTotales;
        private System.Windows.Forms.Label lblInfoIncorrectos;
        private System.Windows.Forms.Label lblInfoCorrectos;
        private System.Windows.Forms.Label lblInfoCotejados;
        private System.Windows.Forms.Label lblInfoTotales;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private System.Windows.Forms.Label lblInfo01;
        private DataColumn IDPrescripcion;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Manual-mode constructor: CotejoAutomatico stays false and QR mode off, so every row that
        /// matches the filter is loaded with its dispensed units.
        /// </summary>
        public Frm_Cotejo(string SQL_Prescripciones_Preparadas, DataTable TPrescripciones, string CadenaConexion)
        {
            InitializeComponent();
            this._columnNames.LoadDefaults();
            this.CadenaConexion = CadenaConexion;
            this.SQL_Preparadas = SQL_Prescripciones_Preparadas;
            this.TPrescripciones = TPrescripciones;
        }

        /// <summary>
        /// Runs the four-argument constructor first, then sets QR mode, which Load reads to relabel
        /// the form and fill IDPrescripcion.
        /// </summary>
        public Frm_Cotejo(string SQL_Prescripciones_Preparadas, DataTable TPrescripciones, string CadenaConexion, bool CotejoAuto, bool pModoCodigosQRActivado)
            : this(SQL_Prescripciones_Preparadas, TPrescripciones, CadenaConexion, CotejoAuto)
        {
            this.ModoCodigosQRActivado = pModoCodigosQRActivado;
        }

        /// <summary>
        /// Same setup as the first constructor, plus the automatic-mode flag that Load and
        /// FormClosing depend on.
        /// </summary>
        public Frm_Cotejo(string SQL_Prescripciones_Preparadas, DataTable TPrescripciones, string CadenaConexion, bool CotejoAuto)
        {
            InitializeComponent();
            this._columnNames.LoadDefaults();
            this.CadenaConexion = CadenaConexion;
            this.SQL_Preparadas = SQL_Prescripciones_Preparadas;
            this.TPrescripciones = TPrescripciones;
            this.CotejoAutomatico = CotejoAuto;
        }

        #region " Propiedades "

        /// <summary>
        /// When false, Aceptar always closes as a success, whatever the counters show.
        /// </summary>
        public bool MostrarAvisoCotejoIncorrecto
        {
          get { return vMostrarAvisoCotejoIncorrecto; }
          set { vMostrarAvisoCotejoIncorrecto = value; }
        }
        public CGeneralColumnNames ColumnNames
        {
          get { return _columnNames; }
          set { _columnNames = value; }
        }
        public bool OperacionCancelada
        {
          get { return vOperacionCancelada; }
        }
        public string NecesitaCotejoColumnName
        {
            get { return _NecesitaCotejoColumnName; }
            set { _NecesitaCotejoColumnName = value; }
        }
        /// <summary>
        /// If not empty when Load runs, it replaces lblInfo01 after the QR-mode text was set, so it
        /// wins over both the default and the QR caption.
        /// </summary>
        public System.String TextoCabecera
        {
          get { return this.vTextoCabecera; }
          set { this.vTextoCabecera = value; }
        }
        public int Totales
        {
            get { return this.CTotales; }
        }
        public int Cotejados
        {
            get { return this.CCotejados; }
        }
        public int Correctos
        {
            get { return this.CCorrectos; }
        }
        public int Incorrectos
        {
            get { return this.CIncorrectos; }
        }
        /// <summary>
        /// Settable, but sBtnAceptar_Click overwrites it with the out-of-list row count every time
        /// Aceptar is pressed.
        /// </summary>
        public int LineasNoCotejadas
        {
            get { return this._lineasNoCotejadas; }
            set { this._lineasNoCotejadas = value; }
        }
        public EstructuraQR LecturasQR
        {
            get { return this._LecturasQR; }
            set { this._LecturasQR = value; }
        }
        public bool ModoCodigosQRActivado
        {
            get { return this._ModoCodigosQRActivado; }
            set { this._ModoCodigosQRActivado = value; }
        }

        #endregion
        #region " Eventos del Form "

        /// <summary>
        /// Restores the saved window placement, then builds TArticulosEnLista from the filtered
        /// source rows. Registry errors are ignored; an error while adding rows stops the loop,
        /// shows one message and keeps the rows already added.
        /// </summary>
        private void Frm_Cotejo_Load(object sender, System.EventArgs e)
        {
            try
            {
                // CPosition is keyed by the form Name; placement is applied only when
                // LoadFromRegistry returns true, and position and size only for a saved Normal
                // state.
                FormPosition = new CPosition(Name);
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        Top = FormPosition.Top;
                        Left = FormPosition.Left;
                        Height = FormPosition.Height;
                        Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch { }
            DataRow Nuevafila;
            try
            {
                #region " Controlas Campos "

                // QR mode only changes captions here; the row loading below is the same in both
                // modes apart from IDPrescripcion.
                if (this.ModoCodigosQRActivado)
                {
                  this.Text = "Leer códigos QR a anular";
                  this.lblInfo01.Text = "Esta lista permite leer los códigos QR de los medicamentos que se van a anular.";
                  this.sBtnCotejar.Text = "Añadir";
                  this.sBtnReiniciar.Text = "Reiniciar";
                  colUnidadesCotejo.Caption = "Cód. QRs leídos";
                  gColUnidadesCotejo.Caption = "Cód. QRs leídos";
                  this.lblInfoCotejados.Text = "QRs leídos";
                }

                #endregion

                DataRow[] Select_Cotejos = this.TPrescripciones.Select(this.SQL_Preparadas);

                for (int Cont = 0; Cont < Select_Cotejos.Length; Cont++)
                {
                    // Manual mode: one list row per filtered source row, expecting its
                    // UnidadesDispensado units.
                    if (this.CotejoAutomatico == false)
                    {
                        Nuevafila = this.DSListas.Tables["TArticulosEnLista"].NewRow();
                        // The synonym code is preferred when that column exists and is not empty,
                        // otherwise the dispensed code is used; this value is what Cotejar
                        // compares scanned codes with.
                        if (Select_Cotejos[Cont].Table.Columns.Contains(this.ColumnNames.CodSinonimo) && !string.IsNullOrEmpty(Select_Cotejos[Cont][this.ColumnNames.CodSinonimo].ToString()))
                        {
                            Nuevafila["Codigo"] = Select_Cotejos[Cont][this.ColumnNames.CodSinonimo];
                        }
                        else
                        {
                            Nuevafila["Codigo"] = Select_Cotejos[Cont][this.ColumnNames.CodigoDispensado];
                        }
                        Nuevafila["Descripcion"] = Select_Cotejos[Cont][this.ColumnNames.DescripcionDispensado];
                        Nuevafila["UnidadesLista"] = Select_Cotejos[Cont][this.ColumnNames.UnidadesDispensado];
                        // Stored as text because the designer columns set no DataType and so hold
                        // strings; Cotejar parses both unit columns with Convert.ToInt32.
                        Nuevafila["UnidadesCotejo"] = "0";
                        // IDPrescripcion is filled only in QR mode; Cotejar hands it back as the
                        // key for the QR read.
                        if (this.ModoCodigosQRActivado && Select_Cotejos[Cont].Table.Columns.Contains(this.ColumnNames.IDPrescripcion))
                        {
                          Nuevafila["IDPrescripcion"] = Select_Cotejos[Cont][this.ColumnNames.IDPrescripcion];
                        }
                        this.DSListas.Tables["TArticulosEnLista"].Rows.Add(Nuevafila);
                        // A units value that does not parse is left out of CTotales, but its row
                        // is still listed.
                        try { this.CTotales = this.CTotales + Convert.ToInt32(Select_Cotejos[Cont][this.ColumnNames.UnidadesDispensado].ToString()); }
                        catch { }
                    }
                    else
                    {
                        // Automatic mode: a row is listed only if it has the NecesitaCotejo column
                        // with a value above 0; a non-numeric value throws here and ends loading
                        // through the outer catch.
                        if (Select_Cotejos[Cont].Table.Columns.Contains(this._NecesitaCotejoColumnName) && Convert.ToInt32(Select_Cotejos[Cont][this._NecesitaCotejoColumnName].ToString()) > 0)
                        {
                            Nuevafila = this.DSListas.Tables["TArticulosEnLista"].NewRow();
                            if (Select_Cotejos[Cont].Table.Columns.Contains(this.ColumnNames.CodSinonimo) && !string.IsNullOrEmpty(Select_Cotejos[Cont][this.ColumnNames.CodSinonimo].ToString()))
                            {
                                Nuevafila["Codigo"] = Select_Cotejos[Cont][this.ColumnNames.CodSinonimo];
                            }
                            else
                            {
                                Nuevafila["Codigo"] = Select_Cotejos[Cont][this.ColumnNames.CodigoDispensado];
                            }
                            Nuevafila["Descripcion"] = Select_Cotejos[Cont][this.ColumnNames.DescripcionDispensado];
                            // The expected units come from NecesitaCotejo, not from the dispensed
                            // units; for example a row with NecesitaCotejo 2 needs only two reads
                            // however many were dispensed.
                            Nuevafila["UnidadesLista"] = Convert.ToInt32(Select_Cotejos[Cont][this._NecesitaCotejoColumnName].ToString());
                            Nuevafila["UnidadesCotejo"] = "0";
                            if (this.ModoCodigosQRActivado && Select_Cotejos[Cont].Table.Columns.Contains(this.ColumnNames.IDPrescripcion))
                            {
                              Nuevafila["IDPrescripcion"] = Select_Cotejos[Cont][this.ColumnNames.IDPrescripcion];
                            }
                            this.DSListas.Tables["TArticulosEnLista"].Rows.Add(Nuevafila);
                            try { this.CTotales = this.CTotales + Convert.ToInt32(Select_Cotejos[Cont][this._NecesitaCotejoColumnName].ToString()); }
                            catch { }
                        }
                    }
                }
                // CTotales is final from here on; nothing else in the form changes it.
                this.lblTotales.Text = this.CTotales.ToString();
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al Cargar las Prescripciones en la Ventana." +
                    "\n\nSe intentó Cargar las Prescripciones con Medicamento a Dispensar Asignado y Ocurrió el Siguiente Error: \n" + ex.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }
            finally
            {
                // The source table reference is released whether or not loading failed.
                this.TPrescripciones = null;
                Nuevafila = null;
            }
            // Runs after the saved size was applied, adding 24 pixels of height that FormClosing
            // subtracts again.
            if (this.CotejoAutomatico == true)
            {
                AparienciaCotejoAuto();
            }
            if (!string.IsNullOrEmpty(this.vTextoCabecera))
            {
                this.lblInfo01.Text = this.vTextoCabecera;
            }
        }

        /// <summary>
        /// Saves placement; in automatic mode 24 is taken off Height so the stored value excludes
        /// what AparienciaCotejoAuto added, e.g. a form 424 high is stored as 400 and grows back to
        /// 424 on the next automatic load.
        /// </summary>
        private void Frm_Cotejo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (FormPosition != null)
                {
                    FormPosition.Top = Top;
                    FormPosition.Left = Left;
                    if (CotejoAutomatico == true)
                    {
                        FormPosition.Height = Height - 24;
                    }
                    else
                    {
                        FormPosition.Height = Height;
                    }
                    FormPosition.Width = Width;
                    FormPosition.State = this.WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs after Load; with no list rows it warns and closes at once, leaving
        /// OperacionCancelada true, otherwise focus goes to the reader box so the first scan lands
        /// there.
        /// </summary>
        private void Frm_Cotejo_Shown(object sender, System.EventArgs e)
        {
            if (ArticulosEnLista.Rows.Count <= 0)
            {
                if (this.ModoCodigosQRActivado)
                {
                  CMessageFunctions.ShowAlertMessage("No hay Prescripciones que poder gestionar." +
                                  "\n\nEn la Lista de Prescripciones No Hay ninguna a la que poder asignar los códigos QR.",
                                  GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Preparadas");
                }
                else
                {
                  CMessageFunctions.ShowAlertMessage("No hay Prescripciones que poder Cotejar." +
                                  "\n\nEn la Lista de Prescripciones No Hay ninguna Preparada para Dispensar que se pueda Cotejar.",
                                  GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Preparadas");
                }
                Close();
                return;
            }
            txtBoxLectorCotejo.Focus();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach here from any control; Escape, F9 and F10 all take
        /// the accept path rather than a plain close.
        /// </summary>
        private void Frm_Cotejo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape :
                case Keys.F10 :
                case Keys.F9 :
                    sBtnAceptar_Click(sender, null);
                    break;
            }
        }

        /// <summary>
        /// Every read ends here: the scanner event, Enter typed in the box and the Cotejar button
        /// all call this method.
        /// </summary>
        private void sBtnCotejar_Click(object sender, System.EventArgs e)
        {
            string Codigo = txtBoxLectorCotejo.Text;
            string codMedicamento = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(Codigo))
                {
                    // Codes of 13 or more characters are cut to the six characters starting at
                    // index 6 and mapped through the synonym lookup; shorter input is checked as
                    // typed. For a 13-character read, zero-based characters 6 to 11 are passed on.
                    if (Codigo.Length >= 13)
                    {
                        codMedicamento = CBDFarmatic.GetCodeFromSinonimo(Codigo.Substring(6, 6), CadenaConexion);
                    }
                    else
                    {
                        codMedicamento = Codigo;
                    }
                    // An invalid code turns the box Tomato and clears it, and no counter changes.
                    if (!CValidaciones.IsValidMedicineCode(codMedicamento))
                    {
                        CMessageFunctions.ShowErrorMessage("Código de Medicamento NO Válido." +
                                            "\n\nEl Código '" + Codigo + "' NO es un Código de Medicamento Válido", "eReceta - Código NO Válido");
                        txtBoxLectorCotejo.BackColor = Color.Tomato;
                        txtBoxLectorCotejo.Text = "";
                        txtBoxLectorCotejo.Focus();
                        return;
                    }
                    // Puts back the normal focus color after a previous invalid read.
                    if (txtBoxLectorCotejo.BackColor == Color.Tomato)
                    {
                        txtBoxLectorCotejo.BackColor = txtBoxLectorCotejo.FocusedControlColor;
                    }
                    if (ModoCodigosQRActivado)
                    {
                      string newQRLecturaID = null;

                      // In QR mode a read without QR values is rejected before Cotejar, so no
                      // counter moves, though the box is still cleared below.
                      if (txtBoxLectorCotejo.ValoresQR == null)
                      {
                        CMessageFunctions.ShowAlertMessage("Error al tratar de leer el código QR del Medicamento '" + Codigo + "'. No contiene un código QR válido.\n\n",
                          GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al leer código QR");
                      }
                      else
                      {
                        newQRLecturaID = Cotejar(codMedicamento);
                      }

                      // Only reads that filled a list line with a non-empty IDPrescripcion are
                      // stored; surplus and unknown codes make Cotejar return null and are not
                      // recorded.
                      if (!string.IsNullOrEmpty(newQRLecturaID) && txtBoxLectorCotejo.ValoresQR != null)
                      {
                        LecturasQR.addLectura(newQRLecturaID, txtBoxLectorCotejo.ValoresQR, true);
                      }
                    }
                    else
                    {
                      Cotejar(codMedicamento);
                    }
                    
                    // Clearing and refocusing the box after each read readies it for the next
                    // scan.
                    txtBoxLectorCotejo.Text = "";
                    txtBoxLectorCotejo.Focus();
                    // Once every expected unit has been read correctly, focus moves to Aceptar.
                    if (CTotales == CCorrectos)
                    {
                        sBtnAceptar.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
              if (ModoCodigosQRActivado)
              {
                CMessageFunctions.ShowErrorMessage("Error al tratar de asignar el código QR '" + Codigo + "'." +
                                    "\n\nError Ocurrido: \n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
              }
              else
              {
                CMessageFunctions.ShowErrorMessage("Error al tratar de Cotejar el Medicamento '" + Codigo + "'." +
                                    "\n\nError Ocurrido: \n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
              }
            }
        }

        /// <summary>
        /// Returns to the just-loaded state: clears QR reads, drops all out-of-list rows, zeroes
        /// read units on every list row and zeroes the three read counters; CTotales and the list
        /// rows stay.
        /// </summary>
        private void sBtnReiniciar_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ModoCodigosQRActivado)
                {
                  this.LecturasQR.clearLectura();
                }

                this.DSListas.Tables["TArticulosFueraDeLista"].Clear();
                for (int i = 0; i < this.DSListas.Tables["TArticulosEnLista"].Rows.Count; i++)
                {
                    this.DSListas.Tables["TArticulosEnLista"].Rows[i]["UnidadesCotejo"] = "0";
                }
                this.gViewArticulosEnLista.ClearSelection();
                this.CCotejados = 0;
                this.CCorrectos = 0;
                this.CIncorrectos = 0;
                ActualizarContadores();
            }
            catch { }
            finally { txtBoxLectorCotejo.Focus(); }
        }

        private void txtBoxLectorCotejo_OnReadedFromScanner(object sender, EventArgs e)
        {
            sBtnCotejar_Click(sender, null);
        }

        /// <summary>
        /// Handles Enter typed by hand; scanner input is left to OnReadedFromScanner so a scan
        /// ending in Return is not processed twice. The key press is suppressed even when the box
        /// is empty.
        /// </summary>
        private void txtBoxLectorCotejo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtBoxLectorCotejo.IsReadingFromScanner == false)
            {
                if (!string.IsNullOrEmpty(txtBoxLectorCotejo.Text))
                {
                    this.txtBoxLectorCotejo_OnReadedFromScanner(sender, null);
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// LineasNoCotejadas is set first, so it holds the out-of-list count even when the user
        /// chooses to stay on the form.
        /// </summary>
        private void sBtnAceptar_Click(object sender, System.EventArgs e)
        {
            this._lineasNoCotejadas = this.ArticulosFueraDeLista.Rows.Count;
            if (this.vMostrarAvisoCotejoIncorrecto)
            {
                // The test reduces to: not every expected unit read correctly, or any extra read
                // exists. Example: CTotales 3 and CCorrectos 3 with one out-of-list row still
                // asks.
                if (CTotales != CCorrectos ||
                   (CTotales == CCorrectos && ArticulosFueraDeLista.Rows.Count > 0))
                {
                    // Confirming either question closes with OperacionCancelada still true;
                    // declining returns and keeps the form open.
                    if (ModoCodigosQRActivado)
                    {
                      if (CMessageFunctions.ShowAskingMessage("Algunos de los artículos no tienen asignados todos los códigos QR a eliminar o se han añadido códigos QR que no se corresponden con ninguno de los artículos." +
                          "\n¿Desea salir del formulario de introducción de códigos QR?", "Códigos QR incompletos", MessageBoxDefaultButton.Button2, this))
                      {
                          Close();
                          return;
                      }
                    }
                    else
                    {
                      if (CMessageFunctions.ShowAskingMessage("Algunos de los artículos no se han cotejado correctamente.\n¿Desea salir del cotejo?", "Cotejo Incorrecto", MessageBoxDefaultButton.Button2, this))
                      {
                          Close();
                          return;
                      }
                    }
                    return;
                }
            }

            // Reached when the warning is off or the reads match the list exactly.
            this.vOperacionCancelada = false;
            Close();
        }

        /// <summary>
        /// Visible only in automatic mode; closes without touching OperacionCancelada.
        /// </summary>
        private void sBtnCancelar_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region " Funciones Propias del Form "
        /// <summary>
        /// Parte encargada de Cotejar el medicamento escaneado
        /// </summary>
        private string Cotejar(string Codigo)
        {
            // Returns the matched row's IDPrescripcion in QR mode when a list line took the read,
            // otherwise null; a DBNull ID comes back as an empty string, which the caller ignores.
            string idLectura = null;
          try
            {
                // Quotes are doubled so the code stays a valid string literal in the filter
                // expression; several list rows may share one code.
                DataRow[] Select_Cotejos = this.DSListas.Tables["TArticulosEnLista"].Select("Codigo = '" + Codigo.Replace("'", "''") + "'");
                if (Select_Cotejos.Length > 0)
                {
                    try
                    {
                        bool AddFueraLista = false;

                        for (int Cont = 0; Cont < Select_Cotejos.Length; Cont++)
                        {
                          // The first matching row with units still missing takes the read, and
                          // the loop stops there. Example: two rows for one code expecting 1 and 2
                          // units: read 1 fills the first, reads 2 and 3 fill the second, read 4
                          // goes out of list.
                          if (Convert.ToInt32(Select_Cotejos[Cont]["UnidadesCotejo"].ToString()) < Convert.ToInt32(Select_Cotejos[Cont]["UnidadesLista"].ToString()))
                            {
                                int UnidadesCotejo = Convert.ToInt32(Select_Cotejos[Cont]["UnidadesCotejo"].ToString());
                                UnidadesCotejo++;
                                Select_Cotejos[Cont]["UnidadesCotejo"] = UnidadesCotejo.ToString();
                                AddFueraLista = true;
                                this.CCotejados++;
                                this.CCorrectos++;
                                ActualizarContadores();

                              if (ModoCodigosQRActivado && Select_Cotejos[Cont].Table.Columns.Contains("IDPrescripcion"))
                              {
                                idLectura = Select_Cotejos[Cont]["IDPrescripcion"].ToString();
                              }

                                //... Nos ponemos en el registro de la tabla actual ...
                                this.gViewArticulosEnLista.ClearSelection();
                                // The DataTable index of the updated row is turned into the view's
                                // row handle before it is focused, selected and scrolled into
                                // view.
                                int Indice = this.gViewArticulosEnLista.GetRowHandle(DSListas.Tables["TArticulosEnLista"].Rows.IndexOf(Select_Cotejos[Cont]));
                                gViewArticulosEnLista.FocusedRowHandle = Indice;
                                gViewArticulosEnLista.SelectRow(Indice);
                                gViewArticulosEnLista.MakeRowVisible(Indice, false);

                                break;
                            }//end if
                        }//end for
                        // Every matching line is already full, so the read is an extra unit,
                        // listed with the description already known.
                        if (!AddFueraLista)
                        {
                            string Descripcion = Select_Cotejos[0]["Descripcion"].ToString();
                            this.AddFilaFueraLista(Codigo, Descripcion);
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                    finally { Select_Cotejos = null; }
                }
                else
                {
                    // Code not on the list at all: the description is looked up in
                    // AddFilaFueraLista, and unlike the surplus case a beep plays.
                    this.AddFilaFueraLista(Codigo, null);
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            catch (Exception ex)
            {
              if (ModoCodigosQRActivado)
              {
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error al tratar de asignar el código QR '" + Codigo + "'." +
                            "\n\nError Ocurrido: " + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
              }
              else
              { 
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error al tratar de Cotejar el Medicamento '" + Codigo + "'." +
                            "\n\nError Ocurrido: " + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
              }
            }
            return idLectura;
        }

        /// <summary>
        /// Colors only move toward red or green and are never set back, so after Reiniciar a label
        /// keeps the last color it had. Cotejados turns red above CTotales and green at it;
        /// Correctos turns green only at CTotales with no incorrect reads.
        /// </summary>
        private void ActualizarContadores()
        {
            try
            {
                this.lblCotejados.Text = this.CCotejados.ToString();
                this.lblCorrectos.Text = this.CCorrectos.ToString();
                this.lblIncorrectos.Text = this.CIncorrectos.ToString();

                if (this.CCotejados > this.CTotales)
                {
                    this.lblCotejados.ForeColor = Color.Red;
                }
                else if (this.CCotejados == this.CTotales)
                { 
                    this.lblCotejados.ForeColor = Color.Green;
                }
                if (this.CCorrectos == this.CTotales && this.CIncorrectos == 0)
                {
                    this.lblCorrectos.ForeColor = Color.Green;
                }
                if (this.CIncorrectos > 0)
                {
                    this.lblIncorrectos.ForeColor = Color.Red;
                }
            }
            catch { }
        }

        /// <summary>
        /// Counts one incorrect read and adds it to TArticulosFueraDeLista, merging repeats of a
        /// code into one row whose UnidadesCotejo grows by one per read. An empty code returns
        /// without counting.
        /// </summary>
        private void AddFilaFueraLista(string Codigo, string Descripcion)
        {
            try
            {
                if (string.IsNullOrEmpty(Codigo)) return;

                // With no description given, the medicine info lookup is tried, falling back to
                // "Medicamento " plus the code if it throws.
                if (string.IsNullOrEmpty(Descripcion))
                {
                    CMedicineBasicInfo MedBasicInfo;
                    try
                    {
                        MedBasicInfo = new CMedicineBasicInfo(this.CadenaConexion, Codigo);
                        Descripcion = MedBasicInfo.Descripcion;
                    }
                    catch
                    {
                        Descripcion = "Medicamento " + Codigo;
                    }
                    finally { MedBasicInfo = null; }
                }

                // Counters rise before the table update, so the read is already counted even if
                // updating the row fails below.
                this.CCotejados++;
                this.CIncorrectos++;
                ActualizarContadores();

                DataRow[] Select_ArticulosFueraLista = this.DSListas.Tables["TArticulosFueraDeLista"].Select("Codigo = '" + Codigo.Replace("'", "''") + "'");
                if (Select_ArticulosFueraLista.Length > 0)
                {
                    int Unidades = 0;
                    // The finally block increments even if parsing throws; the exception then
                    // still goes to the outer catch and the row keeps its old value.
                    try { Unidades = Convert.ToInt32(Select_ArticulosFueraLista[0]["UnidadesCotejo"].ToString()); }
                    finally { Unidades++; }
                    
                    Select_ArticulosFueraLista[0]["UnidadesCotejo"] = Unidades.ToString();

                    //... Nos ponemos en el registro de la tabla actual ...
                    this.gViewArticulosFueraDeLista.ClearSelection();
                    int Indice = this.gViewArticulosFueraDeLista.GetRowHandle(DSListas.Tables["TArticulosFueraDeLista"].Rows.IndexOf(Select_ArticulosFueraLista[0]));
                    gViewArticulosFueraDeLista.FocusedRowHandle = Indice;
                    gViewArticulosFueraDeLista.SelectRow(Indice);
                    gViewArticulosFueraDeLista.MakeRowVisible(Indice, false);
                }
                else
                {
                    Select_ArticulosFueraLista = null;
                    DataRow Nuevafila = this.DSListas.Tables["TArticulosFueraDeLista"].NewRow();
                    Nuevafila["Codigo"] = Codigo;
                    Nuevafila["Descripcion"] = Descripcion;
                    Nuevafila["UnidadesCotejo"] = "1";
                    this.DSListas.Tables["TArticulosFueraDeLista"].Rows.Add(Nuevafila);

                    //... Nos ponemos en el registro de la tabla actual ...
                    this.gViewArticulosFueraDeLista.ClearSelection();
                    int Indice = this.gViewArticulosFueraDeLista.GetRowHandle(DSListas.Tables["TArticulosFueraDeLista"].Rows.IndexOf(Nuevafila));
                    gViewArticulosFueraDeLista.FocusedRowHandle = Indice;
                    gViewArticulosFueraDeLista.SelectRow(Indice);
                    gViewArticulosFueraDeLista.MakeRowVisible(Indice, false);
                    Nuevafila = null;
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al tratar de Añadir el Medicamento '" + Codigo + "' a la Lista de Medicamentos Fuera de Lista." +
                    "\n\nNo se pudo añadir el Medicamento a la Lista de Medicamentos Fuera de Lista por el Siguiente Error: \n" + ex.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }
        }

        /// <summary>
        /// Reshapes the layout for automatic mode: controls are first pinned Top|Left so adding 24
        /// pixels of height does not move them, then anchored back to the bottom. At the designer
        /// size, the counter labels shift right by 11, 52 and 79 pixels, Aceptar moves from
        /// (469,356) to (378,386) beside Cancelar at (469,386), and Cancelar is shown.
        /// </summary>
        private void AparienciaCotejoAuto()
        {
            this.PanelGeneral.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblInfoTotales.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblTotales.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblInfoCotejados.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblCotejados.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblInfoCorrectos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblCorrectos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblInfoIncorrectos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.lblIncorrectos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.sBtnAceptar.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.sBtnCancelar.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            Height = Height + 24;

            this.PanelGeneral.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.lblInfoTotales.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblTotales.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblInfoCotejados.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblCotejados.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblInfoCorrectos.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblCorrectos.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblInfoIncorrectos.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblIncorrectos.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.sBtnAceptar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.sBtnCancelar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            this.lblInfoCotejados.Location = new Point(this.lblInfoCotejados.Location.X + 11, this.lblInfoCotejados.Location.Y);
            this.lblCotejados.Location = new Point(this.lblCotejados.Location.X + 11, this.lblCotejados.Location.Y);
            this.lblInfoCorrectos.Location = new Point(this.lblInfoCorrectos.Location.X + 52, this.lblInfoCorrectos.Location.Y);
            this.lblCorrectos.Location = new Point(this.lblCorrectos.Location.X + 52, this.lblCorrectos.Location.Y);
            this.lblInfoIncorrectos.Location = new Point(this.lblInfoIncorrectos.Location.X + 79, this.lblInfoIncorrectos.Location.Y);
            this.lblIncorrectos.Location = new Point(this.lblIncorrectos.Location.X + 79, this.lblIncorrectos.Location.Y);

            this.sBtnAceptar.Location = new Point(this.sBtnAceptar.Location.X - 91, this.sBtnAceptar.Location.Y + 30);
            this.sBtnAceptar.ToolTip = "Aceptar y seguir con la dispensación";

            this.sBtnCancelar.Visible = true;
            
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the two untyped tables TArticulosEnLista and TArticulosFueraDeLista inside
        /// DSListas and binds each grid to one of them by DataMember; the table and column names
        /// set here must match the strings used in Load, Cotejar, AddFilaFueraLista and Reiniciar.
        /// Both grid views are read-only, Cancelar starts hidden, and KeyPreview is on so
        /// Frm_Cotejo_KeyDown sees keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.PanelGeneral = new DevExpress.XtraEditors.PanelControl();
            this.lblInfoArtFueraLista = new System.Windows.Forms.Label();
            this.gridArticulosFueraDeLista = new DevExpress.XtraGrid.GridControl();
            this.DSListas = new System.Data.DataSet();
            this.ArticulosEnLista = new System.Data.DataTable();
            this.CodArticulo = new System.Data.DataColumn();
            this.DescArticulo = new System.Data.DataColumn();
            this.UndsListaArt = new System.Data.DataColumn();
            this.UndsCotArt = new System.Data.DataColumn();
            this.IDPrescripcion = new System.Data.DataColumn();
            this.ArticulosFueraDeLista = new System.Data.DataTable();
            this.CodArticuloF = new System.Data.DataColumn();
            this.UndsCotArtF = new System.Data.DataColumn();
            this.DescArticuloF = new System.Data.DataColumn();
            this.gViewArticulosFueraDeLista = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColDescripcion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColUnidadesCotejo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblInfoArtEnLista = new System.Windows.Forms.Label();
            this.gridArticulosEnLista = new DevExpress.XtraGrid.GridControl();
            this.gViewArticulosEnLista = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescripcion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnidadesLista = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnidadesCotejo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnReiniciar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCotejar = new DevExpress.XtraEditors.SimpleButton();
            this.txtBoxLectorCotejo = new eRGenComponents.TextBoxLector();
            this.lblInfoCodigo = new System.Windows.Forms.Label();
            this.lblInfo02 = new System.Windows.Forms.Label();
            this.lblInfo01 = new System.Windows.Forms.Label();
            this.lblIncorrectos = new System.Windows.Forms.Label();
            this.lblCorrectos = new System.Windows.Forms.Label();
            this.lblCotejados = new System.Windows.Forms.Label();
            this.lblTotales = new System.Windows.Forms.Label();
            this.lblInfoIncorrectos = new System.Windows.Forms.Label();
            this.lblInfoCorrectos = new System.Windows.Forms.Label();
            this.lblInfoCotejados = new System.Windows.Forms.Label();
            this.lblInfoTotales = new System.Windows.Forms.Label();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.PanelGeneral)).BeginInit();
            this.PanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArticulosFueraDeLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSListas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArticulosEnLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArticulosFueraDeLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewArticulosFueraDeLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridArticulosEnLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewArticulosEnLista)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(469, 356);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(85, 23);
            this.sBtnAceptar.TabIndex = 0;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // PanelGeneral
            // 
            this.PanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelGeneral.Appearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.PanelGeneral.Appearance.Options.UseBorderColor = true;
            this.PanelGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.PanelGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.lblInfoArtFueraLista,
                        this.gridArticulosFueraDeLista,
                        this.lblInfoArtEnLista,
                        this.gridArticulosEnLista,
                        this.sBtnReiniciar,
                        this.sBtnCotejar,
                        this.txtBoxLectorCotejo,
                        this.lblInfoCodigo,
                        this.lblInfo02,
                        this.lblInfo01});
            this.PanelGeneral.Location = new System.Drawing.Point(7, 7);
            this.PanelGeneral.Name = "PanelGeneral";
            this.PanelGeneral.Size = new System.Drawing.Size(547, 343);
            this.PanelGeneral.TabIndex = 10;
            // 
            // lblInfoArtFueraLista
            // 
            this.lblInfoArtFueraLista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoArtFueraLista.AutoSize = true;
            this.lblInfoArtFueraLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoArtFueraLista.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lblInfoArtFueraLista.Location = new System.Drawing.Point(9, 235);
            this.lblInfoArtFueraLista.Name = "lblInfoArtFueraLista";
            this.lblInfoArtFueraLista.Size = new System.Drawing.Size(147, 13);
            this.lblInfoArtFueraLista.TabIndex = 10;
            this.lblInfoArtFueraLista.Text = "Artículos Fuera de Lista:";
            // 
            // gridArticulosFueraDeLista
            // 
            this.gridArticulosFueraDeLista.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridArticulosFueraDeLista.DataMember = "TArticulosFueraDeLista";
            this.gridArticulosFueraDeLista.DataSource = this.DSListas;
            this.gridArticulosFueraDeLista.Location = new System.Drawing.Point(9, 254);
            this.gridArticulosFueraDeLista.MainView = this.gViewArticulosFueraDeLista;
            this.gridArticulosFueraDeLista.Name = "gridArticulosFueraDeLista";
            this.gridArticulosFueraDeLista.Size = new System.Drawing.Size(529, 81);
            this.gridArticulosFueraDeLista.TabIndex = 9;
            this.gridArticulosFueraDeLista.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                        this.gViewArticulosFueraDeLista});
            // 
            // DSListas
            // 
            this.DSListas.DataSetName = "DSListas";
            this.DSListas.Tables.AddRange(new System.Data.DataTable[] {
                        this.ArticulosEnLista,
                        this.ArticulosFueraDeLista});
            // 
            // ArticulosEnLista
            // 
            this.ArticulosEnLista.Columns.AddRange(new System.Data.DataColumn[] {
                        this.CodArticulo,
                        this.DescArticulo,
                        this.UndsListaArt,
                        this.UndsCotArt, this.IDPrescripcion});
            this.ArticulosEnLista.TableName = "TArticulosEnLista";
            // 
            // CodArticulo
            // 
            this.CodArticulo.Caption = "Código";
            this.CodArticulo.ColumnName = "Codigo";
            // 
            // DescArticulo
            // 
            this.DescArticulo.Caption = "Descripción";
            this.DescArticulo.ColumnName = "Descripcion";
            // 
            // UndsListaArt
            // 
            this.UndsListaArt.Caption = "Und. Lista";
            this.UndsListaArt.ColumnName = "UnidadesLista";
            // 
            // UndsCotArt
            // 
            this.UndsCotArt.Caption = "Und. Cotejo";
            this.UndsCotArt.ColumnName = "UnidadesCotejo";
            //
            // IDPrescripcion
            //
            this.IDPrescripcion.ColumnName = "IDPrescripcion";
            // 
            // ArticulosFueraDeLista
            // 
            this.ArticulosFueraDeLista.Columns.AddRange(new System.Data.DataColumn[] {
                        this.CodArticuloF,
                        this.UndsCotArtF,
                        this.DescArticuloF});
            this.ArticulosFueraDeLista.TableName = "TArticulosFueraDeLista";
            // 
            // CodArticuloF
            // 
            this.CodArticuloF.Caption = "Código";
            this.CodArticuloF.ColumnName = "Codigo";
            // 
            // UndsCotArtF
            // 
            this.UndsCotArtF.Caption = "Und. Cotejo";
            this.UndsCotArtF.ColumnName = "UnidadesCotejo";
            // 
            // DescArticuloF
            // 
            this.DescArticuloF.Caption = "Descripción";
            this.DescArticuloF.ColumnName = "Descripcion";
            // 
            // gViewArticulosFueraDeLista
            // 
            this.gViewArticulosFueraDeLista.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(176)), ((System.Byte)(176)));
            this.gViewArticulosFueraDeLista.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.gViewArticulosFueraDeLista.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewArticulosFueraDeLista.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.gViewArticulosFueraDeLista.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(215)), ((System.Byte)(215)));
            this.gViewArticulosFueraDeLista.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewArticulosFueraDeLista.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.gViewArticulosFueraDeLista.Appearance.Row.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.gViewArticulosFueraDeLista.Appearance.Row.ForeColor = System.Drawing.Color.DarkRed;
            this.gViewArticulosFueraDeLista.Appearance.Row.Options.UseBackColor = true;
            this.gViewArticulosFueraDeLista.Appearance.Row.Options.UseForeColor = true;
            this.gViewArticulosFueraDeLista.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                        this.gColCodigo,
                        this.gColDescripcion,
                        this.gColUnidadesCotejo});
            this.gViewArticulosFueraDeLista.GridControl = this.gridArticulosFueraDeLista;
            this.gViewArticulosFueraDeLista.Name = "gViewArticulosFueraDeLista";
            this.gViewArticulosFueraDeLista.OptionsBehavior.Editable = false;
            this.gViewArticulosFueraDeLista.OptionsCustomization.AllowColumnMoving = false;
            this.gViewArticulosFueraDeLista.OptionsCustomization.AllowFilter = false;
            this.gViewArticulosFueraDeLista.OptionsCustomization.AllowGroup = false;
            this.gViewArticulosFueraDeLista.OptionsCustomization.AllowSort = false;
            this.gViewArticulosFueraDeLista.OptionsMenu.EnableColumnMenu = false;
            this.gViewArticulosFueraDeLista.OptionsMenu.EnableGroupPanelMenu = false;
            this.gViewArticulosFueraDeLista.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewArticulosFueraDeLista.OptionsView.EnableAppearanceOddRow = true;
            this.gViewArticulosFueraDeLista.OptionsView.ShowGroupPanel = false;
            // 
            // gColCodigo
            // 
            this.gColCodigo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gColCodigo.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColCodigo.AppearanceHeader.Options.UseFont = true;
            this.gColCodigo.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigo.Caption = "Codigo";
            this.gColCodigo.FieldName = "Codigo";
            this.gColCodigo.MinWidth = 70;
            this.gColCodigo.Name = "gColCodigo";
            this.gColCodigo.OptionsColumn.AllowMove = false;
            this.gColCodigo.OptionsColumn.AllowSize = false;
            this.gColCodigo.OptionsColumn.FixedWidth = true;
            this.gColCodigo.Visible = true;
            this.gColCodigo.VisibleIndex = 0;
            // 
            // gColDescripcion
            // 
            this.gColDescripcion.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gColDescripcion.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColDescripcion.AppearanceHeader.Options.UseFont = true;
            this.gColDescripcion.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcion.Caption = "Descripcion";
            this.gColDescripcion.FieldName = "Descripcion";
            this.gColDescripcion.MinWidth = 100;
            this.gColDescripcion.Name = "gColDescripcion";
            this.gColDescripcion.OptionsColumn.AllowMove = false;
            this.gColDescripcion.OptionsColumn.AllowSize = false;
            this.gColDescripcion.Visible = true;
            this.gColDescripcion.VisibleIndex = 1;
            this.gColDescripcion.Width = 338;
            // 
            // gColUnidadesCotejo
            // 
            this.gColUnidadesCotejo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gColUnidadesCotejo.AppearanceHeader.ForeColor = System.Drawing.Color.Blue;
            this.gColUnidadesCotejo.AppearanceHeader.Options.UseFont = true;
            this.gColUnidadesCotejo.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidadesCotejo.Caption = "Und. Cotejo";
            this.gColUnidadesCotejo.FieldName = "UnidadesCotejo";
            this.gColUnidadesCotejo.MinWidth = 85;
            this.gColUnidadesCotejo.Name = "gColUnidadesCotejo";
            this.gColUnidadesCotejo.OptionsColumn.AllowMove = false;
            this.gColUnidadesCotejo.OptionsColumn.AllowSize = false;
            this.gColUnidadesCotejo.OptionsColumn.FixedWidth = true;
            this.gColUnidadesCotejo.Visible = true;
            this.gColUnidadesCotejo.VisibleIndex = 2;
            this.gColUnidadesCotejo.Width = 95;
            // 
            // lblInfoArtEnLista
            // 
            this.lblInfoArtEnLista.AutoSize = true;
            this.lblInfoArtEnLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoArtEnLista.ForeColor = System.Drawing.Color.Green;
            this.lblInfoArtEnLista.Location = new System.Drawing.Point(8, 128);
            this.lblInfoArtEnLista.Name = "lblInfoArtEnLista";
            this.lblInfoArtEnLista.Size = new System.Drawing.Size(111, 13);
            this.lblInfoArtEnLista.TabIndex = 8;
            this.lblInfoArtEnLista.Text = "Artículos en Lista:";
            // 
            // gridArticulosEnLista
            // 
            this.gridArticulosEnLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridArticulosEnLista.DataMember = "TArticulosEnLista";
            this.gridArticulosEnLista.DataSource = this.DSListas;
            this.gridArticulosEnLista.Location = new System.Drawing.Point(8, 147);
            this.gridArticulosEnLista.MainView = this.gViewArticulosEnLista;
            this.gridArticulosEnLista.Name = "gridArticulosEnLista";
            this.gridArticulosEnLista.Size = new System.Drawing.Size(529, 81);
            this.gridArticulosEnLista.TabIndex = 7;
            this.gridArticulosEnLista.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                        this.gViewArticulosEnLista});
            // 
            // gViewArticulosEnLista
            // 
            this.gViewArticulosEnLista.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(255)), ((System.Byte)(168)));
            this.gViewArticulosEnLista.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.gViewArticulosEnLista.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewArticulosEnLista.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.gViewArticulosEnLista.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(255)), ((System.Byte)(214)));
            this.gViewArticulosEnLista.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewArticulosEnLista.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.gViewArticulosEnLista.Appearance.Row.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.gViewArticulosEnLista.Appearance.Row.ForeColor = System.Drawing.Color.DarkGreen;
            this.gViewArticulosEnLista.Appearance.Row.Options.UseBackColor = true;
            this.gViewArticulosEnLista.Appearance.Row.Options.UseForeColor = true;
            this.gViewArticulosEnLista.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                        this.colCodigo,
                        this.colDescripcion,
                        this.colUnidadesLista,
                        this.colUnidadesCotejo});
            this.gViewArticulosEnLista.GridControl = this.gridArticulosEnLista;
            this.gViewArticulosEnLista.Name = "gViewArticulosEnLista";
            this.gViewArticulosEnLista.OptionsBehavior.Editable = false;
            this.gViewArticulosEnLista.OptionsCustomization.AllowColumnMoving = false;
            this.gViewArticulosEnLista.OptionsCustomization.AllowFilter = false;
            this.gViewArticulosEnLista.OptionsCustomization.AllowGroup = false;
            this.gViewArticulosEnLista.OptionsCustomization.AllowSort = false;
            this.gViewArticulosEnLista.OptionsMenu.EnableColumnMenu = false;
            this.gViewArticulosEnLista.OptionsMenu.EnableGroupPanelMenu = false;
            this.gViewArticulosEnLista.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewArticulosEnLista.OptionsView.EnableAppearanceOddRow = true;
            this.gViewArticulosEnLista.OptionsView.ShowGroupPanel = false;
            // 
            // colCodigo
            // 
            this.colCodigo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.colCodigo.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colCodigo.AppearanceHeader.Options.UseFont = true;
            this.colCodigo.AppearanceHeader.Options.UseForeColor = true;
            this.colCodigo.Caption = "Codigo";
            this.colCodigo.FieldName = "Codigo";
            this.colCodigo.MinWidth = 70;
            this.colCodigo.Name = "colCodigo";
            this.colCodigo.OptionsColumn.AllowMove = false;
            this.colCodigo.OptionsColumn.AllowSize = false;
            this.colCodigo.OptionsColumn.FixedWidth = true;
            this.colCodigo.Visible = true;
            this.colCodigo.VisibleIndex = 0;
            // 
            // colDescripcion
            // 
            this.colDescripcion.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.colDescripcion.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colDescripcion.AppearanceHeader.Options.UseFont = true;
            this.colDescripcion.AppearanceHeader.Options.UseForeColor = true;
            this.colDescripcion.Caption = "Descripcion";
            this.colDescripcion.FieldName = "Descripcion";
            this.colDescripcion.MinWidth = 100;
            this.colDescripcion.Name = "colDescripcion";
            this.colDescripcion.OptionsColumn.AllowMove = false;
            this.colDescripcion.OptionsColumn.AllowSize = false;
            this.colDescripcion.Visible = true;
            this.colDescripcion.VisibleIndex = 1;
            this.colDescripcion.Width = 338;
            // 
            // colUnidadesLista
            // 
            this.colUnidadesLista.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.colUnidadesLista.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colUnidadesLista.AppearanceHeader.Options.UseFont = true;
            this.colUnidadesLista.AppearanceHeader.Options.UseForeColor = true;
            this.colUnidadesLista.Caption = "Und. Lista";
            this.colUnidadesLista.FieldName = "UnidadesLista";
            this.colUnidadesLista.MinWidth = 85;
            this.colUnidadesLista.Name = "colUnidadesLista";
            this.colUnidadesLista.OptionsColumn.AllowMove = false;
            this.colUnidadesLista.OptionsColumn.AllowSize = false;
            this.colUnidadesLista.OptionsColumn.FixedWidth = true;
            this.colUnidadesLista.Visible = true;
            this.colUnidadesLista.VisibleIndex = 2;
            // 
            // colUnidadesCotejo
            // 
            this.colUnidadesCotejo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.colUnidadesCotejo.AppearanceHeader.ForeColor = System.Drawing.Color.Blue;
            this.colUnidadesCotejo.AppearanceHeader.Options.UseFont = true;
            this.colUnidadesCotejo.AppearanceHeader.Options.UseForeColor = true;
            this.colUnidadesCotejo.Caption = "Und. Cotejo";
            this.colUnidadesCotejo.FieldName = "UnidadesCotejo";
            this.colUnidadesCotejo.MinWidth = 85;
            this.colUnidadesCotejo.Name = "colUnidadesCotejo";
            this.colUnidadesCotejo.OptionsColumn.AllowMove = false;
            this.colUnidadesCotejo.OptionsColumn.AllowSize = false;
            this.colUnidadesCotejo.OptionsColumn.FixedWidth = true;
            this.colUnidadesCotejo.Visible = true;
            this.colUnidadesCotejo.VisibleIndex = 3;
            this.colUnidadesCotejo.Width = 95;
            // 
            // sBtnReiniciar
            // 
            this.sBtnReiniciar.Image = eRGenForms.Properties.Resources.Refresh;
            this.sBtnReiniciar.Location = new System.Drawing.Point(414, 98);
            this.sBtnReiniciar.Name = "sBtnReiniciar";
            this.sBtnReiniciar.Size = new System.Drawing.Size(105, 23);
            this.sBtnReiniciar.TabIndex = 6;
            this.sBtnReiniciar.Text = "&Reiniciar Cotejo";
            this.sBtnReiniciar.Click += new System.EventHandler(this.sBtnReiniciar_Click);
            // 
            // sBtnCotejar
            // 
            this.sBtnCotejar.Location = new System.Drawing.Point(323, 98);
            this.sBtnCotejar.Name = "sBtnCotejar";
            this.sBtnCotejar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCotejar.TabIndex = 5;
            this.sBtnCotejar.Text = "&Cotejar";
            this.sBtnCotejar.Click += new System.EventHandler(this.sBtnCotejar_Click);
            // 
            // txtBoxLectorCotejo
            // 
            this.txtBoxLectorCotejo.AutoSelectOnFocus = true;
            this.txtBoxLectorCotejo.CadenaConexion = "";
            this.txtBoxLectorCotejo.CharsToEnsure = 10;
            this.txtBoxLectorCotejo.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.txtBoxLectorCotejo.Location = new System.Drawing.Point(198, 101);
            this.txtBoxLectorCotejo.Name = "txtBoxLectorCotejo";
            this.txtBoxLectorCotejo.ScannerRetard = 150;
            this.txtBoxLectorCotejo.Size = new System.Drawing.Size(119, 20);
            this.txtBoxLectorCotejo.TabIndex = 4;
            this.txtBoxLectorCotejo.ValidarValoresQR = false;
            this.txtBoxLectorCotejo.ValoresQR = null;
            this.txtBoxLectorCotejo.OnReadedFromScanner += new System.EventHandler(this.txtBoxLectorCotejo_OnReadedFromScanner);
            this.txtBoxLectorCotejo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLectorCotejo_KeyDown);
            // 
            // lblInfoCodigo
            // 
            this.lblInfoCodigo.AutoSize = true;
            this.lblInfoCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoCodigo.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoCodigo.Location = new System.Drawing.Point(72, 104);
            this.lblInfoCodigo.Name = "lblInfoCodigo";
            this.lblInfoCodigo.Size = new System.Drawing.Size(120, 13);
            this.lblInfoCodigo.TabIndex = 2;
            this.lblInfoCodigo.Text = "Código del &Artículo:";
            // 
            // lblInfo02
            // 
            this.lblInfo02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo02.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblInfo02.Location = new System.Drawing.Point(5, 54);
            this.lblInfo02.Name = "lblInfo02";
            this.lblInfo02.Size = new System.Drawing.Size(538, 50);
            this.lblInfo02.TabIndex = 1;
            this.lblInfo02.Text = "- Confirme el cotejo con el botón \"Aceptar\" una vez que haya cotejado correctamen" +
                "te todos los artículos.\r\n- El apartado \"Articulos fuera de lista\" muestra los ar" +
                "tículos que se han añadido a la dispensación y han sido modificados después de " +
                "la primera captura.";
            // 
            // lblInfo01
            // 
            this.lblInfo01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfo01.ForeColor = System.Drawing.Color.Teal;
            this.lblInfo01.Location = new System.Drawing.Point(5, 7);
            this.lblInfo01.Name = "lblInfo01";
            this.lblInfo01.Size = new System.Drawing.Size(538, 45);
            this.lblInfo01.TabIndex = 0;
            this.lblInfo01.Text = "Esta lista de cotejo obliga a la lectura de cada medicamento para poder dispensar" +
                " la prescripción. Sirve para asegurarse que no se intercambian los medicamentos " +
                "entre recetas.";
            // 
            // lblIncorrectos
            // 
            this.lblIncorrectos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIncorrectos.AutoSize = true;
            this.lblIncorrectos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblIncorrectos.Location = new System.Drawing.Point(433, 362);
            this.lblIncorrectos.Name = "lblIncorrectos";
            this.lblIncorrectos.Size = new System.Drawing.Size(14, 13);
            this.lblIncorrectos.TabIndex = 24;
            this.lblIncorrectos.Text = "0";
            // 
            // lblCorrectos
            // 
            this.lblCorrectos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCorrectos.AutoSize = true;
            this.lblCorrectos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCorrectos.Location = new System.Drawing.Point(327, 362);
            this.lblCorrectos.Name = "lblCorrectos";
            this.lblCorrectos.Size = new System.Drawing.Size(14, 13);
            this.lblCorrectos.TabIndex = 23;
            this.lblCorrectos.Text = "0";
            // 
            // lblCotejados
            // 
            this.lblCotejados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCotejados.AutoSize = true;
            this.lblCotejados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCotejados.Location = new System.Drawing.Point(233, 362);
            this.lblCotejados.Name = "lblCotejados";
            this.lblCotejados.Size = new System.Drawing.Size(14, 13);
            this.lblCotejados.TabIndex = 22;
            this.lblCotejados.Text = "0";
            // 
            // lblTotales
            // 
            this.lblTotales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotales.AutoSize = true;
            this.lblTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTotales.Location = new System.Drawing.Point(125, 362);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new System.Drawing.Size(14, 13);
            this.lblTotales.TabIndex = 21;
            this.lblTotales.Text = "0";
            // 
            // lblInfoIncorrectos
            // 
            this.lblInfoIncorrectos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoIncorrectos.AutoSize = true;
            this.lblInfoIncorrectos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoIncorrectos.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoIncorrectos.Location = new System.Drawing.Point(352, 362);
            this.lblInfoIncorrectos.Name = "lblInfoIncorrectos";
            this.lblInfoIncorrectos.Size = new System.Drawing.Size(75, 13);
            this.lblInfoIncorrectos.TabIndex = 20;
            this.lblInfoIncorrectos.Text = "Incorrectos:";
            // 
            // lblInfoCorrectos
            // 
            this.lblInfoCorrectos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoCorrectos.AutoSize = true;
            this.lblInfoCorrectos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoCorrectos.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoCorrectos.Location = new System.Drawing.Point(256, 362);
            this.lblInfoCorrectos.Name = "lblInfoCorrectos";
            this.lblInfoCorrectos.Size = new System.Drawing.Size(65, 13);
            this.lblInfoCorrectos.TabIndex = 19;
            this.lblInfoCorrectos.Text = "Correctos:";
            // 
            // lblInfoCotejados
            // 
            this.lblInfoCotejados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoCotejados.AutoSize = true;
            this.lblInfoCotejados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoCotejados.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoCotejados.Location = new System.Drawing.Point(160, 362);
            this.lblInfoCotejados.Name = "lblInfoCotejados";
            this.lblInfoCotejados.Size = new System.Drawing.Size(67, 13);
            this.lblInfoCotejados.TabIndex = 18;
            this.lblInfoCotejados.Text = "Cotejados:";
            // 
            // lblInfoTotales
            // 
            this.lblInfoTotales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoTotales.AutoSize = true;
            this.lblInfoTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfoTotales.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoTotales.Location = new System.Drawing.Point(11, 362);
            this.lblInfoTotales.Name = "lblInfoTotales";
            this.lblInfoTotales.Size = new System.Drawing.Size(108, 13);
            this.lblInfoTotales.TabIndex = 17;
            this.lblInfoTotales.Text = "Artículos Totales:";
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.Location = new System.Drawing.Point(469, 386);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(85, 23);
            this.sBtnCancelar.TabIndex = 26;
            this.sBtnCancelar.Text = "Ca&ncelar";
            this.sBtnCancelar.ToolTip = "Salir cancelando la dispensación";
            this.sBtnCancelar.Visible = false;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // Frm_Cotejo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 391);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.lblIncorrectos);
            this.Controls.Add(this.lblCorrectos);
            this.Controls.Add(this.lblCotejados);
            this.Controls.Add(this.lblTotales);
            this.Controls.Add(this.lblInfoIncorrectos);
            this.Controls.Add(this.lblInfoCorrectos);
            this.Controls.Add(this.lblInfoCotejados);
            this.Controls.Add(this.lblInfoTotales);
            this.Controls.Add(this.PanelGeneral);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Frm_Cotejo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cotejo de Productos con la Lista de Dispensación";
            this.Load += new System.EventHandler(this.Frm_Cotejo_Load);
            this.Shown += new System.EventHandler(this.Frm_Cotejo_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Cotejo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Cotejo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PanelGeneral)).EndInit();
            this.PanelGeneral.ResumeLayout(false);
            this.PanelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArticulosFueraDeLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSListas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArticulosEnLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArticulosFueraDeLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewArticulosFueraDeLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridArticulosEnLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewArticulosEnLista)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion

    }
}
