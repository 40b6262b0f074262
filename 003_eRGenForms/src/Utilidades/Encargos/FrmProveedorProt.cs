/*
 * Lets the user pick a supplier and one of its protocols, as a modal dialog that reports the
 * choice through IdProveedor and IdProtocolo. On Load, the form restores its saved window
 * position. It then queries the database for every supplier that has protocols and fills the
 * supplier combo. Selecting the first supplier fires the selection handler, which fills the
 * protocol combo. Accept copies the chosen ids into the properties and closes with
 * DialogResult.OK. Closing the form saves its position again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using eRGenForms.Clases;
using valsaVia.Configuracion;

namespace eRGenForms.Utilidades.Encargos
{
    public class FrmProveedorProt : Form
    {
        private IContainer components;
        private ComboBox comboProveedor;
        private Label lblProveedor;
        private ComboBox comboProtocolo;
        private Label lblProtocolo;
        private GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton BAceptar;
        private DevExpress.XtraEditors.SimpleButton BCancelar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog: a group box holding two labelled combos, plus Accept and Cancel
        /// buttons anchored bottom-right. It wires the Load, FormClosing, click and selection
        /// events. DisplayMember makes the combos show the Nombre and Titulo properties of the
        /// added items.
        /// </summary>
        private void InitializeComponent()
        {
            comboProveedor = new ComboBox();
            lblProveedor = new Label();
            comboProtocolo = new ComboBox();
            lblProtocolo = new Label();
            groupBox1 = new GroupBox();
            BAceptar = new DevExpress.XtraEditors.SimpleButton();
            BCancelar = new DevExpress.XtraEditors.SimpleButton();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboProveedor
            // 
            comboProveedor.DisplayMember = "Nombre";
            comboProveedor.ForeColor = System.Drawing.SystemColors.WindowText;
            comboProveedor.FormattingEnabled = true;
            comboProveedor.Location = new System.Drawing.Point(9, 38);
            comboProveedor.Name = "comboProveedor";
            comboProveedor.Size = new System.Drawing.Size(255, 21);
            comboProveedor.TabIndex = 20;
            comboProveedor.SelectedIndexChanged += new EventHandler(comboProveedor_SelectedIndexChanged);
            // 
            // lblProveedor
            // 
            lblProveedor.AutoSize = true;
            lblProveedor.Location = new System.Drawing.Point(6, 19);
            lblProveedor.Margin = new Padding(3);
            lblProveedor.Name = "lblProveedor";
            lblProveedor.Size = new System.Drawing.Size(113, 13);
            lblProveedor.TabIndex = 19;
            lblProveedor.Text = "&Nombre del Proveedor";
            // 
            // comboProtocolo
            // 
            comboProtocolo.DisplayMember = "Titulo";
            comboProtocolo.ForeColor = System.Drawing.SystemColors.WindowText;
            comboProtocolo.FormattingEnabled = true;
            comboProtocolo.Location = new System.Drawing.Point(9, 84);
            comboProtocolo.Name = "comboProtocolo";
            comboProtocolo.Size = new System.Drawing.Size(255, 21);
            comboProtocolo.TabIndex = 22;
            // 
            // lblProtocolo
            // 
            lblProtocolo.AutoSize = true;
            lblProtocolo.Location = new System.Drawing.Point(6, 65);
            lblProtocolo.Margin = new Padding(3);
            lblProtocolo.Name = "lblProtocolo";
            lblProtocolo.Size = new System.Drawing.Size(52, 13);
            lblProtocolo.TabIndex = 21;
            lblProtocolo.Text = "P&rotocolo";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblProveedor);
            groupBox1.Controls.Add(comboProveedor);
            groupBox1.Controls.Add(lblProtocolo);
            groupBox1.Controls.Add(comboProtocolo);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(270, 115);
            groupBox1.TabIndex = 23;
            groupBox1.TabStop = false;
            // 
            // BAceptar
            // 
            BAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            BAceptar.Location = new System.Drawing.Point(117, 143);
            BAceptar.Name = "BAceptar";
            BAceptar.Size = new System.Drawing.Size(80, 23);
            BAceptar.TabIndex = 27;
            BAceptar.Text = "&Aceptar";
            BAceptar.Click += new EventHandler(BAceptar_Click);
            // 
            // BCancelar
            // 
            BCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            BCancelar.Location = new System.Drawing.Point(203, 143);
            BCancelar.Name = "BCancelar";
            BCancelar.Size = new System.Drawing.Size(79, 23);
            BCancelar.TabIndex = 28;
            BCancelar.Text = "&Cancelar";
            BCancelar.Click += new EventHandler(BCancelar_Click);
            // 
            // FrmProveedorProt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(294, 178);
            this.Controls.Add(BAceptar);
            this.Controls.Add(BCancelar);
            this.Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmProveedorProt";
            ShowIcon = false;
            Text = "Proveedor para envío";
            Load += new EventHandler(FrmProveedorProt_Load);
            FormClosing += new FormClosingEventHandler(FrmProveedorProt_FormClosing);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Falls back to the last login connection string when empty or null and caches it, so a
        /// value set before Load takes priority.
        /// </summary>
        public string CadConexionBD
        {
            get
            {
                if (string.IsNullOrEmpty(_cadConexionBD))
                    _cadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                return _cadConexionBD;
            }
            set
            {
                _cadConexionBD = value;
            }
        }
        private string _cadConexionBD;

        /// <summary>
        /// Replaced wholesale on Load by the result of obtenerProveedores.
        /// </summary>
        public List<Proveedor> Proveedores 
        {
            get { return proveedores; }
            set { proveedores = value; }
        }
        private List<Proveedor> proveedores;

        /// <summary>
        /// Written only by BAceptar_Click once a supplier is selected; otherwise it keeps whatever
        /// value the caller gave it.
        /// </summary>
        public string IdProveedor 
        {
            get { return idProveedor; }
            set { idProveedor = value; }
        }
        private string idProveedor;

        /// <summary>
        /// Written by BAceptar_Click as soon as a protocol is selected, even if the supplier check
        /// that follows fails.
        /// </summary>
        public string IdProtocolo
        {
            get { return idProtocolo; }
            set { idProtocolo = value; }
        }
        private string idProtocolo;

        public FrmProveedorProt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Obtiene el listado de proveedores disponibles
        /// </summary>
        private List<Proveedor> obtenerProveedores()
        {
            StringBuilder sqlQry = new StringBuilder();
            List<Proveedor> listaProveedores = new List<Proveedor>();

            // Yields one row per supplier–protocol pair, joining on any of the four protocol
            // columns. Suppliers are kept only if at least one of those columns is non-null and
            // non-zero.
            sqlQry.AppendLine("SELECT PROV.IDPROVEEDOR AS IdProveedor, PROV.FIS_NOMBRE AS NombreProveedor, PROT.IDPROTOCOLO AS IdProtocolo, PROT.TITULO AS Protocolo");
            sqlQry.AppendLine("FROM PROVEEDOR PROV");
            sqlQry.AppendLine("INNER JOIN PROTOCOLO PROT ON PROT.IDPROTOCOLO = PROV.XPROT_IDPROTOCOLO  OR PROT.IDPROTOCOLO = PROV.XPROT_IDPROTOCOLO2 OR");
            sqlQry.AppendLine("\t\t\t\t\t\t\t    PROT.IDPROTOCOLO = PROV.XPROT_IDPROTOCOLO3 OR PROT.IDPROTOCOLO = PROV.XPROT_IDPROTOCOLO4");
            sqlQry.AppendLine("WHERE (NOT(  PROV.XPROT_IDPROTOCOLO  IS NULL ) AND PROV.XPROT_IDPROTOCOLO<>0  ) OR");
            sqlQry.AppendLine("      (NOT(  PROV.XPROT_IDPROTOCOLO2 IS NULL ) AND PROV.XPROT_IDPROTOCOLO2<>0 ) OR");
            sqlQry.AppendLine("      (NOT(  PROV.XPROT_IDPROTOCOLO3 IS NULL ) AND PROV.XPROT_IDPROTOCOLO3<>0 ) OR");
            sqlQry.AppendLine("      (NOT(  PROV.XPROT_IDPROTOCOLO4 IS NULL ) AND PROV.XPROT_IDPROTOCOLO4<>0 )");
            // Ordering by supplier name puts rows of the same supplier next to each other, and
            // keeps each supplier's protocols in title order.
            sqlQry.AppendLine("ORDER BY PROV.FIS_NOMBRE ASC, PROT.TITULO ASC");

            try
            {
                using (SqlConnection conn = new SqlConnection(CadConexionBD))
                using (SqlCommand sqlCmd = new SqlCommand(sqlQry.ToString(), conn))
                {
                    // Limits the query to 30 seconds; a timeout surfaces in the catch below as an
                    // alert.
                    sqlCmd.CommandTimeout = 30;
                    conn.Open();

                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // Merges rows by supplier id so each supplier appears once with all
                            // its protocols. For example, rows (A,P1), (A,P2), (B,P1) produce two
                            // entries, and A holds P1 and P2.
                            Proveedor prov = listaProveedores.Find(P => P.IdProveedor.Equals(sqlReader.GetString(0)));
                            if (prov == null)
                            {
                                prov = new Proveedor()
                                {
                                    IdProveedor = sqlReader.GetValue(0).ToString(),
                                    Nombre = sqlReader.GetValue(1).ToString()
                                };
                            }
                            else
                            {
                                // Debemos retirarlo y volverlo a agregar al final tras aplicar sus protocolos
                                listaProveedores.Remove(prov);
                            }

                            Protocolo p = new Protocolo() 
                            {
                                IdProtocolo = sqlReader.GetValue(2).ToString(),
                                Titulo = sqlReader.GetValue(3).ToString()
                            };

                            // Every row contributes one protocol, whether the supplier entry is
                            // new or reused.
                            prov.Protocolos.Add(p);
                            listaProveedores.Add(prov);                                                    
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so the caller gets whatever suppliers were
                // read before the failure, possibly none.
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se pudo obtener el listado de proveedores: " + ex.Message, "Error al obtener proveedores");
            }

            if (listaProveedores != null && listaProveedores.Count > 0)
                Array.Sort(listaProveedores.ToArray(), (p1, p2) => Comparer<string>.Default.Compare(p1.Nombre, p2.Nombre));

            return listaProveedores;
        }

        #region Eventos

        private void FrmProveedorProt_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure while reading the stored position is swallowed, and the form opens
                // with its designer bounds.
                FormPosition = new CPosition(this.Name);
                if (FormPosition.LoadFromRegistry())
                {
                    // Size and location are applied only for a Normal state; for a maximized or
                    // minimized state, just the state itself is restored.
                    if (FormPosition.State == FormWindowState.Normal)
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
            {
            }

            Proveedores = obtenerProveedores();
            // Setting SelectedIndex to 0 raises SelectedIndexChanged, which fills the protocol
            // combo for the first supplier. With no suppliers, both combos stay empty.
            comboProveedor.Items.Clear();
            comboProveedor.Items.AddRange(Proveedores.ToArray());
            if (comboProveedor.Items.Count > 0)
                comboProveedor.SelectedIndex = 0;
        }

        private void comboProveedor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first prevents the previous supplier's protocols from remaining. If the new
            // supplier has none, the combo stays empty and Accept will refuse.
            comboProtocolo.Items.Clear();

            Proveedor provSel = comboProveedor.SelectedItem as Proveedor;
            if (provSel != null && provSel.Protocolos != null && provSel.Protocolos.Count > 0)
                comboProtocolo.Items.AddRange(provSel.Protocolos.ToArray());
            
            if (comboProtocolo.Items.Count > 0)
                comboProtocolo.SelectedIndex = 0;
        }

        private CPosition FormPosition;

        /// <summary>
        /// Checks the protocol before the supplier. The dialog closes with OK only when both combos
        /// hold a valid selection; otherwise it shows an alert and stays open.
        /// </summary>
        private void BAceptar_Click(object sender, EventArgs e)
        {
            Protocolo prot = comboProtocolo.SelectedItem as Protocolo;
            if (prot != null)
                IdProtocolo = prot.IdProtocolo;
            else
            {
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("Debe seleccionar un protocolo válido.", "Protocolo necesario");
                return;
            }

            Proveedor prov = comboProveedor.SelectedItem as Proveedor;
            if (prov != null)
                IdProveedor = prov.IdProveedor;
            else
            {
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("Debe seleccionar un proveedor válido.", "Proveedor necesario");
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void BCancelar_Click(object sender, EventArgs e)
        {
            // Closing with Cancel leaves IdProveedor and IdProtocolo untouched.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Saves the current bounds and window state. This runs only if Load created FormPosition,
        /// and errors are ignored so closing never fails because of it.
        /// </summary>
        private void FrmProveedorProt_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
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
            catch
            {
            }
        }

        #endregion
    }
}
