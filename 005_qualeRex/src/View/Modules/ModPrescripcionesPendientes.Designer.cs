using System.Windows.Forms;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel {
        private void InitializeComponentPart2()
        {
            gViewPrescPendientes.OptionsCustomization.AllowGroup = false;
            gViewPrescPendientes.OptionsMenu.EnableColumnMenu = false;
            gViewPrescPendientes.OptionsSelection.MultiSelect = true;
            gViewPrescPendientes.OptionsView.ColumnAutoWidth = true;
            gViewPrescPendientes.OptionsView.EnableAppearanceEvenRow = true;
            gViewPrescPendientes.OptionsView.EnableAppearanceOddRow = true;
            gViewPrescPendientes.OptionsView.ShowGroupPanel = false;
            gViewPrescPendientes.RowHeight = 23;
            gViewPrescPendientes.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gColOrderColumn, DevExpress.Data.ColumnSortOrder.Ascending)});

            gViewPrescPendientes.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewPrescPendientes_FocusedRowChanged);
            gViewPrescPendientes.LostFocus += new System.EventHandler(this.gViewPrescPendientes_LostFocus);
            gViewPrescPendientes.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanging);
            gViewPrescPendientes.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanged);
            gViewPrescPendientes.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gViewPrescPendientes_CustomDrawCell);
            gViewPrescPendientes.ShownEditor += new System.EventHandler(this.gViewPrescPendientes_ShownEditor);
            gViewPrescPendientes.HiddenEditor += new System.EventHandler(this.gViewPrescPendientes_HiddenEditor);


            // gridBand7
            this.gridBand7.Columns.Add(this.gColIsReadyForDispensing);
            this.gridBand7.MinWidth = 20;
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.Width = 20;
            //  { GRID COLUMN
            this.gColIsReadyForDispensing.FieldName = "IsReadyForDispensing";
            this.gColIsReadyForDispensing.Name = "gColIsReadyForDispensing";
            this.gColIsReadyForDispensing.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIsReadyForDispensing.OptionsColumn.AllowMove = false;
            this.gColIsReadyForDispensing.OptionsColumn.AllowSize = false;
            this.gColIsReadyForDispensing.OptionsColumn.FixedWidth = true;
            this.gColIsReadyForDispensing.OptionsFilter.AllowFilter = false;
            this.gColIsReadyForDispensing.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColIsReadyForDispensing.Visible = true;
            this.gColIsReadyForDispensing.Width = 20;
            // }

            // gridBand1
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand1.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment =DevExpress.Utils.HorzAlignment.Center;
            this.gridBand1.Caption = "Prescripción";
            this.gridBand1.Columns.Add(this.gColCodigoPrescrito);
            this.gridBand1.Columns.Add(this.gColDescripcionPrescrito);
            this.gridBand1.Columns.Add(this.gColUnidadesPrescrito);            
            this.gridBand1.Columns.Add(this.gColFechaProximaRecogida);
            this.gridBand1.Columns.Add(this.gColOrderColumn);
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 175;
            //  { GRID COLUMN
            this.gColCodigoPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColCodigoPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColCodigoPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColCodigoPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigoPrescrito.Caption = "Código";
            this.gColCodigoPrescrito.FieldName = "CodigoPrescrito";
            this.gColCodigoPrescrito.Name = "gColCodigoPrescrito";
            this.gColCodigoPrescrito.OptionsColumn.AllowEdit = false;
            this.gColCodigoPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodigoPrescrito.OptionsColumn.AllowMove = false;
            this.gColCodigoPrescrito.OptionsColumn.AllowSize = false;
            this.gColCodigoPrescrito.OptionsColumn.FixedWidth = true;
            this.gColCodigoPrescrito.OptionsFilter.AllowFilter = false;
            this.gColCodigoPrescrito.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gColCodigoPrescrito.ToolTip = "Código del Medicamento Prescrito";
            this.gColCodigoPrescrito.Visible = true;
            this.gColCodigoPrescrito.Width = 55;
            this.gColDescripcionPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDescripcionPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColDescripcionPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDescripcionPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcionPrescrito.Caption = "Descripción";
            this.gColDescripcionPrescrito.FieldName = "DescripcionPrescrito";
            this.gColDescripcionPrescrito.Name = "gColDescripcionPrescrito";
            this.gColDescripcionPrescrito.OptionsColumn.AllowEdit = false;
            this.gColDescripcionPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcionPrescrito.OptionsColumn.AllowMove = false;
            this.gColDescripcionPrescrito.OptionsFilter.AllowFilter = false;
            this.gColDescripcionPrescrito.ToolTip = "Nombre del Medicamento Prescrito";
            this.gColDescripcionPrescrito.Visible = true;
            this.gColDescripcionPrescrito.Width = 20;
            this.gColUnidadesPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColUnidadesPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColUnidadesPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColUnidadesPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidadesPrescrito.Caption = "U.";
            this.gColUnidadesPrescrito.FieldName = "UnidadesPrescrito";
            this.gColUnidadesPrescrito.Name = "gColUnidadesPrescrito";
            this.gColUnidadesPrescrito.OptionsColumn.AllowEdit = false;
            this.gColUnidadesPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColUnidadesPrescrito.OptionsColumn.AllowMove = false;
            this.gColUnidadesPrescrito.OptionsColumn.AllowSize = false;
            this.gColUnidadesPrescrito.OptionsColumn.FixedWidth = true;
            this.gColUnidadesPrescrito.OptionsFilter.AllowFilter = false;
            this.gColUnidadesPrescrito.ToolTip = "Unidades Prescritas";
            this.gColUnidadesPrescrito.Visible = true;
            this.gColUnidadesPrescrito.Width = 20;
            this.gColFechaProximaRecogida.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColFechaProximaRecogida.AppearanceCell.Options.UseForeColor = true;
            this.gColFechaProximaRecogida.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColFechaProximaRecogida.AppearanceHeader.Options.UseForeColor = true;
            this.gColFechaProximaRecogida.Caption = "Prox.Recog.";
            this.gColFechaProximaRecogida.FieldName = "fechaProximaRecogida";
            this.gColFechaProximaRecogida.Name = "gColFechaProximaRecogida";
            this.gColFechaProximaRecogida.OptionsColumn.AllowEdit = false;
            this.gColFechaProximaRecogida.OptionsColumn.AllowFocus = false;
            this.gColFechaProximaRecogida.OptionsColumn.FixedWidth = true;
            this.gColFechaProximaRecogida.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gColFechaProximaRecogida.Visible = true;
            this.gColFechaProximaRecogida.Width = 80;
            this.gColOrderColumn.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColOrderColumn.AppearanceCell.Options.UseForeColor = true;
            this.gColOrderColumn.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColOrderColumn.AppearanceHeader.Options.UseForeColor = true;
            this.gColOrderColumn.Caption = "Orden";
            this.gColOrderColumn.FieldName = "Orden";
            this.gColOrderColumn.Name = "gColOrderColumn";
            this.gColOrderColumn.OptionsColumn.AllowEdit = false;
            this.gColOrderColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColOrderColumn.OptionsColumn.AllowMove = false;
            this.gColOrderColumn.OptionsColumn.AllowSize = false;
            this.gColOrderColumn.OptionsColumn.FixedWidth = true;
            this.gColOrderColumn.OptionsFilter.AllowFilter = false;
            this.gColOrderColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // }

            // gridBand2
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand2.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand2.Caption = "Dispensación";
            this.gridBand2.Columns.Add(this.gColCodigoDispensado);            
            this.gridBand2.Columns.Add(this.gColDescripcionDispensado);
            this.gridBand2.Columns.Add(this.gColUnidadesDispensado);
            this.gridBand2.MinWidth = 20;
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 95;
            //  { GRIDCOLUMN
            this.gColCodigoDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColCodigoDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColCodigoDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColCodigoDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigoDispensado.Caption = "Código";
            this.gColCodigoDispensado.FieldName = "CodigoDispensado";
            this.gColCodigoDispensado.Name = "gColCodigoDispensado";
            this.gColCodigoDispensado.OptionsColumn.AllowEdit = false;
            this.gColCodigoDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodigoDispensado.OptionsColumn.AllowMove = false;
            this.gColCodigoDispensado.OptionsColumn.AllowSize = false;
            this.gColCodigoDispensado.OptionsColumn.FixedWidth = true;
            this.gColCodigoDispensado.OptionsFilter.AllowFilter = false;
            this.gColCodigoDispensado.ToolTip = "Código del Medicamento a Dispensar";
            this.gColCodigoDispensado.Visible = true;
            this.gColCodigoDispensado.Width = 55;
            this.gColDescripcionDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcionDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColDescripcionDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcionDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcionDispensado.Caption = "Descripción";
            this.gColDescripcionDispensado.FieldName = "DescripcionDispensado";
            this.gColDescripcionDispensado.Name = "gColDescripcionDispensado";
            this.gColDescripcionDispensado.OptionsColumn.AllowEdit = false;
            this.gColDescripcionDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcionDispensado.OptionsColumn.AllowMove = false;
            this.gColDescripcionDispensado.OptionsFilter.AllowFilter = false;
            this.gColDescripcionDispensado.ToolTip = "Nombre del Medicamento a Dispensar";
            this.gColDescripcionDispensado.Visible = true;
            this.gColDescripcionDispensado.Width = 20;
            this.gColUnidadesDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColUnidadesDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColUnidadesDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColUnidadesDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidadesDispensado.Caption = "U.";
            this.gColUnidadesDispensado.FieldName = "UnidadesDispensado";
            this.gColUnidadesDispensado.Name = "gColUnidadesDispensado";
            this.gColUnidadesDispensado.OptionsColumn.AllowEdit = false;
            this.gColUnidadesDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColUnidadesDispensado.OptionsColumn.AllowMove = false;
            this.gColUnidadesDispensado.OptionsColumn.AllowSize = false;
            this.gColUnidadesDispensado.OptionsColumn.FixedWidth = true;
            this.gColUnidadesDispensado.OptionsFilter.AllowFilter = false;
            this.gColUnidadesDispensado.ToolTip = "Unidades a Dispensar";
            this.gColUnidadesDispensado.Visible = true;
            this.gColUnidadesDispensado.Width = 20;
            // }

            // gridBand3
            this.gridBand3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand3.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gridBand3.AppearanceHeader.Options.UseFont = true;
            this.gridBand3.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand3.AutoFillDown = false;
            this.gridBand3.Caption = "Opciones";
            this.gridBand3.Columns.Add(this.gColIconosTipoReceta);
            this.gridBand3.Columns.Add(this.gColIconosPresc);
            this.gridBand3.Columns.Add(this.gColIconosCred);
            this.gridBand3.Columns.Add(this.gColIconos);
            this.gridBand3.Columns.Add(this.gColMarcas);
            this.gridBand3.MinWidth = 20;
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.OptionsBand.FixedWidth = true;
            this.gridBand3.Width = 270;
            //  { GRIDCOLUMN
            this.gColIconosTipoReceta.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColIconosTipoReceta.AppearanceHeader.Options.UseForeColor = true;
            this.gColIconosTipoReceta.Caption = "R. Rec.";
            this.gColIconosTipoReceta.ColumnEdit = this.repositoryItemPictureEdit4;
            this.gColIconosTipoReceta.FieldName = "IconoTipoReceta";
            this.gColIconosTipoReceta.Name = "gColIconosTipoReceta";
            this.gColIconosTipoReceta.OptionsColumn.AllowEdit = false;
            this.gColIconosTipoReceta.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIconosTipoReceta.OptionsColumn.AllowMove = false;
            this.gColIconosTipoReceta.OptionsColumn.AllowSize = false;
            this.gColIconosTipoReceta.OptionsColumn.FixedWidth = true;
            this.gColIconosTipoReceta.OptionsFilter.AllowFilter = false;
            this.gColIconosTipoReceta.ToolTip = "Régimen Receta";
            this.gColIconosTipoReceta.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gColIconosTipoReceta.Visible = true;
            this.gColIconosTipoReceta.Width = 44;
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            repositoryItemPictureEdit4.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            //
            this.gColIconosPresc.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColIconosPresc.AppearanceHeader.Options.UseForeColor = true;
            this.gColIconosPresc.Caption = "I. Pres.";
            this.gColIconosPresc.ColumnEdit = this.repositoryItemPictureEdit2;
            this.gColIconosPresc.FieldName = "IconosPresc";
            this.gColIconosPresc.MinWidth = 44;
            this.gColIconosPresc.Name = "gColIconosPresc";
            this.gColIconosPresc.OptionsColumn.AllowEdit = false;
            this.gColIconosPresc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIconosPresc.OptionsColumn.AllowMove = false;
            this.gColIconosPresc.OptionsColumn.AllowSize = false;
            this.gColIconosPresc.OptionsColumn.FixedWidth = true;
            this.gColIconosPresc.OptionsFilter.AllowFilter = false;
            this.gColIconosPresc.ToolTip = "Iconos con información relativa a la prescripción";
            this.gColIconosPresc.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gColIconosPresc.Visible = true;
            this.gColIconosPresc.Width = 44;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.NullText = " ";
            repositoryItemPictureEdit2.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.ByteArray;
            //
            this.gColIconosCred.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColIconosCred.AppearanceHeader.Options.UseForeColor = true;
            this.gColIconosCred.Caption = "I. Cré.";
            this.gColIconosCred.ColumnEdit = this.repositoryItemPictureEdit1;
            this.gColIconosCred.FieldName = "IconosCred";
            this.gColIconosCred.MinWidth = 44;
            this.gColIconosCred.Name = "gColIconosCred";
            this.gColIconosCred.OptionsColumn.AllowEdit = false;
            this.gColIconosCred.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIconosCred.OptionsColumn.AllowMove = false;
            this.gColIconosCred.OptionsColumn.AllowSize = false;
            this.gColIconosCred.OptionsColumn.FixedWidth = true;
            this.gColIconosCred.OptionsFilter.AllowFilter = false;
            this.gColIconosCred.ToolTip = "Iconos con información relativa al crédito disponible";
            this.gColIconosCred.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gColIconosCred.Visible = true;
            this.gColIconosCred.Width = 44;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.NullText = " ";
            repositoryItemPictureEdit1.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.ByteArray;
            //
            this.gColIconos.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColIconos.AppearanceHeader.Options.UseForeColor = true;
            this.gColIconos.Caption = "I. Robot";
            this.gColIconos.ColumnEdit = this.repositoryItemPictureEdit3;
            this.gColIconos.FieldName = "Iconos";
            this.gColIconos.MinWidth = 48;
            this.gColIconos.Name = "gColIconos";
            this.gColIconos.OptionsColumn.AllowEdit = false;
            this.gColIconos.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIconos.OptionsColumn.AllowMove = false;
            this.gColIconos.OptionsColumn.AllowSize = false;
            this.gColIconos.OptionsColumn.FixedWidth = true;
            this.gColIconos.OptionsFilter.AllowFilter = false;
            this.gColIconos.ToolTip = "Estado Robot";
            this.gColIconos.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gColIconos.Visible = true;
            this.gColIconos.Width = 48;
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            this.repositoryItemPictureEdit3.NullText = " ";
            repositoryItemPictureEdit3.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            //
            this.gColMarcas.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(0)), ((int)(0)));
            this.gColMarcas.AppearanceCell.Options.UseForeColor = true;
            this.gColMarcas.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColMarcas.AppearanceHeader.Options.UseForeColor = true;
            this.gColMarcas.AppearanceHeader.Options.UseTextOptions = true;
            this.gColMarcas.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gColMarcas.Caption = "Marcas";
            this.gColMarcas.Name = "gColMarcas";
            this.gColMarcas.FieldName = "MarcasVisuales";
            this.gColMarcas.MinWidth = 44;
            this.gColMarcas.OptionsColumn.AllowEdit = false;
            this.gColMarcas.OptionsColumn.AllowFocus = false;
            this.gColMarcas.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMarcas.OptionsColumn.AllowMove = false;
            this.gColMarcas.OptionsColumn.FixedWidth = true;
            this.gColMarcas.OptionsFilter.AllowFilter = false;
            this.gColMarcas.ToolTip = "Marcas que Indican Estados Especiales";
            this.gColMarcas.Visible = true;
            this.gColMarcas.Width = 90;
            // }

            // gColIdPrescripcion
            this.gColIdPrescripcion.Caption = "Prescripción";
            this.gColIdPrescripcion.FieldName = "IdPrescripcion";
            this.gColIdPrescripcion.Name = "gColIdPrescripcion";

            // gColIdGrupoGenPrescrito
            this.gColIdGrupoGenPrescrito.Caption = "Grupo Gen.";
            this.gColIdGrupoGenPrescrito.FieldName = "IdGrupoGenPrescrito";
            this.gColIdGrupoGenPrescrito.Name = "gColIdGrupoGenPrescrito";
            this.gColIdGrupoGenPrescrito.Width = 20;
            
            // gColStockPrescrito
            this.gColStockPrescrito.Caption = "Stock";
            this.gColStockPrescrito.FieldName = "StockPrescrito";
            this.gColStockPrescrito.Name = "gColStockPrescrito";
            this.gColStockPrescrito.Width = 20;

            // gColCaducidadPrescrito
            this.gColCaducidadPrescrito.Caption = "Caducidad";
            this.gColCaducidadPrescrito.FieldName = "CaducidadPrescrito";
            this.gColCaducidadPrescrito.Name = "gColCaducidadPrescrito";
            this.gColCaducidadPrescrito.Width = 20;

            // gColPVPPrescrito
            this.gColPVPPrescrito.Caption = "PVP";
            this.gColPVPPrescrito.FieldName = "PVPPrescrito";
            this.gColPVPPrescrito.Name = "gColPVPPrescrito";
            this.gColPVPPrescrito.Width = 20;

            // gColIdGrupoGenDispensado
            this.gColIdGrupoGenDispensado.Caption = "Grupo Gen.";
            this.gColIdGrupoGenDispensado.FieldName = "IdGrupoGenDispensado";
            this.gColIdGrupoGenDispensado.Name = "gColIdGrupoGenDispensado";
            this.gColIdGrupoGenDispensado.Width = 20;
            
            // gColStockDispensado
            this.gColStockDispensado.Caption = "Stock";
            this.gColStockDispensado.FieldName = "StockDispensado";
            this.gColStockDispensado.Name = "gColStockDispensado";
            this.gColStockDispensado.Width = 20;

            // gColCaducidadDispensado
            this.gColCaducidadDispensado.Caption = "Caducidad";
            this.gColCaducidadDispensado.FieldName = "CaducidadDispensado";
            this.gColCaducidadDispensado.Name = "gColCaducidadDispensado";
            this.gColCaducidadDispensado.Width = 20;

            // gColPVPDispensado
            this.gColPVPDispensado.Caption = "PVP";
            this.gColPVPDispensado.FieldName = "PVPDispensado";
            this.gColPVPDispensado.Name = "gColPVPDispensado";
            this.gColPVPDispensado.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.gColPVPDispensado.Width = 20;

            // gColCodigoGrupo
            this.gColCodigoGrupo.Caption = "Grupo Prescripciones";
            this.gColCodigoGrupo.FieldName = "CodigoGrupo";
            this.gColCodigoGrupo.Name = "gColCodigoGrupo";

            // gColFecha
            this.gColFecha.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColFecha.AppearanceCell.Options.UseForeColor = true;
            this.gColFecha.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColFecha.AppearanceHeader.Options.UseForeColor = true;
            this.gColFecha.Caption = "Fecha Cred.";
            this.gColFecha.FieldName = "FechaCredito";
            this.gColFecha.Name = "gColFecha";
            this.gColFecha.OptionsColumn.AllowEdit = false;
            this.gColFecha.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColFecha.OptionsColumn.AllowMove = false;
            this.gColFecha.OptionsColumn.AllowSize = false;
            this.gColFecha.OptionsColumn.FixedWidth = true;
            this.gColFecha.OptionsFilter.AllowFilter = false;
            this.gColFecha.ToolTip = "Fecha de la prescripción";
            this.gColFecha.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gColFecha.Width = 90;
            // gcolFechaInicioTratamiento
            this.gcolFechaInicioTratamiento.Caption = "bandedGridColumn1";
            this.gcolFechaInicioTratamiento.FieldName = "fechaInicioTratamiento";
            this.gcolFechaInicioTratamiento.Name = "gcolFechaInicioTratamiento";
            this.gcolFechaInicioTratamiento.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            //
            // toolTipController1
            //
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);

            //
            // sBtnPrinter
            // 
            this.sBtnPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnPrinter.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.sBtnPrinter.Location = new System.Drawing.Point(551, 1);
            this.sBtnPrinter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnPrinter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPrinter.Name = "sBtnPrinter";
            this.sBtnPrinter.Size = new System.Drawing.Size(25, 25);
            this.sBtnPrinter.TabIndex = 10;
            this.sBtnPrinter.ToolTip = "Imprimir listado de prescripciones pendientes (Ctrl + P)";
            this.sBtnPrinter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnPrinter.Click += new System.EventHandler(this.sBtnPrinter_Click);
            //
            // sBtnDispensarTodas
            // 
            this.sBtnDispensarTodas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnDispensarTodas.Image = global::qualeRex.Properties.Resources.x16DataUp;
            this.sBtnDispensarTodas.Location = new System.Drawing.Point(34, 201);
            this.sBtnDispensarTodas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispensarTodas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispensarTodas.Name = "sBtnDispensarTodas";
            this.sBtnDispensarTodas.Size = new System.Drawing.Size(142, 25);
            this.sBtnDispensarTodas.TabIndex = 1;
            this.sBtnDispensarTodas.Text = "&Dispensar";
            this.sBtnDispensarTodas.ToolTip = "Intenta dispensar todas las prescripciones";
            this.sBtnDispensarTodas.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnDispensarTodas.Click += new System.EventHandler(this.sBtnDispensarTodas_Click);
            //
            // lblInfoCount
            // 
            this.lblInfoCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoCount.AutoSize = true;
            this.lblInfoCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoCount.ForeColor = System.Drawing.Color.DarkCyan;
            this.lblInfoCount.Location = new System.Drawing.Point(330, 204);
            this.lblInfoCount.Name = "lblInfoCount";
            this.lblInfoCount.Size = new System.Drawing.Size(34, 16);
            this.lblInfoCount.TabIndex = 10;
            this.lblInfoCount.Text = "0 / 0";
            this.lblInfoCount.Visible = false;            
            //
            // pControlLinSelect
            // 
            this.pControlLinSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pControlLinSelect.Appearance.BackColor = System.Drawing.Color.Beige;
            this.pControlLinSelect.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.pControlLinSelect.Appearance.Options.UseBackColor = true;
            this.pControlLinSelect.Appearance.Options.UseBorderColor = true;
            this.pControlLinSelect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pControlLinSelect.Controls.Add(this.lblInfoSelSituacion);
            this.pControlLinSelect.Controls.Add(this.label31);
            this.pControlLinSelect.Controls.Add(this.lblInfoSelPMenor);
            this.pControlLinSelect.Controls.Add(this.label34);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel07);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel06);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel05);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel04);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel03);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel02);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel01);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel08);
            this.pControlLinSelect.Location = new System.Drawing.Point(3, 168);
            this.pControlLinSelect.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pControlLinSelect.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pControlLinSelect.Name = "pControlLinSelect";
            this.pControlLinSelect.Size = new System.Drawing.Size(545, 28);
            this.pControlLinSelect.TabIndex = 7;            
            //
            // lblInfoSelSituacion
            // 
            this.lblInfoSelSituacion.AutoSize = true;
            this.lblInfoSelSituacion.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSelSituacion.Location = new System.Drawing.Point(479, 9);
            this.lblInfoSelSituacion.Name = "lblInfoSelSituacion";
            this.lblInfoSelSituacion.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSelSituacion.TabIndex = 11;
            this.lblInfoSelSituacion.Text = "---";
            //
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(454, 9);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(26, 13);
            this.label31.TabIndex = 10;
            this.label31.Text = "Sit:";
            this.toolTip.SetToolTip(this.label31, "Situación del producto");
            //
            // lblInfoSelPMenor
            // 
            this.lblInfoSelPMenor.AutoSize = true;
            this.lblInfoSelPMenor.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSelPMenor.Location = new System.Drawing.Point(400, 9);
            this.lblInfoSelPMenor.Name = "lblInfoSelPMenor";
            this.lblInfoSelPMenor.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSelPMenor.TabIndex = 9;
            this.lblInfoSelPMenor.Text = "---";
            //
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(365, 9);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(37, 13);
            this.label34.TabIndex = 8;
            this.label34.Text = "P.M.:";
            this.toolTip.SetToolTip(this.label34, "Precio Menor");
            //
            // lblInfoSel07
            //
            this.lblInfoSel07.AutoSize = true;
            this.lblInfoSel07.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel07.Location = new System.Drawing.Point(273, 9);
            this.lblInfoSel07.Name = "lblInfoSel07";
            this.lblInfoSel07.Size = new System.Drawing.Size(44, 13);
            this.lblInfoSel07.TabIndex = 6;
            this.lblInfoSel07.Text = "Stock:";
            //
            // lblInfoSel06
            // 
            this.lblInfoSel06.AutoSize = true;
            this.lblInfoSel06.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel06.Location = new System.Drawing.Point(218, 9);
            this.lblInfoSel06.Name = "lblInfoSel06";
            this.lblInfoSel06.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel06.TabIndex = 5;
            this.lblInfoSel06.Text = "---";
            //
            // lblInfoSel05
            // 
            this.lblInfoSel05.AutoSize = true;
            this.lblInfoSel05.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel05.Location = new System.Drawing.Point(184, 9);
            this.lblInfoSel05.Name = "lblInfoSel05";
            this.lblInfoSel05.Size = new System.Drawing.Size(35, 13);
            this.lblInfoSel05.TabIndex = 4;
            this.lblInfoSel05.Text = "PVP:";
            //
            // lblInfoSel04
            // 
            this.lblInfoSel04.AutoSize = true;
            this.lblInfoSel04.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel04.Location = new System.Drawing.Point(137, 9);
            this.lblInfoSel04.Name = "lblInfoSel04";
            this.lblInfoSel04.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel04.TabIndex = 3;
            this.lblInfoSel04.Text = "---";
            //
            // lblInfoSel03
            // 
            this.lblInfoSel03.AutoSize = true;
            this.lblInfoSel03.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel03.Location = new System.Drawing.Point(94, 9);
            this.lblInfoSel03.Name = "lblInfoSel03";
            this.lblInfoSel03.Size = new System.Drawing.Size(44, 13);
            this.lblInfoSel03.TabIndex = 2;
            this.lblInfoSel03.Text = "F.Cad:";
            this.toolTip.SetToolTip(this.lblInfoSel03, "Fecha de Caducidad");
            //
            // lblInfoSel02
            // 
            this.lblInfoSel02.AutoSize = true;
            this.lblInfoSel02.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel02.Location = new System.Drawing.Point(51, 9);
            this.lblInfoSel02.Name = "lblInfoSel02";
            this.lblInfoSel02.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel02.TabIndex = 1;
            this.lblInfoSel02.Text = "---";
            //
            // lblInfoSel01
            // 
            this.lblInfoSel01.AutoSize = true;
            this.lblInfoSel01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel01.Location = new System.Drawing.Point(2, 9);
            this.lblInfoSel01.Name = "lblInfoSel01";
            this.lblInfoSel01.Size = new System.Drawing.Size(50, 13);
            this.lblInfoSel01.TabIndex = 0;
            this.lblInfoSel01.Text = "Código:";
            //
            // lblInfoSel08
            // 
            this.lblInfoSel08.AutoSize = true;
            this.lblInfoSel08.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel08.Location = new System.Drawing.Point(315, 9);
            this.lblInfoSel08.Name = "lblInfoSel08";
            this.lblInfoSel08.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel08.TabIndex = 7;
            this.lblInfoSel08.Text = "---";
            //
            // PanelPropiedades
            // 
            this.PanelPropiedades.Anchor = (AnchorStyles)(AnchorStyles.Top 
                | AnchorStyles.Bottom | AnchorStyles.Left 
                | AnchorStyles.Right);
            this.PanelPropiedades.Controls.Add(this.xTabInfoPrescripcion);
            this.PanelPropiedades.Location = new System.Drawing.Point(3, 0);
            this.PanelPropiedades.Name = "PanelPropiedades";
            this.PanelPropiedades.Size = new System.Drawing.Size(573, 198);
            this.PanelPropiedades.TabIndex = 5;
            //
            // xTabInfoPrescripcion
            // 
            this.xTabInfoPrescripcion.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabInfoPrescripcion.Appearance.Options.UseBackColor = true;
            this.xTabInfoPrescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xTabInfoPrescripcion.Location = new System.Drawing.Point(0, 0);
            this.xTabInfoPrescripcion.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabInfoPrescripcion.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabInfoPrescripcion.Name = "xTabInfoPrescripcion";
            this.xTabInfoPrescripcion.SelectedTabPage = xTabGeneral;
            this.xTabInfoPrescripcion.Size = new System.Drawing.Size(573, 198);
            this.xTabInfoPrescripcion.TabIndex = 0;
            this.xTabInfoPrescripcion.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabImportes
            , this.xTabGeneral
            ,this.xTabPreciosMenores
            ,this.xTabPrescripcion
            ,this.xTabDispensacion
            ,this.xTabErrores
            ,this.xTabDiligencia
            ,this.xTabMedico
            ,this.xTabAdvertencias
            ,this.xTabCredito
            ,this.xTabUltimaDispensacion
            ,this.xTabPaciente
            });
            this.xTabInfoPrescripcion.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabInfoPrescripcion_SelectedPageChanged);
            //
            // xTabGeneral
            // 
            this.xTabGeneral.Controls.Add(this.panelPropExt01);
            this.xTabGeneral.Name = "xTabGeneral";
            this.xTabGeneral.Size = new System.Drawing.Size(569, 172);
            this.xTabGeneral.Text = "&General";
            //
            // panelPropExt01
            // 
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Controls.Add(this.lblxVisadoIndicacion);
            this.panelPropExt01.Controls.Add(this.label43);
            this.panelPropExt01.Controls.Add(this.lblxPVPFacturacionServidor);
            this.panelPropExt01.Controls.Add(this.label39);
            this.panelPropExt01.Controls.Add(this.lblxPVPMenorServidor);
            this.panelPropExt01.Controls.Add(this.label36);
            this.panelPropExt01.Controls.Add(this.lblxFRecogida);
            this.panelPropExt01.Controls.Add(this.label48);
            this.panelPropExt01.Controls.Add(this.lblxFFinalizacion);
            this.panelPropExt01.Controls.Add(this.label46);
            this.panelPropExt01.Controls.Add(this.lblxFRevision);
            this.panelPropExt01.Controls.Add(this.label44);
            this.panelPropExt01.Controls.Add(this.lblxCampSan);
            this.panelPropExt01.Controls.Add(this.label2);
            this.panelPropExt01.Controls.Add(this.lblxPGArticulo);
            this.panelPropExt01.Controls.Add(this.lblInfoPG10);
            this.panelPropExt01.Controls.Add(this.lblxPGVisada);
            this.panelPropExt01.Controls.Add(this.lblInfoPG09);
            this.panelPropExt01.Controls.Add(this.lblxDescVisado);
            this.panelPropExt01.Controls.Add(this.lblInfoP04);
            this.panelPropExt01.Controls.Add(this.lblxPVPMenor);
            this.panelPropExt01.Controls.Add(this.lblInfoP07);
            this.panelPropExt01.Controls.Add(this.lblxPVPFacturacion);
            this.panelPropExt01.Controls.Add(this.lblInfoP06);
            this.panelPropExt01.Controls.Add(this.lblxDescRegimenReceta);
            this.panelPropExt01.Controls.Add(this.lblInfoP05);
            this.panelPropExt01.Controls.Add(this.lblxDescTipoPrescripcion);
            this.panelPropExt01.Controls.Add(this.lblInfoP03);
            this.panelPropExt01.Controls.Add(this.lblxDescIDPrescripcion);
            this.panelPropExt01.Controls.Add(this.lblInfoP01);
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt01.TabIndex = 0;
            //
            // lblxVisadoIndicacion
            // 
            this.lblxVisadoIndicacion.AutoSize = true;
            this.lblxVisadoIndicacion.BackColor = System.Drawing.Color.Transparent;
            this.lblxVisadoIndicacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxVisadoIndicacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxVisadoIndicacion.Location = new System.Drawing.Point(296, 80);
            this.lblxVisadoIndicacion.Name = "lblxVisadoIndicacion";
            this.lblxVisadoIndicacion.Size = new System.Drawing.Size(23, 16);
            this.lblxVisadoIndicacion.TabIndex = 51;
            this.lblxVisadoIndicacion.Text = "---";
            //
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(210, 80);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 16);
            this.label43.TabIndex = 50;
            this.label43.Text = "Visado Indi.:";
            //
            // lblxPVPFacturacionServidor
            // 
            this.lblxPVPFacturacionServidor.AutoSize = true;
            this.lblxPVPFacturacionServidor.BackColor = System.Drawing.Color.Transparent;
            this.lblxPVPFacturacionServidor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPVPFacturacionServidor.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPVPFacturacionServidor.Location = new System.Drawing.Point(296, 104);
            this.lblxPVPFacturacionServidor.Name = "lblxPVPFacturacionServidor";
            this.lblxPVPFacturacionServidor.Size = new System.Drawing.Size(23, 16);
            this.lblxPVPFacturacionServidor.TabIndex = 49;
            this.lblxPVPFacturacionServidor.Text = "---";
            //
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(188, 104);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(102, 16);
            this.label39.TabIndex = 48;
            this.label39.Text = "PVP Factu. Ser.:";
            this.toolTip.SetToolTip(this.label39, "PVP Facturación Servidor");
            //
            // lblxPVPMenorServidor
            // 
            this.lblxPVPMenorServidor.AutoSize = true;
            this.lblxPVPMenorServidor.BackColor = System.Drawing.Color.Transparent;
            this.lblxPVPMenorServidor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPVPMenorServidor.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPVPMenorServidor.Location = new System.Drawing.Point(296, 127);
            this.lblxPVPMenorServidor.Name = "lblxPVPMenorServidor";
            this.lblxPVPMenorServidor.Size = new System.Drawing.Size(23, 16);
            this.lblxPVPMenorServidor.TabIndex = 47;
            this.lblxPVPMenorServidor.Text = "---";
            //
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(188, 127);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(103, 16);
            this.label36.TabIndex = 46;
            this.label36.Text = "PVP Menor Ser.:";
            this.toolTip.SetToolTip(this.label36, "PVP Menor Servidor");
            //
            // lblxFRecogida
            // 
            this.lblxFRecogida.AutoSize = true;
            this.lblxFRecogida.BackColor = System.Drawing.Color.Transparent;
            this.lblxFRecogida.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxFRecogida.ForeColor = System.Drawing.Color.Maroon;
            this.lblxFRecogida.Location = new System.Drawing.Point(462, 80);
            this.lblxFRecogida.Name = "lblxFRecogida";
        }
    }
}
