using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace eRGenForms.Busquedas
{
  partial class SearchFrm_Conjuntos
  {
    /// <summary>
    /// Variable del diseñador requerida.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Limpiar los recursos que se estén utilizando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de Windows Forms
    /// <summary>
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido del método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFrm_Conjuntos));
      this.gridPMaximos = new DevExpress.XtraGrid.GridControl();
      this.DSArticulos = new System.Data.DataSet();
      this.dtPreciosMaximos = new System.Data.DataTable();
      this.dColHomIdGrupoGen = new System.Data.DataColumn();
      this.dColHomDescripcion = new System.Data.DataColumn();
      this.dColHomPrecioRef = new System.Data.DataColumn();
      this.gViewPreciosMaximos = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.chkMostrarFiltros = new System.Windows.Forms.CheckBox();
      this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
      this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
      this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);
      this.dColHomCodigoOficial = new System.Data.DataColumn();
      ((System.ComponentModel.ISupportInitialize)(this.gridPMaximos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DSArticulos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtPreciosMaximos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gViewPreciosMaximos)).BeginInit();
      this.SuspendLayout();
      // 
      // gridPMaximos
      // 
      this.gridPMaximos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridPMaximos.DataMember = "TPreciosMaximos";
      this.gridPMaximos.DataSource = this.DSArticulos;
      this.gridPMaximos.EmbeddedNavigator.Buttons.Append.Visible = false;
      this.gridPMaximos.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
      this.gridPMaximos.EmbeddedNavigator.Buttons.Edit.Visible = false;
      this.gridPMaximos.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
      this.gridPMaximos.EmbeddedNavigator.Buttons.Remove.Visible = false;
      this.gridPMaximos.EmbeddedNavigator.Name = "";
      this.gridPMaximos.EmbeddedNavigator.TextStringFormat = "Acuerdo {0} de {1}";
      this.gridPMaximos.Location = new System.Drawing.Point(12, 12);
      this.gridPMaximos.MainView = this.gViewPreciosMaximos;
      this.gridPMaximos.Name = "gridPMaximos";
      this.gridPMaximos.Size = new System.Drawing.Size(670, 367);
      this.gridPMaximos.TabIndex = 8;
      this.gridPMaximos.UseEmbeddedNavigator = true;
      this.gridPMaximos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPreciosMaximos});
      this.gridPMaximos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPMaximos_EditorKeyDown);
      this.gridPMaximos.DoubleClick += new System.EventHandler(this.gridPMaximos_DoubleClick);
      this.gridPMaximos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPMaximos_KeyDown);
      // 
      // DSArticulos
      // 
      this.DSArticulos.DataSetName = "DSArticulos";
      this.DSArticulos.Tables.AddRange(new System.Data.DataTable[] {
            this.dtPreciosMaximos});
      // 
      // dtPreciosMaximos
      // 
      this.dtPreciosMaximos.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColHomIdGrupoGen,
            this.dColHomDescripcion,
            this.dColHomPrecioRef,
            this.dColHomCodigoOficial});
      this.dtPreciosMaximos.TableName = "TPreciosMaximos";
      // 
      // dColHomIdGrupoGen
      // 
      this.dColHomIdGrupoGen.ColumnName = "IdGrupoGen";
      // 
      // dColHomDescripcion
      // 
      this.dColHomDescripcion.ColumnName = "Descripcion";
      // 
      // dColHomPrecioRef
      // 
      this.dColHomPrecioRef.ColumnName = "PrecioRef";
      this.dColHomPrecioRef.DataType = typeof(decimal);
      // 
      // gViewPreciosMaximos
      // 
      this.gViewPreciosMaximos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
      this.gViewPreciosMaximos.Appearance.EvenRow.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
      this.gViewPreciosMaximos.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.FocusedCell.ForeColor = System.Drawing.Color.SaddleBrown;
      this.gViewPreciosMaximos.Appearance.FocusedCell.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.FocusedCell.Options.UseFont = true;
      this.gViewPreciosMaximos.Appearance.FocusedCell.Options.UseForeColor = true;
      this.gViewPreciosMaximos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
      this.gViewPreciosMaximos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
      this.gViewPreciosMaximos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
      this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseFont = true;
      this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseForeColor = true;
      this.gViewPreciosMaximos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
      this.gViewPreciosMaximos.Appearance.HeaderPanel.Options.UseFont = true;
      this.gViewPreciosMaximos.Appearance.HeaderPanel.Options.UseForeColor = true;
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.Options.UseFont = true;
      this.gViewPreciosMaximos.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.gViewPreciosMaximos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
      this.gViewPreciosMaximos.Appearance.OddRow.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.Row.Options.UseFont = true;
      this.gViewPreciosMaximos.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
      this.gViewPreciosMaximos.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
      this.gViewPreciosMaximos.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gViewPreciosMaximos.Appearance.SelectedRow.Options.UseBackColor = true;
      this.gViewPreciosMaximos.Appearance.SelectedRow.Options.UseFont = true;
      this.gViewPreciosMaximos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn26,
            this.gridColumn27});
      this.gViewPreciosMaximos.GridControl = this.gridPMaximos;
      this.gViewPreciosMaximos.Name = "gViewPreciosMaximos";
      this.gViewPreciosMaximos.OptionsBehavior.Editable = false;
      this.gViewPreciosMaximos.OptionsCustomization.AllowColumnMoving = false;
      this.gViewPreciosMaximos.OptionsCustomization.AllowFilter = false;
      this.gViewPreciosMaximos.OptionsCustomization.AllowGroup = false;
      this.gViewPreciosMaximos.OptionsView.EnableAppearanceEvenRow = true;
      this.gViewPreciosMaximos.OptionsView.EnableAppearanceOddRow = true;
      this.gViewPreciosMaximos.OptionsView.ShowGroupPanel = false;
      this.gViewPreciosMaximos.TopRowChanged += new System.EventHandler(this.gViewPreciosMaximos_TopRowChanged);
      this.gViewPreciosMaximos.HiddenEditor += new System.EventHandler(this.gViewPreciosMaximos_HiddenEditor);
      // 
      // gridColumn26
      // 
      this.gridColumn26.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gridColumn26.AppearanceHeader.Options.UseFont = true;
      this.gridColumn26.Caption = "D.C.I. / D.O.E.";
      this.gridColumn26.FieldName = "Descripcion";
      this.gridColumn26.Name = "gridColumn26";
      this.gridColumn26.Visible = true;
      this.gridColumn26.VisibleIndex = 0;
      this.gridColumn26.Width = 300;
      // 
      // gridColumn27
      // 
      this.gridColumn27.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gridColumn27.AppearanceHeader.Options.UseFont = true;
      this.gridColumn27.Caption = "Precio Menor";
      this.gridColumn27.DisplayFormat.FormatString = "n2";
      this.gridColumn27.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.gridColumn27.FieldName = "PrecioRef";
      this.gridColumn27.Name = "gridColumn27";
      this.gridColumn27.Visible = true;
      this.gridColumn27.VisibleIndex = 1;
      this.gridColumn27.Width = 73;
      // 
      // chkMostrarFiltros
      // 
      this.chkMostrarFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkMostrarFiltros.Image = global::eRGenForms.Properties.Resources.Filter;
      this.chkMostrarFiltros.Location = new System.Drawing.Point(13, 381);
      this.chkMostrarFiltros.Name = "chkMostrarFiltros";
      this.chkMostrarFiltros.Size = new System.Drawing.Size(125, 28);
      this.chkMostrarFiltros.TabIndex = 11;
      this.chkMostrarFiltros.Text = "Mostrar &Filtros";
      this.chkMostrarFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.chkMostrarFiltros.UseVisualStyleBackColor = true;
      this.chkMostrarFiltros.CheckedChanged += new System.EventHandler(this.chkMostrarFiltros_CheckedChanged);
      // 
      // sBtnCancelar
      // 
      this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.sBtnCancelar.Location = new System.Drawing.Point(607, 385);
      this.sBtnCancelar.Name = "sBtnCancelar";
      this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
      this.sBtnCancelar.TabIndex = 10;
      this.sBtnCancelar.Text = "&Cancelar";
      this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
      this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
      // 
      // sBtnAceptar
      // 
      this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.sBtnAceptar.Location = new System.Drawing.Point(526, 385);
      this.sBtnAceptar.Name = "sBtnAceptar";
      this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
      this.sBtnAceptar.TabIndex = 9;
      this.sBtnAceptar.Text = "&Aceptar";
      this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
      this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
      // 
      // tmrCloseFilter
      // 
      this.tmrCloseFilter.Interval = 2000;
      this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
      // 
      // dColHomCodigoOficial
      // 
      this.dColHomCodigoOficial.ColumnName = "CodigoOficial";
      // 
      // SearchFrm_Conjuntos
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(694, 419);
      this.Controls.Add(this.chkMostrarFiltros);
      this.Controls.Add(this.sBtnCancelar);
      this.Controls.Add(this.sBtnAceptar);
      this.Controls.Add(this.gridPMaximos);
      this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
      this.Name = "SearchFrm_Conjuntos";
      this.Text = "eReceta - Selección de Conjunto";
      this.Load += new System.EventHandler(this.SearchFrm_Conjuntos_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchFrm_Conjuntos_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchFrm_Conjuntos_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.gridPMaximos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DSArticulos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtPreciosMaximos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gViewPreciosMaximos)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Variables del diseñador
    private GridControl gridPMaximos;
    private GridView gViewPreciosMaximos;
    private GridColumn gridColumn26;
    private GridColumn gridColumn27;
    private CheckBox chkMostrarFiltros;
    private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
    private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
    private DataSet DSArticulos;
    private DataTable dtPreciosMaximos;
    private DataColumn dColHomIdGrupoGen;
    private DataColumn dColHomDescripcion;
    private DataColumn dColHomPrecioRef;
    private Timer tmrCloseFilter;
    private DataColumn dColHomCodigoOficial;
    #endregion

  }
}
