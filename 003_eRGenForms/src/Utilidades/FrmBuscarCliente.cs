/*
 * Shows a pick-list dialog of customers read from SQL Server into a DevExpress grid, and exposes
 * the chosen customer's IdCliente once the dialog result is OK. The checkbox chooses between a
 * short query shown in gridView1 and a joined, wider query shown in gridView. Each toggle re-runs
 * the query into the one shared table dTableComplete and swaps the grid's MainView. Typing a
 * letter or digit opens the grid's auto-filter row, and a two-second timer hides it again. Window
 * bounds are read from the registry on Load and saved on closing, after which CustomDispose
 * releases the timer and dataset.
 */
namespace eRGenForms.Utilidades
{
	#region using's
	using System;
	using System.Data;
	using System.Text;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using valsaVia.Configuracion;
	using Minetra.eRGenCommons;
	#endregion

	/// <summary>
	/// Description: Form para seleccionar un cliente de Farmatic.
	/// </summary>
	public class FrmBuscarCliente : Form
	{
		#region Variables locales
		/// <summary>
		/// Null or empty makes the CadConexionBD getter fall back to the last login connection
		/// string and cache it here.
		/// </summary>
		private string _cadConexionBD = null;
		/// <summary>
		/// Set from the focused row by BAceptar_Click and reset to null by BCancelar_Click; callers
		/// read it through IdCliente.
		/// </summary>
		private string _idCliente = null;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private System.Windows.Forms.CheckBox checkVistaTotal;
		private DevExpress.XtraEditors.SimpleButton BAceptar;
		private DevExpress.XtraEditors.SimpleButton BCancelar;
		private DataSet dSetCliente;
		/// <summary>
		/// The single table "ClienteFull" that the grid binds to through DataMember; both queries
		/// fill it, and columns a query returns beyond the predefined ones are added by Fill under
		/// its default schema action.
		/// </summary>
		private DataTable dTableComplete;
		private DataColumn dColCodigo;
		private DataColumn dColNombre;
		private DataColumn dColNif;
		private DataColumn dColUltCompra;
		private DataColumn dColVentas;
		private DataColumn dColPagos;
		private DataColumn dColSaldoParcial;
		private DataColumn dColTotalRP;
		private DataColumn dColSaldoTotal;
		private DataColumn dColDireccion;
		private DataColumn dColPoblacion;
		private DataColumn dColCodPostal;
		private DataColumn dColProvincia;
		private DataColumn dColFax;
		private DataColumn dColTelefono;
		private DataColumn dColRiesgoMax;
		private DataColumn dColDescuento;
		private DataColumn dColTipo;
		private DataColumn dColAliasFull;
		private DataColumn dColLOPDFirmada;
		private DataColumn dColLOPDCancelada;
		private DevExpress.XtraGrid.Columns.GridColumn colFechaHora;
		private DevExpress.XtraGrid.Columns.GridColumn colVentas;
		private DevExpress.XtraGrid.Columns.GridColumn colPagos;
		private DevExpress.XtraGrid.Columns.GridColumn colSaldoParcial;
		private DevExpress.XtraGrid.Columns.GridColumn colRPendiente;
		private DevExpress.XtraGrid.Columns.GridColumn colSaldoTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Direccion;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Poblacion;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_CodPostal;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Provincia;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Fax;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Telefono;
		private DevExpress.XtraGrid.Columns.GridColumn colRiesgoMax;
		private DevExpress.XtraGrid.Columns.GridColumn colDescuento;
		private DevExpress.XtraGrid.Columns.GridColumn colXTipo_IdTipo;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Nombre;
		private DevExpress.XtraGrid.Columns.GridColumn colXCli_IdClienteFact;
		private DevExpress.XtraGrid.Columns.GridColumn colTipoTarifa;
		private DevExpress.XtraGrid.Columns.GridColumn colCodigo1;
		private DevExpress.XtraGrid.Columns.GridColumn colNombre1;
		private DevExpress.XtraGrid.Columns.GridColumn colNif1;
		private DevExpress.XtraGrid.Columns.GridColumn colFechaHora1;
		private DevExpress.XtraGrid.Columns.GridColumn colVentas1;
		private DevExpress.XtraGrid.Columns.GridColumn colPagos1;
		private DevExpress.XtraGrid.Columns.GridColumn colSaldoParcial1;
		private DevExpress.XtraGrid.Columns.GridColumn colRPendiente1;
		private DevExpress.XtraGrid.Columns.GridColumn colSaldoTotal1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Direccion1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Poblacion1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_CodPostal1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Provincia1;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Fax1;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Telefono1;
		private DevExpress.XtraGrid.Columns.GridColumn colRiesgoMax1;
		private DevExpress.XtraGrid.Columns.GridColumn colDescuento1;
		private DevExpress.XtraGrid.Columns.GridColumn colXTipo_IdTipo1;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Nombre1;
		private DevExpress.XtraGrid.Columns.GridColumn colXCli_IdClienteFact1;
		private DevExpress.XtraGrid.Columns.GridColumn colTipoTarifa1;
		private DevExpress.XtraGrid.Columns.GridColumn colIdCliente;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Nombre;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Nif;
		/// <summary>
		/// The four-column view used while the checkbox is unchecked; it is also the designer's
		/// starting MainView.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colIdCliente1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Nombre1;
		private DevExpress.XtraGrid.Columns.GridColumn colPer_Nif1;
		private DevExpress.XtraGrid.Columns.GridColumn colFis_Nombre2;

		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		/// <summary>
		/// Interval is 2000 ms; while it runs, the auto-filter row stays open.
		/// </summary>
		private System.Windows.Forms.Timer tmrCloseFilter;
		/// <summary>
		/// Null until Load creates it, keyed by the form's Name.
		/// </summary>
		private valsaVia.Configuracion.CPosition FormPosition;
		#endregion

		#region Constructores y Destructores
		public FrmBuscarCliente()
		{
			InitializeComponent();
			// Loads the initial list during construction, with the checkbox unchecked, so the
			// short query runs before any caller can assign CadConexionBD; that first load always
			// uses the last login connection string.
			checkVistaTotal_CheckedChanged(this, null);
		}
		#endregion

		#region Metodos Publicos

		public string CadConexionBD
		{
			get
			{
				// An empty string counts like null, so assigning "" later restores the fallback on
				// the next read.
				if (string.IsNullOrEmpty(_cadConexionBD))
				{
					_cadConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
				}
				return _cadConexionBD;
			}
			set
			{
				_cadConexionBD = value;
			}
		}

		public string IdCliente
		{
			get
			{
				return _idCliente;
			}
			set
			{
				_idCliente = value;
			}
		}

		#endregion

		#region Metodos Privados

		/// <summary>
		/// Called from FormClosing. Stopping the timer first keeps a pending Tick from touching the
		/// grid. Each table and the dataset are then cleared and disposed, and the fields are
		/// nulled, so a second call does nothing.
		/// </summary>
		private void CustomDispose()
		{
			if (tmrCloseFilter != null)
			{
				tmrCloseFilter.Stop();
				tmrCloseFilter.Dispose();
				tmrCloseFilter = null;
			}
			if (dSetCliente != null)
			{
				foreach (DataTable dTable in dSetCliente.Tables)
				{
					dTable.Clear();
					dTable.Dispose();
				}
				dSetCliente.Clear();
				dSetCliente.Dispose();
				dSetCliente = null;
			}
		}
		#endregion

		#region Eventos
		/// <summary>
		/// Builds one of two SELECTs, opens a connection with a 30-second command timeout, empties
		/// and refills dTableComplete, then shows the view that matches the checkbox. On any error
		/// the message is shown, and the view is still switched over whatever rows remain.
		/// </summary>
		private void checkVistaTotal_CheckedChanged(object sender, EventArgs e)
		{
			StringBuilder sqlCommand = new StringBuilder();
			// El cliente Completo
			if (checkVistaTotal.Checked)
			{
				sqlCommand.AppendLine("select C.*, convert(datetime, C.FIS_PROVINCIA) as FechaHora,");
				sqlCommand.AppendLine("case when Substring( isnull( C.Fis_Nif , '' ), 1, 1 ) = 's' then 'Sí'");
				// Left joins keep customers that have no ClienteAux row. Missing billing fields
				// become '', dates that are null or not above 0 become NULL, and a missing color
				// becomes -1.
				sqlCommand.AppendLine("else 'No' end as Baja, IsNull( A.IdClienteFact, '' ) as IdClienteFact, IsNull( B.Per_Nombre, '' ) as NomClienteFact, case when ( IsNull(A.FechaNac, 0) > 0 ) then A.FechaNac Else Null End as FechaNacimiento, case when ( IsNull(A.FechaAlta, 0) > 0 ) then A.FechaAlta Else Null End as FechaAlta , CoalEsce( VR.ColorCliente, -1 ) as ColorCliente from VClienteX C WITH(NOLOCK) ");
				sqlCommand.AppendLine("left join ClienteAux A on A.IdCliente = C.IdCliente");
				sqlCommand.AppendLine("left join Cliente B on B.IdCliente = A.IdClienteFact");
				sqlCommand.AppendLine("left join VistaColorRepresentativoCliente VR on VR.IdCliente = C.IdCliente ");
				// Customers whose Fis_Nif starts with 's' are left out. A null NIF is first turned
				// into '', and Substring('', 1, 1) is '', which differs from 's', so those
				// customers stay listed.
				sqlCommand.AppendLine("where Substring( isnull( C.Fis_Nif, '' ), 1, 1 ) <> 's'");
				sqlCommand.AppendLine("order by C.PER_NOMBRE");
			}
			else
			{
				// Sólo los clientes y los campos más usados
				sqlCommand.AppendLine("SELECT IdCliente, Per_Nombre, per_nif, fis_nombre FROM Cliente");
				sqlCommand.AppendLine("WHERE SUBSTRING( ISNULL( Fis_Nif, '' ), 1, 1 ) <>  's'");
				sqlCommand.AppendLine("ORDER BY PER_NOMBRE");
			}

			// Acceder a Farmatic
			SqlConnection sqlConnection;
			try
			{
				using (sqlConnection = new SqlConnection(CadConexionBD))
				{
					using (SqlCommand sqlCommand2 = new SqlCommand(sqlCommand.ToString(), sqlConnection))
					{
						sqlCommand2.CommandTimeout = 30;
						sqlConnection.Open();

						SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand2);
						// The table has no primary key, so Fill would append. Without this Clear,
						// toggling the checkbox twice would list every customer twice.
						dTableComplete.Clear();
						sqlAdapter.Fill(dTableComplete);
					}
				}
			}
			catch (Exception ex)
			{
				eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error inesperado al cargar los clientes de Farmatic", ex.Message, "Error al cargar Clientes");
			}

			gridControl.MainView = (BaseView)(checkVistaTotal.Checked ? gridView : gridView1);
		}

		/// <summary>
		/// Does nothing while the active view has no rows. Enter hides the filter row. A letter or
		/// digit opens the row, starting the timer only when the row was closed, and focuses it.
		/// </summary>
		private void gridControl_KeyDown(object sender, KeyEventArgs e)
		{
			GridView localGridView = (checkVistaTotal.Checked) ? gridView : gridView1;

			if (gridControl.MainView.RowCount <= 0)
			{
				return;
			}
			else
			{
				if (e.KeyCode == Keys.Return)
				{
					localGridView.OptionsView.ShowAutoFilterRow = false;
				}
				else
				{
					// KeyValue is the virtual-key code, so Keys.A (65) becomes 'A' and D5 (53)
					// becomes '5'. NumPad1 (97) becomes 'a' and also passes this check.
					if (Char.IsLetterOrDigit((Char)e.KeyValue))
					{
						if (!localGridView.OptionsView.ShowAutoFilterRow)
						{
							localGridView.OptionsView.ShowAutoFilterRow = true;
							tmrCloseFilter.Start();
						}
						if (localGridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
						{
							localGridView.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
						}
					}
				}
			}
			localGridView = null;
		}

		/// <summary>
		/// Fires once per opening because it stops itself; it hides the filter row on whichever
		/// view is active at that moment.
		/// </summary>
		private void tmrCloseFilter_Tick(object sender, EventArgs e)
		{
			GridView localGridView = (checkVistaTotal.Checked) ? gridView : gridView1;
			localGridView.OptionsView.ShowAutoFilterRow = false;
			tmrCloseFilter.Stop();
			localGridView = null;
		}

		/// <summary>
		/// While the filter row has focus, Enter hides it. Any other key restarts the timer if it
		/// is running, because Stop then Start resets the full 2000 ms, so the row stays open while
		/// the user keeps typing.
		/// </summary>
		private void gridControl_EditorKeyDown(object sender, KeyEventArgs e)
		{
			GridView localGridView = (checkVistaTotal.Checked) ? gridView : gridView1;

			if (localGridView.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
			{
				if (e.KeyCode == Keys.Return)
				{
					localGridView.OptionsView.ShowAutoFilterRow = false;
				}
				else
					if (tmrCloseFilter.Enabled)
					{
						tmrCloseFilter.Stop();
						tmrCloseFilter.Start();
					}
			}
			localGridView = null;
		}

		/// <summary>
		/// Accept button Click event.
		/// </summary>
		private void BAceptar_Click(object sender, System.EventArgs e)
		{
			GridView localGridView = (checkVistaTotal.Checked) ? gridView : gridView1;

			// Without a valid focused row the alert is shown and the dialog stays open.
			// gridView1's DoubleClick is also wired here, so a double-click in the short view
			// accepts.
			if (localGridView.IsValidRowHandle(localGridView.FocusedRowHandle))
			{
				// Reads the IdCliente column of the bound DataRow; a DBNull value becomes ""
				// through ToString.
				IdCliente = localGridView.GetDataRow(localGridView.FocusedRowHandle)["IdCliente"].ToString();

				// Setting DialogResult on a modal form closes it, which runs
				// FrmBuscarCliente_FormClosing.
				DialogResult = DialogResult.OK;
			}
			else
				eRGenFunctions.CMessageFunctions.ShowAlertMessage("No existe ningún cliente seleccionado", "Cliente no seleccionado");
		}

		/// <summary>
		/// Cancel button Click event.
		/// </summary>
		private void BCancelar_Click(object sender, System.EventArgs e)
		{
			// BCancelar is also the form's CancelButton with DialogResult Cancel, so Escape takes
			// this path too.
			IdCliente = null;
			this.Close();
		}

		/// <summary>
		/// Any failure while saving the position is swallowed, so CustomDispose always runs.
		/// </summary>
		private void FrmBuscarCliente_FormClosing(object sender, FormClosingEventArgs e)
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
			catch { }
			CustomDispose();
		}

		/// <summary>
		/// Bounds are restored only when the saved state is Normal; for a saved Maximized state the
		/// designer bounds stay as the restore size. Any failure leaves the designer defaults.
		/// </summary>
		private void FrmBuscarCliente_Load(object sender, EventArgs e)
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
			catch { }
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns tmrCloseFilter, which CustomDispose may already have stopped,
			// disposed and detached from this field.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.dSetCliente = new System.Data.DataSet();
			this.dTableComplete = new System.Data.DataTable();
			this.dColCodigo = new System.Data.DataColumn();
			this.dColNombre = new System.Data.DataColumn();
			this.dColNif = new System.Data.DataColumn();
			this.dColUltCompra = new System.Data.DataColumn();
			this.dColVentas = new System.Data.DataColumn();
			this.dColPagos = new System.Data.DataColumn();
			this.dColSaldoParcial = new System.Data.DataColumn();
			this.dColTotalRP = new System.Data.DataColumn();
			this.dColSaldoTotal = new System.Data.DataColumn();
			this.dColDireccion = new System.Data.DataColumn();
			this.dColPoblacion = new System.Data.DataColumn();
			this.dColCodPostal = new System.Data.DataColumn();
			this.dColProvincia = new System.Data.DataColumn();
			this.dColFax = new System.Data.DataColumn();
			this.dColTelefono = new System.Data.DataColumn();
			this.dColRiesgoMax = new System.Data.DataColumn();
			this.dColDescuento = new System.Data.DataColumn();
			this.dColTipo = new System.Data.DataColumn();
			this.dColAliasFull = new System.Data.DataColumn();
			this.dColLOPDFirmada = new System.Data.DataColumn();
			this.dColLOPDCancelada = new System.Data.DataColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colIdCliente1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Nombre1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Nif1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Nombre2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colIdCliente = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Nombre = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Nif = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFechaHora = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVentas = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPagos = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSaldoParcial = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRPendiente = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSaldoTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Direccion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Poblacion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_CodPostal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Provincia = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Fax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Telefono = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRiesgoMax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescuento = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colXTipo_IdTipo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Nombre = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colXCli_IdClienteFact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTipoTarifa = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCodigo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNombre1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNif1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFechaHora1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVentas1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPagos1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSaldoParcial1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRPendiente1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSaldoTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Direccion1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Poblacion1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_CodPostal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPer_Provincia1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Fax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Telefono1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRiesgoMax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescuento1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colXTipo_IdTipo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFis_Nombre1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colXCli_IdClienteFact1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTipoTarifa1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.checkVistaTotal = new System.Windows.Forms.CheckBox();
			this.BAceptar = new DevExpress.XtraEditors.SimpleButton();
			this.BCancelar = new DevExpress.XtraEditors.SimpleButton();
			this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);

			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dSetCliente)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTableComplete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl.DataMember = "ClienteFull";
			this.gridControl.DataSource = this.dSetCliente;
			this.gridControl.EmbeddedNavigator.Name = "";
			this.gridControl.Location = new System.Drawing.Point(12, 12);
			this.gridControl.MainView = this.gridView1;
			this.gridControl.Name = "gridControl";
			this.gridControl.Size = new System.Drawing.Size(507, 220);
			this.gridControl.TabIndex = 0;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView,
            this.gridView2});
			this.gridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_EditorKeyDown);
			this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
			// 
			// dSetCliente
			// 
			this.dSetCliente.DataSetName = "NewDataSet";
			this.dSetCliente.Tables.AddRange(new System.Data.DataTable[] {
            this.dTableComplete});
			// 
			// dTableComplete
			// 
			this.dTableComplete.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColCodigo,
            this.dColNombre,
            this.dColNif,
            this.dColUltCompra,
            this.dColVentas,
            this.dColPagos,
            this.dColSaldoParcial,
            this.dColTotalRP,
            this.dColSaldoTotal,
            this.dColDireccion,
            this.dColPoblacion,
            this.dColCodPostal,
            this.dColProvincia,
            this.dColFax,
            this.dColTelefono,
            this.dColRiesgoMax,
            this.dColDescuento,
            this.dColTipo,
            this.dColAliasFull,
            this.dColLOPDFirmada,
            this.dColLOPDCancelada});
			this.dTableComplete.TableName = "ClienteFull";
			// 
			// dColCodigo
			// 
			this.dColCodigo.Caption = "Código";
			this.dColCodigo.ColumnName = "IdCliente";
			// 
			// dColNombre
			// 
			this.dColNombre.Caption = "Nombre";
			this.dColNombre.ColumnName = "Per_Nombre";
			// 
			// dColNif
			// 
			this.dColNif.Caption = "Nif";
			this.dColNif.ColumnName = "Per_Nif";
			// 
			// dColUltCompra
			// 
			this.dColUltCompra.Caption = "Últ. Compra";
			this.dColUltCompra.ColumnName = "FechaHora";
			// 
			// dColVentas
			// 
			this.dColVentas.Caption = "Tot. Ventas";
			this.dColVentas.ColumnName = "Ventas";
			// 
			// dColPagos
			// 
			this.dColPagos.Caption = "Tot. Pagos";
			this.dColPagos.ColumnName = "Pagos";
			// 
			// dColSaldoParcial
			// 
			this.dColSaldoParcial.Caption = "Saldo Parcial";
			this.dColSaldoParcial.ColumnName = "SaldoParcial";
			// 
			// dColTotalRP
			// 
			this.dColTotalRP.Caption = "Total R.P.";
			this.dColTotalRP.ColumnName = "RPendiente";
			// 
			// dColSaldoTotal
			// 
			this.dColSaldoTotal.Caption = "Saldo Total";
			this.dColSaldoTotal.ColumnName = "SaldoTotal";
			// 
			// dColDireccion
			// 
			this.dColDireccion.Caption = "Dirección";
			this.dColDireccion.ColumnName = "Per_Direccion";
			// 
			// dColPoblacion
			// 
			this.dColPoblacion.Caption = "Población";
			this.dColPoblacion.ColumnName = "Per_Poblacion";
			// 
			// dColCodPostal
			// 
			this.dColCodPostal.Caption = "Cód.Postal";
			this.dColCodPostal.ColumnName = "Per_CodPostal";
			// 
			// dColProvincia
			// 
			this.dColProvincia.Caption = "Provincia";
			this.dColProvincia.ColumnName = "Per_Provincia";
			// 
			// dColFax
			// 
			this.dColFax.Caption = "Fax";
			this.dColFax.ColumnName = "Fis_Fax";
			// 
			// dColTelefono
			// 
			this.dColTelefono.Caption = "Teléfono";
			this.dColTelefono.ColumnName = "Fis_Telefono";
			// 
			// dColRiesgoMax
			// 
			this.dColRiesgoMax.Caption = "Riesgo Máx";
			this.dColRiesgoMax.ColumnName = "RiesgoMax";
			// 
			// dColDescuento
			// 
			this.dColDescuento.Caption = "Descuento";
			this.dColDescuento.ColumnName = "Descuento";
			// 
			// dColTipo
			// 
			this.dColTipo.Caption = "Tipo";
			this.dColTipo.ColumnName = "XTipo_IdTipo";
			// 
			// dColAliasFull
			// 
			this.dColAliasFull.Caption = "Alias";
			this.dColAliasFull.ColumnName = "Fis_Nombre";
			// 
			// dColLOPDFirmada
			// 
			this.dColLOPDFirmada.Caption = "LOPD Firmada";
			this.dColLOPDFirmada.ColumnName = "XCli_IdClienteFact";
			// 
			// dColLOPDCancelada
			// 
			this.dColLOPDCancelada.Caption = "LOPD Cancelada";
			this.dColLOPDCancelada.ColumnName = "TipoTarifa";
			// 
			// gridView1
			// 
			this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gridView1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gridView1.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
			this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.gridView1.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.gridView1.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView1.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.gridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView1.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.HideSelectionRow.Options.UseFont = true;
			this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gridView1.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gridView1.Appearance.SelectedRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
			this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;

			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIdCliente1,
            this.colPer_Nombre1,
            this.colPer_Nif1,
            this.colFis_Nombre2});
			this.gridView1.GridControl = this.gridControl;
			this.gridView1.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView1.OptionsView.EnableAppearanceOddRow = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.DoubleClick += new System.EventHandler(this.BAceptar_Click);
			// 
			// colIdCliente1
			// 
			this.colIdCliente1.Caption = "Código";
			this.colIdCliente1.FieldName = "IdCliente";
			this.colIdCliente1.Name = "colIdCliente1";
			this.colIdCliente1.Visible = true;
			this.colIdCliente1.VisibleIndex = 0;
			// 
			// colPer_Nombre1
			// 
			this.colPer_Nombre1.Caption = "Nombre";
			this.colPer_Nombre1.FieldName = "Per_Nombre";
			this.colPer_Nombre1.Name = "colPer_Nombre1";
			this.colPer_Nombre1.OptionsColumn.AllowEdit = false;
			this.colPer_Nombre1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Nombre1.OptionsColumn.AllowMove = false;
			this.colPer_Nombre1.OptionsColumn.ReadOnly = true;
			this.colPer_Nombre1.Visible = true;
			this.colPer_Nombre1.VisibleIndex = 1;
			// 
			// colPer_Nif1
			// 
			this.colPer_Nif1.Caption = "Nif";
			this.colPer_Nif1.FieldName = "Per_Nif";
			this.colPer_Nif1.Name = "colPer_Nif1";
			this.colPer_Nif1.OptionsColumn.AllowEdit = false;
			this.colPer_Nif1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Nif1.OptionsColumn.AllowMove = false;
			this.colPer_Nif1.OptionsColumn.ReadOnly = true;
			this.colPer_Nif1.Visible = true;
			this.colPer_Nif1.VisibleIndex = 2;
			// 
			// colFis_Nombre2
			// 
			this.colFis_Nombre2.Caption = "Alias";
			this.colFis_Nombre2.FieldName = "Fis_Nombre";
			this.colFis_Nombre2.Name = "colFis_Nombre2";
			this.colFis_Nombre2.OptionsColumn.AllowEdit = false;
			this.colFis_Nombre2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colFis_Nombre2.OptionsColumn.AllowMove = false;
			this.colFis_Nombre2.OptionsColumn.ReadOnly = true;
			this.colFis_Nombre2.Visible = true;
			this.colFis_Nombre2.VisibleIndex = 3;
			// 
			// gridView
			// 
			this.gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gridView.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridView.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.Options.UseBorderColor = true;
			this.gridView.Appearance.FocusedRow.Options.UseFont = true;
			this.gridView.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.gridView.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.gridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			this.gridView.Appearance.HideSelectionRow.Options.UseFont = true;
			this.gridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gridView.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gridView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gridView.Appearance.SelectedRow.BorderColor = System.Drawing.Color.DarkGreen;
			this.gridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridView.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.Options.UseBorderColor = true;
			this.gridView.Appearance.SelectedRow.Options.UseFont = true;
			this.gridView.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIdCliente,
            this.colPer_Nombre,
            this.colPer_Nif,
            this.colFechaHora,
            this.colVentas,
            this.colPagos,
            this.colSaldoParcial,
            this.colRPendiente,
            this.colSaldoTotal,
            this.colPer_Direccion,
            this.colPer_Poblacion,
            this.colPer_CodPostal,
            this.colPer_Provincia,
            this.colFis_Fax,
            this.colFis_Telefono,
            this.colRiesgoMax,
            this.colDescuento,
            this.colXTipo_IdTipo,
            this.colFis_Nombre,
            this.colXCli_IdClienteFact,
            this.colTipoTarifa});
			this.gridView.GridControl = this.gridControl;
			this.gridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView.OptionsView.EnableAppearanceOddRow = true;
			this.gridView.OptionsView.ShowGroupPanel = false;
			// 
			// colIdCliente
			// 
			this.colIdCliente.Caption = "Código";
			this.colIdCliente.FieldName = "IdCliente";
			this.colIdCliente.Name = "colIdCliente";
			this.colIdCliente.OptionsColumn.AllowEdit = false;
			this.colIdCliente.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colIdCliente.OptionsColumn.AllowMove = false;
			this.colIdCliente.OptionsColumn.ReadOnly = true;
			this.colIdCliente.Visible = true;
			this.colIdCliente.VisibleIndex = 0;
			// 
			// colPer_Nombre
			// 
			this.colPer_Nombre.Caption = "Nombre";
			this.colPer_Nombre.FieldName = "Per_Nombre";
			this.colPer_Nombre.Name = "colPer_Nombre";
			this.colPer_Nombre.OptionsColumn.AllowEdit = false;
			this.colPer_Nombre.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Nombre.OptionsColumn.AllowMove = false;
			this.colPer_Nombre.OptionsColumn.ReadOnly = true;
			this.colPer_Nombre.Visible = true;
			this.colPer_Nombre.VisibleIndex = 1;
			// 
			// colPer_Nif
			// 
			this.colPer_Nif.Caption = "Nif";
			this.colPer_Nif.FieldName = "Per_Nif";
			this.colPer_Nif.Name = "colPer_Nif";
			this.colPer_Nif.OptionsColumn.AllowEdit = false;
			this.colPer_Nif.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Nif.OptionsColumn.AllowMove = false;
			this.colPer_Nif.OptionsColumn.ReadOnly = true;
			this.colPer_Nif.Visible = true;
			this.colPer_Nif.VisibleIndex = 2;
			// 
			// colFechaHora
			// 
			this.colFechaHora.Caption = "Últ. Compra";
			this.colFechaHora.FieldName = "FechaHora";
			this.colFechaHora.Name = "colFechaHora";
			this.colFechaHora.OptionsColumn.AllowEdit = false;
			this.colFechaHora.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colFechaHora.OptionsColumn.AllowMove = false;
			this.colFechaHora.OptionsColumn.ReadOnly = true;
			this.colFechaHora.Visible = true;
			this.colFechaHora.VisibleIndex = 3;
			// 
			// colVentas
			// 
			this.colVentas.Caption = "Tot. Ventas";
			this.colVentas.FieldName = "Ventas";
			this.colVentas.Name = "colVentas";
			this.colVentas.OptionsColumn.AllowEdit = false;
			this.colVentas.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colVentas.OptionsColumn.AllowMove = false;
			this.colVentas.OptionsColumn.ReadOnly = true;
			this.colVentas.Visible = true;
			this.colVentas.VisibleIndex = 4;
			// 
			// colPagos
			// 
			this.colPagos.Caption = "Tot. Pagos";
			this.colPagos.FieldName = "Pagos";
			this.colPagos.Name = "colPagos";
			this.colPagos.OptionsColumn.AllowEdit = false;
			this.colPagos.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPagos.OptionsColumn.AllowMove = false;
			this.colPagos.OptionsColumn.ReadOnly = true;
			this.colPagos.Visible = true;
			this.colPagos.VisibleIndex = 5;
			// 
			// colSaldoParcial
			// 
			this.colSaldoParcial.Caption = "Saldo Parcial";
			this.colSaldoParcial.FieldName = "SaldoParcial";
			this.colSaldoParcial.Name = "colSaldoParcial";
			this.colSaldoParcial.OptionsColumn.AllowEdit = false;
			this.colSaldoParcial.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colSaldoParcial.OptionsColumn.AllowMove = false;
			this.colSaldoParcial.OptionsColumn.ReadOnly = true;
			this.colSaldoParcial.Visible = true;
			this.colSaldoParcial.VisibleIndex = 6;
			// 
			// colRPendiente
			// 
			this.colRPendiente.Caption = "Total R.P.";
			this.colRPendiente.FieldName = "RPendiente";
			this.colRPendiente.Name = "colRPendiente";
			this.colRPendiente.OptionsColumn.AllowEdit = false;
			this.colRPendiente.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colRPendiente.OptionsColumn.AllowMove = false;
			this.colRPendiente.OptionsColumn.ReadOnly = true;
			this.colRPendiente.Visible = true;
			this.colRPendiente.VisibleIndex = 7;
			// 
			// colSaldoTotal
			// 
			this.colSaldoTotal.Caption = "Saldo Total";
			this.colSaldoTotal.FieldName = "SaldoTotal";
			this.colSaldoTotal.Name = "colSaldoTotal";
			this.colSaldoTotal.OptionsColumn.AllowEdit = false;
			this.colSaldoTotal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colSaldoTotal.OptionsColumn.AllowMove = false;
			this.colSaldoTotal.OptionsColumn.ReadOnly = true;
			this.colSaldoTotal.Visible = true;
			this.colSaldoTotal.VisibleIndex = 8;
			// 
			// colPer_Direccion
			// 
			this.colPer_Direccion.Caption = "Dirección";
			this.colPer_Direccion.FieldName = "Per_Direccion";
			this.colPer_Direccion.Name = "colPer_Direccion";
			this.colPer_Direccion.OptionsColumn.AllowEdit = false;
			this.colPer_Direccion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Direccion.OptionsColumn.AllowMove = false;
			this.colPer_Direccion.OptionsColumn.ReadOnly = true;
			this.colPer_Direccion.Visible = true;
			this.colPer_Direccion.VisibleIndex = 9;
			// 
			// colPer_Poblacion
			// 
			this.colPer_Poblacion.Caption = "Población";
			this.colPer_Poblacion.FieldName = "Per_Poblacion";
			this.colPer_Poblacion.Name = "colPer_Poblacion";
			this.colPer_Poblacion.OptionsColumn.AllowEdit = false;
			this.colPer_Poblacion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Poblacion.OptionsColumn.AllowMove = false;
			this.colPer_Poblacion.OptionsColumn.ReadOnly = true;
			this.colPer_Poblacion.Visible = true;
			this.colPer_Poblacion.VisibleIndex = 10;
			// 
			// colPer_CodPostal
			// 
			this.colPer_CodPostal.Caption = "Cod. Postal";
			this.colPer_CodPostal.FieldName = "Per_CodPostal";
			this.colPer_CodPostal.Name = "colPer_CodPostal";
			this.colPer_CodPostal.OptionsColumn.AllowEdit = false;
			this.colPer_CodPostal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_CodPostal.OptionsColumn.AllowMove = false;
			this.colPer_CodPostal.OptionsColumn.ReadOnly = true;
			this.colPer_CodPostal.Visible = true;
			this.colPer_CodPostal.VisibleIndex = 11;
			// 
			// colPer_Provincia
			// 
			this.colPer_Provincia.Caption = "Provincia";
			this.colPer_Provincia.FieldName = "Per_Provincia";
			this.colPer_Provincia.Name = "colPer_Provincia";
			this.colPer_Provincia.OptionsColumn.AllowEdit = false;
			this.colPer_Provincia.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colPer_Provincia.OptionsColumn.AllowMove = false;
			this.colPer_Provincia.OptionsColumn.ReadOnly = true;
			this.colPer_Provincia.Visible = true;
			this.colPer_Provincia.VisibleIndex = 12;
			// 
			// colFis_Fax
			// 
			this.colFis_Fax.Caption = "Fax";
			this.colFis_Fax.FieldName = "Fis_Fax";
			this.colFis_Fax.Name = "colFis_Fax";
			this.colFis_Fax.OptionsColumn.AllowEdit = false;
			this.colFis_Fax.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colFis_Fax.OptionsColumn.AllowMove = false;
			this.colFis_Fax.OptionsColumn.ReadOnly = true;
			this.colFis_Fax.Visible = true;
			this.colFis_Fax.VisibleIndex = 13;
			// 
			// colFis_Telefono
			// 
			this.colFis_Telefono.Caption = "Teléfono";
			this.colFis_Telefono.FieldName = "Fis_Telefono";
			this.colFis_Telefono.Name = "colFis_Telefono";
			this.colFis_Telefono.OptionsColumn.AllowEdit = false;
			this.colFis_Telefono.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colFis_Telefono.OptionsColumn.AllowMove = false;
			this.colFis_Telefono.OptionsColumn.ReadOnly = true;
			this.colFis_Telefono.Visible = true;
			this.colFis_Telefono.VisibleIndex = 14;
			// 
			// colRiesgoMax
			// 
			this.colRiesgoMax.Caption = "Riesgo Máx";
			this.colRiesgoMax.FieldName = "RiesgoMax";
			this.colRiesgoMax.Name = "colRiesgoMax";
			this.colRiesgoMax.OptionsColumn.AllowEdit = false;
			this.colRiesgoMax.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colRiesgoMax.OptionsColumn.AllowMove = false;
			this.colRiesgoMax.OptionsColumn.ReadOnly = true;
			this.colRiesgoMax.Visible = true;
			this.colRiesgoMax.VisibleIndex = 15;
			// 
			// colDescuento
			// 
			this.colDescuento.Caption = "Descuento";
			this.colDescuento.FieldName = "Descuento";
			this.colDescuento.Name = "colDescuento";
			this.colDescuento.OptionsColumn.AllowEdit = false;
			this.colDescuento.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colDescuento.OptionsColumn.AllowMove = false;
			this.colDescuento.OptionsColumn.ReadOnly = true;
			this.colDescuento.Visible = true;
			this.colDescuento.VisibleIndex = 16;
			// 
			// colXTipo_IdTipo
			// 
			this.colXTipo_IdTipo.Caption = "Tipo";
			this.colXTipo_IdTipo.FieldName = "XTipo_IdTipo";
			this.colXTipo_IdTipo.Name = "colXTipo_IdTipo";
			this.colXTipo_IdTipo.OptionsColumn.AllowEdit = false;
			this.colXTipo_IdTipo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colXTipo_IdTipo.OptionsColumn.AllowMove = false;
			this.colXTipo_IdTipo.OptionsColumn.ReadOnly = true;
			this.colXTipo_IdTipo.Visible = true;
			this.colXTipo_IdTipo.VisibleIndex = 17;
			// 
			// colFis_Nombre
			// 
			this.colFis_Nombre.Caption = "Alias";
			this.colFis_Nombre.FieldName = "Fis_Nombre";
			this.colFis_Nombre.Name = "colFis_Nombre";
			this.colFis_Nombre.OptionsColumn.AllowEdit = false;
			this.colFis_Nombre.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colFis_Nombre.OptionsColumn.AllowMove = false;
			this.colFis_Nombre.OptionsColumn.ReadOnly = true;
			this.colFis_Nombre.Visible = true;
			this.colFis_Nombre.VisibleIndex = 18;
			// 
			// colXCli_IdClienteFact
			// 
			this.colXCli_IdClienteFact.Caption = "LOPD Firmada";
			this.colXCli_IdClienteFact.FieldName = "XCli_IdClienteFact";
			this.colXCli_IdClienteFact.Name = "colXCli_IdClienteFact";
			this.colXCli_IdClienteFact.OptionsColumn.AllowEdit = false;
			this.colXCli_IdClienteFact.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colXCli_IdClienteFact.OptionsColumn.AllowMove = false;
			this.colXCli_IdClienteFact.OptionsColumn.ReadOnly = true;
			this.colXCli_IdClienteFact.Visible = true;
			this.colXCli_IdClienteFact.VisibleIndex = 19;
			// 
			// colTipoTarifa
			// 
			this.colTipoTarifa.Caption = "LOPD Cancelada";
			this.colTipoTarifa.FieldName = "TipoTarifa";
			this.colTipoTarifa.Name = "colTipoTarifa";
			this.colTipoTarifa.OptionsColumn.AllowEdit = false;
			this.colTipoTarifa.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colTipoTarifa.OptionsColumn.AllowMove = false;
			this.colTipoTarifa.OptionsColumn.ReadOnly = true;
			this.colTipoTarifa.Visible = true;
			this.colTipoTarifa.VisibleIndex = 20;
			// 
			// gridView2
			// 
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCodigo1,
            this.colNombre1,
            this.colNif1,
            this.colFechaHora1,
            this.colVentas1,
            this.colPagos1,
            this.colSaldoParcial1,
            this.colRPendiente1,
            this.colSaldoTotal1,
            this.colPer_Direccion1,
            this.colPer_Poblacion1,
            this.colPer_CodPostal1,
            this.colPer_Provincia1,
            this.colFis_Fax1,
            this.colFis_Telefono1,
            this.colRiesgoMax1,
            this.colDescuento1,
            this.colXTipo_IdTipo1,
            this.colFis_Nombre1,
            this.colXCli_IdClienteFact1,
            this.colTipoTarifa1});
			this.gridView2.GridControl = this.gridControl;
			this.gridView2.Name = "gridView2";
			// 
			// colCodigo1
			// 
			this.colCodigo1.Caption = "Codigo";
			this.colCodigo1.FieldName = "Codigo";
			this.colCodigo1.Name = "colCodigo1";
			this.colCodigo1.Visible = true;
			this.colCodigo1.VisibleIndex = 0;
			// 
			// colNombre1
			// 
			this.colNombre1.Caption = "Nombre";
			this.colNombre1.FieldName = "Nombre";
			this.colNombre1.Name = "colNombre1";
			this.colNombre1.Visible = true;
			this.colNombre1.VisibleIndex = 1;
			// 
			// colNif1
			// 
			this.colNif1.Caption = "Nif";
			this.colNif1.FieldName = "Nif";
			this.colNif1.Name = "colNif1";
			this.colNif1.Visible = true;
			this.colNif1.VisibleIndex = 2;
			// 
			// colFechaHora1
			// 
			this.colFechaHora1.Caption = "FechaHora";
			this.colFechaHora1.FieldName = "FechaHora";
			this.colFechaHora1.Name = "colFechaHora1";
			this.colFechaHora1.Visible = true;
			this.colFechaHora1.VisibleIndex = 3;
			// 
			// colVentas1
			// 
			this.colVentas1.Caption = "Ventas";
			this.colVentas1.FieldName = "Ventas";
			this.colVentas1.Name = "colVentas1";
			this.colVentas1.Visible = true;
			this.colVentas1.VisibleIndex = 4;
			// 
			// colPagos1
			// 
			this.colPagos1.Caption = "Pagos";
			this.colPagos1.FieldName = "Pagos";
			this.colPagos1.Name = "colPagos1";
			this.colPagos1.Visible = true;
			this.colPagos1.VisibleIndex = 5;
			// 
			// colSaldoParcial1
			// 
			this.colSaldoParcial1.Caption = "SaldoParcial";
			this.colSaldoParcial1.FieldName = "SaldoParcial";
			this.colSaldoParcial1.Name = "colSaldoParcial1";
			this.colSaldoParcial1.Visible = true;
			this.colSaldoParcial1.VisibleIndex = 6;
			// 
			// colRPendiente1
			// 
			this.colRPendiente1.Caption = "RPendiente";
			this.colRPendiente1.FieldName = "RPendiente";
			this.colRPendiente1.Name = "colRPendiente1";
			this.colRPendiente1.Visible = true;
			this.colRPendiente1.VisibleIndex = 7;
			// 
			// colSaldoTotal1
			// 
			this.colSaldoTotal1.Caption = "SaldoTotal";
			this.colSaldoTotal1.FieldName = "SaldoTotal";
			this.colSaldoTotal1.Name = "colSaldoTotal1";
			this.colSaldoTotal1.Visible = true;
			this.colSaldoTotal1.VisibleIndex = 8;
			// 
			// colPer_Direccion1
			// 
			this.colPer_Direccion1.Caption = "Per_Direccion";
			this.colPer_Direccion1.FieldName = "Per_Direccion";
			this.colPer_Direccion1.Name = "colPer_Direccion1";
			this.colPer_Direccion1.Visible = true;
			this.colPer_Direccion1.VisibleIndex = 9;
			// 
			// colPer_Poblacion1
			// 
			this.colPer_Poblacion1.Caption = "Per_Poblacion";
			this.colPer_Poblacion1.FieldName = "Per_Poblacion";
			this.colPer_Poblacion1.Name = "colPer_Poblacion1";
			this.colPer_Poblacion1.Visible = true;
			this.colPer_Poblacion1.VisibleIndex = 10;
			// 
			// colPer_CodPostal1
			// 
			this.colPer_CodPostal1.Caption = "Per_CodPostal";
			this.colPer_CodPostal1.FieldName = "Per_CodPostal";
			this.colPer_CodPostal1.Name = "colPer_CodPostal1";
			this.colPer_CodPostal1.Visible = true;
			this.colPer_CodPostal1.VisibleIndex = 11;
			// 
			// colPer_Provincia1
			// 
			this.colPer_Provincia1.Caption = "Per_Provincia";
			this.colPer_Provincia1.FieldName = "Per_Provincia";
			this.colPer_Provincia1.Name = "colPer_Provincia1";
			this.colPer_Provincia1.Visible = true;
			this.colPer_Provincia1.VisibleIndex = 12;
			// 
			// colFis_Fax1
			// 
			this.colFis_Fax1.Caption = "Fis_Fax";
			this.colFis_Fax1.FieldName = "Fis_Fax";
			this.colFis_Fax1.Name = "colFis_Fax1";
			this.colFis_Fax1.Visible = true;
			this.colFis_Fax1.VisibleIndex = 13;
			// 
			// colFis_Telefono1
			// 
			this.colFis_Telefono1.Caption = "Fis_Telefono";
			this.colFis_Telefono1.FieldName = "Fis_Telefono";
			this.colFis_Telefono1.Name = "colFis_Telefono1";
			this.colFis_Telefono1.Visible = true;
			this.colFis_Telefono1.VisibleIndex = 14;
			// 
			// colRiesgoMax1
			// 
			this.colRiesgoMax1.Caption = "RiesgoMax";
			this.colRiesgoMax1.FieldName = "RiesgoMax";
			this.colRiesgoMax1.Name = "colRiesgoMax1";
			this.colRiesgoMax1.Visible = true;
			this.colRiesgoMax1.VisibleIndex = 15;
			// 
			// colDescuento1
			// 
			this.colDescuento1.Caption = "Descuento";
			this.colDescuento1.FieldName = "Descuento";
			this.colDescuento1.Name = "colDescuento1";
			this.colDescuento1.Visible = true;
			this.colDescuento1.VisibleIndex = 16;
			// 
			// colXTipo_IdTipo1
			// 
			this.colXTipo_IdTipo1.Caption = "XTipo_IdTipo";
			this.colXTipo_IdTipo1.FieldName = "XTipo_IdTipo";
			this.colXTipo_IdTipo1.Name = "colXTipo_IdTipo1";
			this.colXTipo_IdTipo1.Visible = true;
			this.colXTipo_IdTipo1.VisibleIndex = 17;
			// 
			// colFis_Nombre1
			// 
			this.colFis_Nombre1.Caption = "Fis_Nombre";
			this.colFis_Nombre1.FieldName = "Fis_Nombre";
			this.colFis_Nombre1.Name = "colFis_Nombre1";
			this.colFis_Nombre1.Visible = true;
			this.colFis_Nombre1.VisibleIndex = 18;
			// 
			// colXCli_IdClienteFact1
			// 
			this.colXCli_IdClienteFact1.Caption = "XCli_IdClienteFact";
			this.colXCli_IdClienteFact1.FieldName = "XCli_IdClienteFact";
			this.colXCli_IdClienteFact1.Name = "colXCli_IdClienteFact1";
			this.colXCli_IdClienteFact1.Visible = true;
			this.colXCli_IdClienteFact1.VisibleIndex = 19;
			// 
			// colTipoTarifa1
			// 
			this.colTipoTarifa1.Caption = "TipoTarifa";
			this.colTipoTarifa1.FieldName = "TipoTarifa";
			this.colTipoTarifa1.Name = "colTipoTarifa1";
			this.colTipoTarifa1.Visible = true;
			this.colTipoTarifa1.VisibleIndex = 20;
			// 
			// checkVistaTotal
			// 
			this.checkVistaTotal.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkVistaTotal.AutoSize = true;
			this.checkVistaTotal.Location = new System.Drawing.Point(12, 242);
			this.checkVistaTotal.Name = "checkVistaTotal";
			this.checkVistaTotal.Size = new System.Drawing.Size(76, 17);
			this.checkVistaTotal.TabIndex = 1;
			this.checkVistaTotal.Text = "Vista &Total";
			this.checkVistaTotal.UseVisualStyleBackColor = true;
			this.checkVistaTotal.CheckedChanged += new System.EventHandler(this.checkVistaTotal_CheckedChanged);
			// 
			// BAceptar
			// 
			this.BAceptar.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); ;
			this.BAceptar.Image = (System.Drawing.Image)(eRGenForms.Properties.Resources.x16Aceptar);
			this.BAceptar.Location = new System.Drawing.Point(354, 238);
			this.BAceptar.Name = "BAceptar";
			this.BAceptar.Size = new System.Drawing.Size(80, 23);
			this.BAceptar.TabIndex = 25;
			this.BAceptar.Text = "&Aceptar";
			this.BAceptar.Click += new System.EventHandler(this.BAceptar_Click);
			// 
			// BCancelar
			// 
			this.BCancelar.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); ;
			this.BCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BCancelar.Image = (System.Drawing.Image)(eRGenForms.Properties.Resources.x16Cancelar);
			this.BCancelar.Location = new System.Drawing.Point(440, 238);
			this.BCancelar.Name = "BCancelar";
			this.BCancelar.Size = new System.Drawing.Size(79, 23);
			this.BCancelar.TabIndex = 26;
			this.BCancelar.Text = "&Cancelar";
			this.BCancelar.Click += new System.EventHandler(this.BCancelar_Click);
			// 
			// tmrCloseFilter
			// 
			this.tmrCloseFilter.Interval = 2000;
			this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
			// 
			// FrmBuscarCliente
			// 
			this.AcceptButton = this.BAceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BCancelar;
			this.ClientSize = new System.Drawing.Size(531, 271);
			this.Controls.Add(this.BAceptar);
			this.Controls.Add(this.BCancelar);
			this.Controls.Add(this.checkVistaTotal);
			this.Controls.Add(this.gridControl);
			this.Name = "FrmBuscarCliente";
			this.Text = "eReceta - Selección de Cliente";
			this.Load += new System.EventHandler(this.FrmBuscarCliente_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBuscarCliente_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dSetCliente)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTableComplete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
	}
}
