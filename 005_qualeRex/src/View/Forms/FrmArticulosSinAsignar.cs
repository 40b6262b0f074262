/*
 * Shows a list of article codes in a grid, lets the user remove rows, and hands the remaining
 * codes back on Aceptar. The caller sets ListaCodigosArticulosSinAsignar before the form loads.
 * Load turns each code into an ArticuloSinAsignar, using the context's connection string, and
 * binds the list to bSource, which feeds gControl. Removals go through bSource and change that
 * same list, so Aceptar rebuilds the codes from it. The window's bounds and state are restored
 * from the registry at load and saved on closing through CPosition, keyed by the form's Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using qualeRex.Classes;
using qualeRex.Properties;
using valsaVia.Configuracion;

namespace qualeRex.View.Forms
{
    public class FrmArticulosSinAsignar : Form
    {
        private CPosition _formPosition;
        private SessionContext _context;
        /// <summary>
        /// Bound list behind bSource and the grid; row removals change this list directly.
        /// </summary>
        private List<ArticuloSinAsignar> listaArticulosSinAsignar = new List<ArticuloSinAsignar>();
        /// <summary>
        /// Input codes on entry; replaced by the surviving codes only when Aceptar is clicked. On
        /// cancel it keeps the caller's original list.
        /// </summary>
        private List<string> listaCodigosArticulosSinAsignar;
        private IContainer components;
        private Label LblMainSubInfo;
        private Label LblMainTitle;
        private PictureBox pictMainForm;
        internal GridControl gControl;
        internal AdvBandedGridView gView;
        private GridBand gridBand2;
        private BandedGridColumn gColCodigo;
        private BandedGridColumn gColDescripcion;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private SimpleButton sBtnCancelar;
        private SimpleButton sBtnAceptar;
        private SimpleButton sBtnEliminarArticulo;
        private BindingSource bSource;

        public FrmArticulosSinAsignar(SessionContext context)
        {
            InitializeComponent();
            _context = context;
        }

        public List<string> ListaCodigosArticulosSinAsignar
        {
            get { return listaCodigosArticulosSinAsignar; }
            set { listaCodigosArticulosSinAsignar = value; }
        }

        private List<ArticuloSinAsignar> ListaArticulosSinAsignar
        {
            get { return listaArticulosSinAsignar; }
            set { listaArticulosSinAsignar = value; }
        }


        #region EventHandlers

        /// <summary>
        /// Load needs ListaCodigosArticulosSinAsignar to be set beforehand; if it is null, the grid
        /// stays empty.
        /// </summary>
        private void FrmArticulosSinAsignar_Load(object sender, EventArgs e)
        {
            // load de posición del formulario en registro
            try
            {
                _formPosition = new CPosition(Name);
                if (_formPosition.LoadFromRegistry())
                {
                    // Bounds are applied only for a Normal state, so a maximized or minimized
                    // window does not take those bounds as its normal size.
                    if (_formPosition.State == FormWindowState.Normal)
                    {
                        Top = _formPosition.Top;
                        Left = _formPosition.Left;
                        Height = _formPosition.Height;
                        Width = _formPosition.Width;
                    }
                    WindowState = _formPosition.State;
                }
            }
            catch { }

            // GRID
            try
            {
                if (ListaCodigosArticulosSinAsignar != null)
                {
                    foreach (string codigo in ListaCodigosArticulosSinAsignar)
                    {
                        // If one article fails to build, the loop stops, the grid is never bound,
                        // and the error is logged below.
                        listaArticulosSinAsignar.Add(new 
                            ArticuloSinAsignar(_context.Configuracion.Parametros.CadenaConexionBD, codigo));
                    }

                    bSource.DataSource = listaArticulosSinAsignar;
                }
            }
            catch (Exception ex)
            {
 			    CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "FrmArticulosSinAsignar", 
                    "FrmArticulosSinAsignar_Load", "Ha ocurrido un error inesperado al tratar de cargar los códigos de los artículos en el grid.", null, ex);
            }
        }

        private void FrmArticulosSinAsignar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save de posición del formulario en registro
            try
            {
                // Null when position loading failed in Load; in that case nothing is saved.
                if (_formPosition != null)
                {
                    _formPosition.Top = Top;
                    _formPosition.Left = Left;
                    _formPosition.Height = Height;
                    _formPosition.Width = Width;
                    _formPosition.State = WindowState;
                    _formPosition.SaveToRegistry();
                }
            }
            catch { }
        }

        private void sBtnEliminarArticulo_Click(object sender, EventArgs e)
        {
            // Controlar si el grid está vacío
            if (!gView.IsValidRowHandle(gView.FocusedRowHandle))
                return;

            // Only the focused row is removed; removing it through bSource also removes it from
            // listaArticulosSinAsignar.
            ArticuloSinAsignar articulo = gView.GetRow(gView.FocusedRowHandle) as ArticuloSinAsignar;
            bSource.Remove(articulo);
        }

        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            // A new list is built rather than editing the one the caller passed in. The button's
            // designer DialogResult of OK then ends the dialog.
            this.listaCodigosArticulosSinAsignar = new List<string>();
            foreach (ArticuloSinAsignar articulo in listaArticulosSinAsignar)
            {
                this.listaCodigosArticulosSinAsignar.Add(articulo.Codigo);
            }
        }

        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion EventHandlers

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bSource is typed as ArticuloSinAsignar, so the Codigo and Descripcion columns bind
        /// before any data exists. The grid is read-only and sorted by Codigo ascending.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmArticulosSinAsignar));
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.gControl = new DevExpress.XtraGrid.GridControl();
            this.bSource = new System.Windows.Forms.BindingSource(this.components);
            this.gView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColCodigo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDescripcion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnEliminarArticulo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(70, 41);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(542, 32);
            this.LblMainSubInfo.TabIndex = 36;
            this.LblMainSubInfo.Text = "A continuación se muestra la lista de artículos que no han encontrado relación con" +
                " las dispensaciones guardadas en base de datos.";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(65, 15);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(249, 19);
            this.LblMainTitle.TabIndex = 35;
            this.LblMainTitle.Text = "Listado de Artículos sin Asignar";
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::qualeRex.Properties.Resources.x48Receta;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 37;
            this.pictMainForm.TabStop = false;
            // 
            // gControl
            // 
            this.gControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gControl.DataSource = this.bSource;
            this.gControl.Location = new System.Drawing.Point(12, 79);
            this.gControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gControl.MainView = this.gView;
            this.gControl.Name = "gControl";
            this.gControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gControl.Size = new System.Drawing.Size(572, 222);
            this.gControl.TabIndex = 38;
            this.gControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gView});
            // 
            // bSource
            // 
            this.bSource.DataSource = typeof(qualeRex.Classes.ArticuloSinAsignar);
            // 
            // gView
            // 
            this.gView.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gView.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gView.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gView.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gView.Appearance.FocusedRow.Options.UseFont = true;
            this.gView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gView.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gView.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gView.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gView.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gView.Appearance.OddRow.Options.UseBackColor = true;
            this.gView.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.gView.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gView.Appearance.Row.Options.UseBackColor = true;
            this.gView.Appearance.Row.Options.UseFont = true;
            this.gView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.gView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gView.Appearance.SelectedRow.Options.UseFont = true;
            this.gView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand2});
            this.gView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gColCodigo,
            this.gColDescripcion});
            this.gView.GridControl = this.gControl;
            this.gView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gView.Name = "gView";
            this.gView.RowHeight = 23;
            this.gView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gView.OptionsCustomization.AllowColumnMoving = false;
            this.gView.OptionsCustomization.AllowGroup = false;
            this.gView.OptionsMenu.EnableColumnMenu = false;
            this.gView.OptionsSelection.MultiSelect = true;
            this.gView.OptionsView.ColumnAutoWidth = true;
            this.gView.OptionsView.EnableAppearanceEvenRow = true;
            this.gView.OptionsView.EnableAppearanceOddRow = true;
            this.gView.OptionsView.ShowGroupPanel = false;
            this.gView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gColCodigo, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand2.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand2.Caption = "Artículos sin Asignación a Dispensación";
            this.gridBand2.Columns.Add(this.gColCodigo);
            this.gridBand2.Columns.Add(this.gColDescripcion);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 286;
            // 
            // gColCodigo
            // 
            this.gColCodigo.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColCodigo.AppearanceCell.Options.UseForeColor = true;
            this.gColCodigo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColCodigo.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColCodigo.AppearanceHeader.Options.UseFont = true;
            this.gColCodigo.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigo.Caption = "Código";
            this.gColCodigo.FieldName = "Codigo";
            this.gColCodigo.Name = "gColCodigo";
            this.gColCodigo.OptionsColumn.AllowEdit = false;
            this.gColCodigo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodigo.OptionsColumn.FixedWidth = true;
            this.gColCodigo.OptionsColumn.ReadOnly = true;
            this.gColCodigo.OptionsFilter.AllowFilter = false;
            this.gColCodigo.Visible = true;
            this.gColCodigo.Width = 55;
            // 
            // gColDescripcion
            // 
            this.gColDescripcion.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcion.AppearanceCell.Options.UseForeColor = true;
            this.gColDescripcion.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColDescripcion.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcion.AppearanceHeader.Options.UseFont = true;
            this.gColDescripcion.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcion.Caption = "Descripción";
            this.gColDescripcion.FieldName = "Descripcion";
            this.gColDescripcion.MinWidth = 50;
            this.gColDescripcion.Name = "gColDescripcion";
            this.gColDescripcion.OptionsColumn.AllowEdit = false;
            this.gColDescripcion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcion.OptionsColumn.ReadOnly = true;
            this.gColDescripcion.OptionsFilter.AllowFilter = false;
            this.gColDescripcion.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
            this.gColDescripcion.Visible = true;
            this.gColDescripcion.Width = 231;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::qualeRex.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(509, 307);
            this.sBtnCancelar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 40;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Salir y cancelar el proceso de sustitución";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); this.sBtnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sBtnAceptar.Image = global::qualeRex.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(428, 307);
            this.sBtnAceptar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 39;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Aceptar el motivo de sustitución introducido";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // sBtnEliminarArticulo
            // 
            this.sBtnEliminarArticulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); this.sBtnEliminarArticulo.Image = global::qualeRex.Properties.Resources.x16RowDelete;
            this.sBtnEliminarArticulo.Location = new System.Drawing.Point(12, 307);
            this.sBtnEliminarArticulo.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnEliminarArticulo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnEliminarArticulo.Name = "sBtnEliminarArticulo";
            this.sBtnEliminarArticulo.Size = new System.Drawing.Size(112, 23);
            this.sBtnEliminarArticulo.TabIndex = 41;
            this.sBtnEliminarArticulo.Text = "&Eliminar Artículo";
            this.sBtnEliminarArticulo.ToolTip = "Elimina el artículo seleccionado";
            this.sBtnEliminarArticulo.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnEliminarArticulo.Click += new System.EventHandler(this.sBtnEliminarArticulo_Click);
            // 
            // FrmArticulosSinAsignar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 342);
            this.Controls.Add(this.sBtnEliminarArticulo);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.gControl);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.Name = "FrmArticulosSinAsignar";
            this.Text = "Edición Listado de Artículos sin Asignar";
            this.Load += new System.EventHandler(this.FrmArticulosSinAsignar_Load);
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmArticulosSinAsignar_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
