/*
 * Shows a dialog listing rows read from GRUPOGENERICO into DSArticulos on Load, and lets the user
 * pick one by double-click, Enter, F10 or Aceptar. The picked row's CodigoOficial builds a
 * CMedicineGrupoGenerico, and Receta is passed along when one was given. Typing a letter or digit
 * in the grid opens the auto-filter row, and tmrCloseFilter hides it again after two seconds
 * without keys. CPosition restores the window bounds on Load and saves them on closing. After the
 * dialog closes, callers read OperacionCancelada and ConjuntoSeleccionado.
 */
using valsaVia;
using valsaVia.Configuracion;
using eRGenFunctions;
using System;
using System.Drawing;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace eRGenForms.Busquedas
{
  public partial class SearchFrm_Conjuntos : Form
  {
    #region DECLARACIÓN DE VARIABLES
    /// <summary>
    /// Created in Load. FormClosing saves bounds only when this is non-null, so a failure before
    /// that point skips saving.
    /// </summary>
    CPosition FormPosition;

    System.Data.SqlClient.SqlConnection sqlConn;
    System.Data.SqlClient.SqlCommand sqlCommand;
    System.Data.SqlClient.SqlDataAdapter DAdapter;

    string CadenaConexion;
    string sSQL;
    /// <summary>
    /// Starts true so that closing by any route other than a successful Aceptar reports a cancel.
    /// Only sBtnAceptar_Click sets it false, and only when it gets a non-empty code.
    /// </summary>
    Boolean vOperacionCancelada = true;
    public Boolean OperacionCancelada
    {
      get { return vOperacionCancelada; }
    }

    /// <summary>
    /// Stays null until Aceptar finds a non-empty code. Cancel and the start of each Aceptar reset
    /// it to null.
    /// </summary>
    CMedicineGrupoGenerico Conjunto;
    public CMedicineGrupoGenerico ConjuntoSeleccionado
    {
      get { return Conjunto; }
    }

    /// <summary>
    /// Nullable value. When it has a value, Aceptar uses the CMedicineGrupoGenerico constructor
    /// overload that takes it.
    /// </summary>
    ServicioSaludReceta? Receta = null;
    #endregion

    #region CONSTRUCTORES / DESTRUCTORES
    /// <summary>
    /// A null or empty connection string falls back to the one returned by
    /// GetLastLoginConnectionString.
    /// </summary>
    public SearchFrm_Conjuntos(string CadenaConexion)
    {
      InitializeComponent();
      if (string.IsNullOrEmpty(CadenaConexion))
      {
        this.CadenaConexion = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
      }
      else
      {
        this.CadenaConexion = CadenaConexion;
      }
    }

    /// <summary>
    /// Same fallback as the other constructor, and it also keeps Receta for the selection.
    /// </summary>
    public SearchFrm_Conjuntos(string CadenaConexion, ServicioSaludReceta Receta)
    {
      InitializeComponent();
      if (string.IsNullOrEmpty(CadenaConexion))
      {
        this.CadenaConexion = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
      }
      else
      {
        this.CadenaConexion = CadenaConexion;
      }
      this.Receta = Receta;
    }
    #endregion

    #region MÉTODOS DE EVENTOS DEL GRID DE ARTÍCULOS EN FARMACIA

    private void gViewPreciosMaximos_HiddenEditor(object sender, EventArgs e)
    {
      SameHiddenEditorGridCode(gViewPreciosMaximos);
    }

    private void gViewPreciosMaximos_TopRowChanged(object sender, EventArgs e)
    {
      SameTopRowChangedGridCode(gViewPreciosMaximos);
    }

    private void gridPMaximos_EditorKeyDown(object sender, KeyEventArgs e)
    {
      SameEditorKeyDownGridCode(gViewPreciosMaximos, e);
    }

    private void gridPMaximos_KeyDown(object sender, KeyEventArgs e)
    {
      SameKeyDownMasterGridCode(gViewPreciosMaximos, e);
    }

    private void chkMostrarFiltros_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        gViewPreciosMaximos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Example: a selected CodigoOficial of " 123 " is trimmed to "123", so a conjunto is built and
    /// DialogResult becomes OK. With an empty code (no row, the filter row, or a read error),
    /// Conjunto stays null and the cancel flag stays true.
    /// </summary>
    private void sBtnAceptar_Click(object sender, EventArgs e)
    {
      string CodigoConjunto;
      Conjunto = null;
      vOperacionCancelada = true;
      CodigoConjunto = "";
      GetSelectedData(ref CodigoConjunto);
      CodigoConjunto = CodigoConjunto.Trim();
      if (!string.IsNullOrEmpty(CodigoConjunto))
      {
        if (Receta.HasValue)
        {
          Conjunto = new CMedicineGrupoGenerico(this.CadenaConexion, CodigoConjunto, Receta.Value);
        }
        else
        {
          Conjunto = new CMedicineGrupoGenerico(this.CadenaConexion, CodigoConjunto);
        }
        vOperacionCancelada = false;
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
      }
      // Runs in both cases, so Aceptar always closes the form, even when nothing was chosen.
      this.Close();
    }

    private void sBtnCancelar_Click(object sender, EventArgs e)
    {
      Conjunto = null;
      vOperacionCancelada = true;
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    private void SearchFrm_Conjuntos_FormClosing(object sender, FormClosingEventArgs e)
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

    /// <summary>
    /// F10 or Return accepts, and F9 or Escape cancels. The event args passed on are null, which
    /// the called handlers never read.
    /// </summary>
    private void SearchFrm_Conjuntos_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F10 || e.KeyCode == Keys.Return)
      {
        this.sBtnAceptar_Click(sender, null);
      }
      else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
      {
        this.sBtnCancelar_Click(sender, null);
      }
    }

    /// <summary>
    /// Saved bounds are applied only for the Normal state. A maximized or minimized state restores
    /// just the state.
    /// </summary>
    private void SearchFrm_Conjuntos_Load(object sender, EventArgs e)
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
      {
      }

      // Queries the database only while the table is still empty.
      if (DSArticulos.Tables["TPreciosMaximos"].Rows.Count <= 0)
      {
        try
        {
          Animacion animacion = new Animacion();

          // The animation is shown through ShowThreaded while CargarDSPreciosMaximos runs on this
          // thread. The Sleep keeps it up one more second after loading.
          animacion.ShowThreaded(Animacion.TipoAnimacion.GIF, "Cargando Precios Máximos", "Cargando Precios Máximos...", 0.6, FormStartPosition.CenterScreen, new Point(0, 0));
          CargarDSPreciosMaximos();
          Thread.Sleep(1000);
          if (animacion != null)
          {
            animacion.Close();
            animacion = null;
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Keeps focus following the scroll. With no selection, the top visible row gets focus.
    /// Otherwise focus moves there only when the focused row has scrolled out of view.
    /// </summary>
    private void SameTopRowChangedGridCode(GridView gridView)
    {
      if (gridView.SelectedRowsCount <= 0)
      {
        gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(gridView.TopRowIndex);
      }
      else
      {
        if (gridView.IsRowVisible(gridView.FocusedRowHandle) != RowVisibleState.Visible)
        {
          gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(gridView.TopRowIndex);
        }
      }
    }

    /// <summary>
    /// A letter or digit key shows the filter row if it is hidden and starts the 2000 ms timer. It
    /// then moves focus to row handle -999997, the handle that SameEditorKeyDownGridCode checks.
    /// </summary>
    private void SameKeyDownMasterGridCode(GridView gridView, KeyEventArgs e)
    {
      if (char.IsLetterOrDigit((char)e.KeyValue))
      {
        if (!gridView.OptionsView.ShowAutoFilterRow)
        {
          chkMostrarFiltros.Checked = true;
          tmrCloseFilter.Start();
        }

        if (gridView.FocusedRowHandle != -999997)
        {
          gridView.FocusedRowHandle = -999997;
        }
      }
    }

    /// <summary>
    /// While focus is on handle -999997, Return hides the filter row. Any other key restarts a
    /// running timer, so the row hides two seconds after the last key.
    /// </summary>
    private void SameEditorKeyDownGridCode(GridView gridView, KeyEventArgs e)
    {
      if (gridView.FocusedRowHandle == -999997)
      {
        if (e.KeyCode == Keys.Return)
        {
          chkMostrarFiltros.Checked = false;
        }
        else
        {
          if (tmrCloseFilter.Enabled)
          {
            tmrCloseFilter.Stop();
            tmrCloseFilter.Start();
          }
        }
      }
    }

    /// <summary>
    /// Without a connection string, it reports the error and closes the dialog as canceled, before
    /// any query runs.
    /// </summary>
    private void CargarDSPreciosMaximos()
    {
      if (string.IsNullOrEmpty(CadenaConexion))
      {
        CMessageFunctions.ShowErrorMessage(
          "No se pudo ejecutar la búsqueda de Precios Máximos en la Base de Datos." + "\n\n" +
          "En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
          GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
        sBtnCancelar_Click(null, null);
        return;
      }
      try
      {
        // Reads the rows with IdGrupoGen at or above 500000, ordered by Descripcion. The selected
        // columns match the four columns declared in dtPreciosMaximos.
        sSQL = "SELECT " +
          "IdGrupoGen, Descripcion, PrecioRef, CodigoOficial " + Environment.NewLine +
          "FROM GRUPOGENERICO (NOLOCK) " + Environment.NewLine +
          "WHERE IdGrupoGen >= 500000 " + Environment.NewLine +
          "ORDER BY Descripcion";
        sqlConn = new SqlConnection(CadenaConexion);
        sqlConn.Open();
        sqlCommand = new SqlCommand(sSQL, sqlConn);
        DAdapter = new SqlDataAdapter();
        DAdapter.SelectCommand = sqlCommand;
        // Cleared before Fill so that a reload does not append duplicate rows.
        DSArticulos.Tables["TPreciosMaximos"].Clear();
        DAdapter.Fill(DSArticulos, "TPreciosMaximos");
        sqlConn.Close();

        // An empty result only shows a warning. The form stays open with an empty grid.
        if (DSArticulos.Tables["TPreciosMaximos"].Rows.Count <= 0)
        {
          CMessageFunctions.ShowAlertMessage(
            "No se ha encontrado Ningún Artículo en la Base de Datos.",
            GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
        }
        gridPMaximos.Focus();
      }
      catch (Exception Excep)
      {
        sqlConn.Close();
        CMessageFunctions.ShowErrorMessage(
          "Error Inesperado al Intentar Obtener los Artículos de la Base de Datos." + "\n\n" +
          "Ocurrió un Error al Obtener los Precios Máximos de la Base de Datos." + "\n" + "Error Ocurrido:" + "\n" + Excep.Message,
          GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos");
        // A query failure closes the dialog as canceled after the message.
        sBtnCancelar_Click(null, null);
      }
      finally
      {
        sqlConn.Close();
        sqlCommand = null;
        DAdapter = null;
      }
    }

    /// <summary>
    /// After an editor hides, focus goes back to the first row, if the view has one.
    /// </summary>
    private void SameHiddenEditorGridCode(GridView gView)
    {
      if (gView.IsEmpty)
        return;
      if (!(gView.IsValidRowHandle(0)))
        return;
      gView.FocusedRowHandle = 0;
    }

    /// <summary>
    /// Reads only the first selected row. The filter row, an empty view or an exception leave the
    /// code as "". It returns CodigoOficial, not IdGrupoGen.
    /// </summary>
    private void GetSelectedData(ref string CodigoConjunto)
    {
      CodigoConjunto = "";
      try
      {
        if (!gViewPreciosMaximos.IsEmpty)
        {
          int[] rows = gViewPreciosMaximos.GetSelectedRows();
          if (rows.Length > 0)
          {
            if (!gViewPreciosMaximos.IsFilterRow(rows[0]))
            {
              System.Data.DataRow rowData = gViewPreciosMaximos.GetDataRow(rows[0]);
              CodigoConjunto = rowData[dColHomCodigoOficial].ToString();
            }
          }
        }
      }
      catch (Exception Excep)
      {
        CMessageFunctions.ShowErrorMessage(
          "Error Inesperado al Intentar Obtener el Conjunto Seleccionado." + "\n\n" +
          "Ocurrió un Error al Tratar de Obtener el Conjunto Seleccionado de la Lista." + "\n" + "Error Ocurrido:" + "\n" + Excep.Message,
          GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener el Conjunto");
      }
    }

    /// <summary>
    /// Acts as a one-shot: each start hides the filter row once and then stops the timer.
    /// </summary>
    private void tmrCloseFilter_Tick(object sender, EventArgs e)
    {
      if (chkMostrarFiltros.Checked)
      {
        chkMostrarFiltros.Checked = false;
      }
      tmrCloseFilter.Stop();
    }

    /// <summary>
    /// Double-click behaves exactly like the Aceptar button.
    /// </summary>
    private void gridPMaximos_DoubleClick(object sender, EventArgs e)
    {
      sBtnAceptar_Click(sender, null);
    }
    #endregion
  }
}
