/*
 * Handles the pending-prescriptions and performed-dispensations tabs of the main form. Medicine
 * codes typed or scanned into the prescriptions grid are translated, shortened and validated in
 * place. Rows can be prepared or cleared for dispensing one at a time or in bulk, and performed
 * dispensations can be annulled in full or by selection. Prepare and clear work on DataRows of
 * TPrescripciones and map each row back to a grid handle, so the change goes through
 * LaunchCellValueChanged the way a cell edit does. Most methods catch their own exceptions and log
 * them through EventRegister instead of letting them reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using valsaVia;
using eRGenFunctions;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Drawing;

using eRGenForms.Clases;
using DevExpress.XtraEditors;
using PrintUtilsNet;

namespace eRGenForms.Plantillas
{
  public partial class Frm_Principal : Form
  {
    #region LecturaLectorCodigosGrid

    /// <summary>
    /// Acts only while a cell editor of the pending grid is open, and rewrites the editor text in
    /// place so the editor commits the normalised code. The order matters: the synonym is
    /// translated first, so a synonym that resolves to a 13+ character code is also shortened
    /// before validation. An invalid code leaves the editor open on the same cell with empty text,
    /// while a valid or empty one moves on through SelectNextRow.
    /// </summary>
    private void TratarCodigoMedicamentoGrid()
    {
      if (gViewPrescPendientes.IsEditing)
      {
        //----------------------------
        //Si el Código está Vacío.
        //----------------------------
        if (string.IsNullOrEmpty(gViewPrescPendientes.ActiveEditor.Text))
        {
          // An empty code is not an error. The editor is closed without validation and focus moves
          // on, so the user can skip a row with an empty read.
          gViewPrescPendientes.CloseEditor();
          XtraGridUtils.SelectNextRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name, true);
          return;
        }

        //----------------------------
        //Si el Código NO está Vacío.
        //----------------------------
        EventRegister(RegisterType.Suceso, null, null, null, "Introducido Código de Medicamento en el Grid de Prescripciones.", new string[] { "Código:" + gViewPrescPendientes.ActiveEditor.Text }, null);

        //------------------------------------------------
        //Traducimos el Código, en caso de que sea un Sinónimo.
        //------------------------------------------------
        gViewPrescPendientes.ActiveEditor.Text = CBDFarmatic.GetCodeFromSinonimo(gViewPrescPendientes.ActiveEditor.Text, Configuracion.Parametros.CadenaConexionBD);

        //----------------------------
        //Si es un código "largo" de 13 dígitos, nos quedamos con los 6 dígitos que empiezan en la posición 6.
        //----------------------------
        if (gViewPrescPendientes.ActiveEditor.Text.Length >= 13)
        {
          // Example: "1112223334445" keeps indexes 6 to 11, giving "333444". The first six
          // characters and everything from index 12 on are dropped. Codes shorter than 13
          // characters pass through unchanged.
          gViewPrescPendientes.ActiveEditor.Text = gViewPrescPendientes.ActiveEditor.Text.Substring(6, 6);
        }

        //----------------------------
        //Comprobamos que el Código sea Correcto.
        //----------------------------
        if (!CValidaciones.IsValidMedicineCode(gViewPrescPendientes.ActiveEditor.Text))
        {
          CMessageFunctions.ShowErrorMessage("Código de Medicamento NO Válido." +
                                             "\n\n" +
                                             "El Código de Medicamento '" + gViewPrescPendientes.ActiveEditor.Text + "' NO es un Código de Medicamento Válido."
                                             , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código NO Válido");

          // Clearing the text without closing the editor keeps focus on the same cell, so the next
          // read replaces the rejected code.
          EventRegister(RegisterType.ErrorGeneral, null, null, null, "Cancelada la Introducción del Código. El Código NO es Válido.", null, null);
          gViewPrescPendientes.ActiveEditor.Text = "";
          return;
        }

        //----------------------------
        //Pasamos a la siguiente Columna.
        //----------------------------
        XtraGridUtils.SelectNextRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name, true);
      }
    }
    /// <summary>
    /// Runs whenever the grid's editor is hidden, but resets the three grid-reading fields only
    /// when the focused column is gColCodigoDispensado, so each new edit of that column starts with
    /// a fresh flag, tick and repetition count.
    /// </summary>
    private void gViewPrescPendientes_HiddenEditor(object sender, EventArgs e)
    {
      if (gViewPrescPendientes.FocusedColumn.Name == "gColCodigoDispensado")
      {
        LecturaLectorGrid = false;
        LastTickGrid = 0;
        RepeticionesGrid = 0;
      }
    }

    #endregion


    #region Almacén de Prescripciones

    /// <summary>
    /// Any row deleted from the prescriptions table clears the medicine and prescription info
    /// panels and refreshes the counter, since the deleted row may have been the one displayed.
    /// </summary>
    private void TPrescripciones_RowDeleted(object sender, DataRowChangeEventArgs e)
    {
      CleanInfoMedicine();
      LimpiarInformacionPrescripcion();
      ActualizarContadorPrescripciones();
    }

    #endregion


    #region FocusInGrid

    /// <summary>
    /// Picks where focus goes according to what is loaded. With no prescriptions and no loaded
    /// codes, if the reader box is empty and the dispensation code list has items, the first of
    /// them is copied into txtBoxLector01 and loaded through sBtnAdd_Click. Otherwise the reader
    /// box is focused. With codes loaded but no prescriptions, the first code is selected and the
    /// delete button focused. With prescriptions present, the first row is selected if nothing is.
    /// </summary>
    private void SetFocusInPrescripciones()
    {
      try
      {
        if (DSReceta.Tables["TPrescripciones"].Rows.Count <= 0)
        {
          if (listBoxPCodigos.ItemCount <= 0)
          {
            if (string.IsNullOrEmpty(txtBoxLector01.Text) && listBoxDCodigos.ItemCount > 0)
            {
              txtBoxLector01.Text = listBoxDCodigos.Items[0].ToString();
              sBtnAdd_Click(null, EventArgs.Empty);
            }
            else
            {
              txtBoxLector01.SelectAll();
              txtBoxLector01.Focus();
            }
          }
          else
          {
            listBoxPCodigos.SelectedIndex = 0;
            sBtnDelete.Focus();
          }
        }
        else
        {
          if (gViewPrescPendientes.SelectedRowsCount <= 0)
          {
            XtraGridUtils.SelectRowByHandle(gViewPrescPendientes, gViewPrescPendientes.GetRowHandle(0), "gColCodigoDispensado", false);
            // Selecting by handle alone does not raise the view's selection event, so it is raised
            // explicitly to refresh whatever depends on the selected prescription.
            LaunchSelectionChanged();
          }
          txtBoxLectorCarga.SelectAll();
          txtBoxLectorCarga.Focus();
        }
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "SetFocusInPrescripciones", "Error Inesperado al Tratar de Establecer el Foco en la Pestaña de las Prescripciones Pendientes.", null, ex);
      }
    }

    #endregion


    #region Información Medicamenton Prescripciones

    /// <summary>
    /// Resets both the text and the colour of the four value labels. Callers rely on the colour
    /// reset so a warning colour from an earlier medicine does not carry over.
    /// </summary>
    private void CleanInfoMedicine()
    {
      try
      {
        lblInfoSel02.Text = GlobalProperties.STR_NOINFO_TEXT;
        lblInfoSel04.Text = GlobalProperties.STR_NOINFO_TEXT;
        lblInfoSel06.Text = GlobalProperties.STR_NOINFO_TEXT;
        lblInfoSel08.Text = GlobalProperties.STR_NOINFO_TEXT;

        lblInfoSel02.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
        lblInfoSel04.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
        lblInfoSel06.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
        lblInfoSel08.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "CleanInfoMedicine", "Error al Tratar de Limpiar la Información de la Prescripción Recuperada de la B.D.", null, ex);
      }
    }
    /// <summary>
    /// All four values arrive as strings. Each one shows STR_NOINFO_TEXT when empty. Expiry, price
    /// and stock are each parsed separately, so a bad value in one leaves the others shown.
    /// </summary>
    private void LoadInfoMedicineSelected(string Codigo, string Caducidad, string PVP, string Stock)
    {
      try
      {
        // Clearing first means a value that later fails to parse stays as STR_NOINFO_TEXT with the
        // normal colour.
        CleanInfoMedicine();

        //----------------------------
        //Código
        //----------------------------
        lblInfoSel02.Text = !string.IsNullOrEmpty(Codigo) ? Codigo : GlobalProperties.STR_NOINFO_TEXT;


        //----------------------------
        //Fecha de Caducidad
        //----------------------------
        lblInfoSel04.Text = !string.IsNullOrEmpty(Caducidad) ? Caducidad : GlobalProperties.STR_NOINFO_TEXT;
        try
        {
          // Parsed with the current culture. A value that does not parse is silently ignored and
          // keeps the normal colour, but the raw text is still shown.
          DateTime dtCaducidad = Convert.ToDateTime(Caducidad);
          // The comparison includes the time of day: a date-only value for today is midnight,
          // which is already <= Now, so a medicine expiring today is marked with the error colour.
          if (dtCaducidad <= DateTime.Now)
          {
            lblInfoSel04.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_ERROR;
          }
        }
        catch { }


        //----------------------------
        //P.V.P.
        //----------------------------
        try
        {
          if (!string.IsNullOrEmpty(PVP))
          {
            decimal nPVP = Convert.ToDecimal(PVP);
            // Group and decimal separators come from the current culture. For example, 1234.5
            // shows as "1.234,50 €" under a Spanish culture. A parse failure is logged and the
            // label keeps STR_NOINFO_TEXT.
            lblInfoSel06.Text = nPVP.ToString("#,##0.00 €");
          }
          else
          {
            lblInfoSel06.Text = GlobalProperties.STR_NOINFO_TEXT;
          }
        }
        catch (Exception ex)
        {
          EventRegister(RegisterType.ErrorInesperado, null, null, "LoadInfoMedicineSelected", "Error al Tratar de Formatear el P.V.P. de la Prescripción Seleccionada.", null, ex);
        }


        //----------------------------
        //Stock
        //----------------------------
        try
        {
          if (!string.IsNullOrEmpty(Stock))
          {
            int nStock = Convert.ToInt32(Stock);
            // The label shows the original string, not the parsed number, plus " Und.". Example:
            // "0" shows "0 Und." in the error colour. A non-integer such as "1.5" throws, so the
            // label stays at STR_NOINFO_TEXT and the error is logged.
            lblInfoSel08.Text = Stock + " Und.";
            if (nStock <= 0)
            {
              lblInfoSel08.ForeColor = GlobalProperties.COLOR_INFO_MEDICINE_ERROR;
            }
          }
          else
          {
            lblInfoSel08.Text = GlobalProperties.STR_NOINFO_TEXT;
          }
        }
        catch (Exception ex)
        {
          EventRegister(RegisterType.ErrorInesperado, null, null, "LoadInfoMedicineSelected", "Error al Tratar de Formatear el Stock de la Prescripción Seleccionada.", null, ex);
        }
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "LoadInfoMedicineSelected", "Error al Tratar de Cargar la Información de la Prescripción, Recuperada de la B.D.", null, ex);
      }
    }

    private void LimpiarInformacionPrescripcion()
    {
    }
    private void LoadInfoPrescripcion(ref DataRow row)
    {
    }

    #endregion


    #region Preparar Prescripciones (Relativo a la Dispensación)

    /// <summary>
    /// Returns false for an empty view or an invalid handle instead of throwing, so callers can
    /// pass any handle, including one from an empty grid.
    /// </summary>
    private bool IsRowReadyForDispensacion(int RowHandle)
    {
      bool bReady = false;

      try
      {
        if (!gViewPrescPendientes.IsEmpty &&
            gViewPrescPendientes.IsValidRowHandle(RowHandle))
        {
          DataRow row = gViewPrescPendientes.GetDataRow(RowHandle);
          bReady = IsRowReadyForDispensacion(row);
          row = null;
        }
      }
      catch (Exception ex)
      {
        bReady = false;
        EventRegister(RegisterType.ErrorInesperado, null, null, "IsRowReadyForDispensacion", "Error al Determinar si la Fila con el índice especificado está Preparada para ser Dispensada.",
                      (new string[] { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescPendientes.RowCount.ToString() }), ex);
      }

      return bReady;
    }
    /// <summary>
    /// A row is ready only if CodigoDispensado is non-empty and UnidadesDispensado parses to more
    /// than zero. A DBNull column converts to "" and so counts as empty. Example: code "333444"
    /// with units "" gives 0 units, so the result is false. Any conversion error also yields false.
    /// </summary>
    private bool IsRowReadyForDispensacion(DataRow row)
    {
      bool bReady = false;

      try
      {
        string sCodDisp = row["CodigoDispensado"].ToString();
        int nUndDisp = string.IsNullOrEmpty(row["UnidadesDispensado"].ToString()) ? 0 : Convert.ToInt32(row["UnidadesDispensado"].ToString());

        bReady = (!string.IsNullOrEmpty(sCodDisp) && nUndDisp > 0);
      }
      catch (Exception ex)
      {
        bReady = false;
        EventRegister(RegisterType.ErrorInesperado, null, null, "IsRowReadyForDispensacion", "Error al Determinar si la Fila con el ID. Prescripción '" + row["IDPrescripcion"].ToString() + "' está Preparada para ser Dispensada.", null, ex);
      }

      return bReady;
    }

    private void SetRowReadyForDispensacion(int RowHandle)
    {
      try
      {
        if (!gViewPrescPendientes.IsEmpty &&
            gViewPrescPendientes.IsValidRowHandle(RowHandle))
        {
          DataRow row = gViewPrescPendientes.GetDataRow(RowHandle);
          SetRowReadyForDispensacion(ref row);
          row = null;
        }
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowReadyForDispensacion", "Error al Preparar para Dispensar la Fila con el índice especificado.",
                      (new string[] { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescPendientes.RowCount.ToString() }), ex);
      }
    }
    /// <summary>
    /// Does nothing for rows already ready. Otherwise only ordinary prescriptions are auto-prepared
    /// by copying the prescribed code into the dispensed code. Magistral formulas and
    /// active-ingredient prescriptions just show an alert. Because the magistral check comes first,
    /// a row flagged as both gets the magistral message. A DBNull flag makes the bool cast throw,
    /// which is caught and logged.
    /// </summary>
    private void SetRowReadyForDispensacion(ref DataRow row)
    {
      try
      {
        if (!IsRowReadyForDispensacion(row))
        {
          if (!(bool)row["EsPrincipioActivo"] && !(bool)row["EsFormulaMagistral"])
          {
            row["CodigoDispensado"] = row["CodigoPrescrito"];

            // The row's index in TPrescripciones is turned into the view's handle, because sorting
            // or filtering can make the grid handle differ from the table index.
            int nHandle = gViewPrescPendientes.GetRowHandle(DSReceta.Tables["TPrescripciones"].Rows.IndexOf(row));
            // The copied code is routed through LaunchCellValueChanged on gColCodigoDispensado, so
            // the same handling as a typed code runs instead of only the raw column assignment.
            LaunchCellValueChanged(nHandle, "gColCodigoDispensado", row["CodigoDispensado"].ToString());
          }
          else if ((bool)row["EsFormulaMagistral"])
          {
            CMessageFunctions.ShowAlertMessage("La Prescripción Seleccionada NO se puede Preparar Automáticamente para ser Dispensada.\n\n" +
                                               "La Prescripción seleccionada está Prescrita por Fórmula Magistral.\n" +
                                               "Tendrá que cargar el Medicamento a Dispensar deseado de Forma Manual (Pulsar F5)."
                                               , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No se puede Preparar");
          }
          else
          {
            CMessageFunctions.ShowAlertMessage("La Prescripción Seleccionada NO se puede Preparar Automáticamente para ser Dispensada.\n\n" +
                                               "La Prescripción seleccionada está Prescrita por Principio Activo.\n" +
                                               "Utilice las Funciones de Sustitución para cargar el Medicamento a Dispensar deseado (Pulsar F5)."
                                               , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No se puede Preparar");
          }
        }
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowReadyForDispensacion", "Error al Preparar para Dispensar la Fila con el Identificador '" + row["IDPrescripcion"].ToString() + "'.", null, ex);
      }
    }

    private void SetRowUnReadyForDispensacion(int RowHandle)
    {
      try
      {
        if (!gViewPrescPendientes.IsEmpty &&
            gViewPrescPendientes.IsValidRowHandle(RowHandle))
        {
          DataRow row = gViewPrescPendientes.GetDataRow(RowHandle);
          SetRowUnReadyForDispensacion(ref row);
          row = null;
        }
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowUnReadyForDispensacion", "Error al DesPreparar para No ser Dispensada la Fila con el índice especificado.",
                      (new string[] { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescPendientes.RowCount.ToString() }), ex);
      }
    }
    /// <summary>
    /// Clears the dispensing data with LimpiarInfoMedicamentoADispensar, then reports an empty
    /// dispensed code through LaunchCellValueChanged so the grid-side handling matches a user
    /// clearing the cell.
    /// </summary>
    private void SetRowUnReadyForDispensacion(ref DataRow row)
    {
      try
      {
        LimpiarInfoMedicamentoADispensar(ref row);

        int nHandle = gViewPrescPendientes.GetRowHandle(DSReceta.Tables["TPrescripciones"].Rows.IndexOf(row));
        LaunchCellValueChanged(nHandle, "gColCodigoDispensado", "");
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowUnReadyForDispensacion", "Error al DesPreparar para No poder ser Dispensada la Fila con el Identificador '" + row["IDPrescripcion"].ToString() + "'.", null, ex);
      }
    }

    /// <summary>
    /// Selects the rows whose IsRowReady column is False into an array before the loop, so rows
    /// changing state while being prepared do not alter the iteration. Errors in individual rows
    /// are caught and logged inside SetRowReadyForDispensacion, so this catch only sees failures
    /// outside them. Alerts for non-automatic rows appear once per such row.
    /// </summary>
    private void SetAllRowsReady()
    {
      Animacion f_Animacion = new Animacion();
      DataRow[] daRowsPendientes = null;
      try
      {
        f_Animacion.ShowThreaded(Animacion.TipoAnimacion.ProcessingInfo, "Preparando Prescripciones", "Preparando Prescripciones de la Lista...", 85, FormStartPosition.CenterScreen);

        daRowsPendientes = dTPrescripciones.Select("IsRowReady = False");
        int nMax = daRowsPendientes.Length;
        for (int i = 0; i < nMax; i++)
        {
          // Integer percentage of rows already processed. Example: with 4 rows the bar shows 0,
          // 25, 50 and 75. With no rows the loop never runs, so there is no division by zero.
          int nPerc = (i * 100) / nMax;
          f_Animacion.ActualizarMensaje("Preparando Prescripción " + i.ToString() + " de " + nMax.ToString(), (short)nPerc);
          SetRowReadyForDispensacion(ref daRowsPendientes[i]);
        }
      }
      catch (Exception ex)
      {
        if (f_Animacion != null) f_Animacion.Close();
        CMessageFunctions.ShowErrorMessage("Error al Preparar las Prescripciones para ser Dispensadas.\n\n" +
                                           "Ocurrió el Siguiente Error al Tratar de Preparar las Prescripciones: \n" +
                                           ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Preparar las Prescripciones");
      }
      finally
      {
        // The progress window is closed in finally so it does not remain on screen when the loop
        // ends or throws.
        if (f_Animacion != null) f_Animacion.Close();
        daRowsPendientes = null;
      }
    }
    /// <summary>
    /// Mirror of SetAllRowsReady: takes a snapshot of the rows with IsRowReady = True and clears
    /// each one through SetRowUnReadyForDispensacion, showing progress the same way.
    /// </summary>
    private void SetAllRowsUnReady()
    {
      Animacion f_Animacion = new Animacion();
      DataRow[] daRowsPendientes = null;
      try
      {
        f_Animacion.ShowThreaded(Animacion.TipoAnimacion.ProcessingInfo, "Limpiando Prescripciones", "Limpiando Prescripciones de la Lista...", 85, FormStartPosition.CenterScreen);

        daRowsPendientes = dTPrescripciones.Select("IsRowReady = True");
        int nMax = daRowsPendientes.Length;
        for (int i = 0; i < nMax; i++)
        {
          int nPerc = (i * 100) / nMax;
          f_Animacion.ActualizarMensaje("Limpiando Prescripción " + i.ToString() + " de " + nMax.ToString(), (short)nPerc);
          SetRowUnReadyForDispensacion(ref daRowsPendientes[i]);
        }
      }
      catch (Exception ex)
      {
        if (f_Animacion != null) f_Animacion.Close();
        CMessageFunctions.ShowErrorMessage("Error al Limpiar la Parte de Dispensación de las Prescripciones.\n\n" +
                                           "Ocurrió el Siguiente Error al Tratar de Limpiar las Prescripciones: \n" +
                                           ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Limpiar las Prescripciones");
      }
      finally
      {
        if (f_Animacion != null) f_Animacion.Close();
        daRowsPendientes = null;
      }
    }

    #endregion


    #region SimpleButton EVENTS

    /// <summary>
    /// Resets the dispensations tab: empties the TDispensaciones table, its info panel and the
    /// dispensation code list before refocusing, so no leftover code is picked up again by
    /// SetFocusInPrescripciones.
    /// </summary>
    private void sBtnLimpiarRD_Click(object sender, EventArgs e)
    {
      try
      {
        DSReceta.Tables["TDispensaciones"].Clear();

        LimpiarInformacionDispensacion();
        listBoxDCodigos.Items.Clear();

        SetFocusInDispensaciones();
        EventRegister(RegisterType.Suceso, null, null, null, "Limpiada y Reiniciada la Pestaña de Dispensaciones Realizadas.", null, null);
      }
      catch (Exception ex)
      {
        EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnLimpiarRD_Click", "Error al Intentar Reiniciar la Pestaña de Dispensaciones Realizadas.", null, ex);
      }
    }

    #endregion


    #region Lector de Códigos Grupales Disp ENTER Key Support

    /// <summary>
    /// Only Enter typed while IsReadingFromScanner is false is handled here. An empty box does
    /// nothing, but Enter is still suppressed. SuppressKeyPress stops the key from also reaching
    /// the text box.
    /// </summary>
    private void txtBoxLector02_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return && !txtBoxLector02.IsReadingFromScanner)
      {
        if (!string.IsNullOrEmpty(txtBoxLector02.Text))
        {
          // Passing null as EventArgs is accepted because sBtnAddD_Click ignores its arguments.
          sBtnAddD_Click(sender, null);
        }
        e.SuppressKeyPress = true;
      }
    }

    #endregion


    #region AddDelRefresh Grupo de Códigos a Dispensar

    private void sBtnAddD_Click(object sender, EventArgs e)
    {
      LoadGroupCodeDisp();
    }
    private void sBtnRefreshD_Click(object sender, EventArgs e)
    {
      RefreshLoadedDipsGroupCodes();
    }
    private void sBtnDeleteD_Click(object sender, EventArgs e)
    {
      UnLoadGroupCodeDisp();
    }

    #endregion


    //--------------------------------------------
    //EVENTOS Opciones Dispensaciones Realizadas
    //--------------------------------------------

    #region Anular Todas

    private void sBtnAnularTodas_Click(object sender, EventArgs e)
    {
      // Checked before the try, so a failed prerequisite returns without logging the attempt here.
      if (!PreRequisitosCompletos(true)) return;

      try
      {
        // The total is the view's row count, while the prepared set comes from the table filtered
        // by SQL_DISPENSACIONES_PREPARADAS. The confirmation below compares these two numbers.
        int nTotalDispensaciones = gViewPrescDispensadas.RowCount;
        DataRow[] foundAnular = DSReceta.Tables["TDispensaciones"].Select(SQL_DISPENSACIONES_PREPARADAS);
        int nTotalDispensacionesPreparadas = foundAnular.Length;

        EventRegister(RegisterType.Suceso, null, null, "sBtnAnularTodas_Click", "Se va a tratar de Anular Todas las Dispensaciones que estén preparadas para ser Anuladas.",
                      (new string[] { "Dispensaciones Totales:" + nTotalDispensaciones.ToString(), "Dispensaciones Preparadas para ser Anuladas:" + nTotalDispensacionesPreparadas.ToString() }), null);


        //-----------------------------------------------------
        //Chequear que hay Dispensaciones Preparadas para Anular.
        //-----------------------------------------------------
        if (nTotalDispensacionesPreparadas <= 0)
        {
          CMessageFunctions.ShowAlertMessage("No hay Ninguna Dispensación de la Lista que esté Preparada para ser Anulada.\n\n" +
                                             "Por Favor, Revise los Datos de las Distintas Dispensaciones y Corrija esta Situación."
                                             , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones Preparadas");
          EventRegister(RegisterType.ErrorGeneral, null, null, null, "Cancelada la Dispensación. No hay Dispensaciones Preparadas para ser Anuladas.", null, null);
          return;
        }

        //- Si hay Dispensaciones que no están Listas para Anular.        
        if (nTotalDispensacionesPreparadas < nTotalDispensaciones)
        {
          if (!CMessageFunctions.ShowAskingMessage("En la Lista existen Dispensaciones que No están Preparadas para su Anulación.\n\n" +
                                                   "De las " + nTotalDispensaciones.ToString() + " Dispensaciones Totales, " + nTotalDispensacionesPreparadas.ToString() + " están Preparadas para ser Anuladas.\n" +
                                                   "¿Desea Continuar con la Anulación de las que Sí lo están?"
                                                   , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Dispensaciones No Preparadas"))
          {
            EventRegister(RegisterType.ErrorGeneral, null, null, null, "Anulación Cancelada por el Usuario. Habían Dispensaciones que no estaban Preparadas para ser Dispensadas.", null, null);
            return;
          }
        }


        int nAnuladas = 0;
        int nErroneas = 0;
        string sError = "";
        // Only the prepared rows are sent. The call fills the annulled and rejected counts and the
        // error code, and its bool result picks which message path runs.
        bool bRes = AnularDispensacionesRealizadas(foundAnular, ref nAnuladas, ref nErroneas, ref sError);
        if (bRes)
        {
          EventRegister(RegisterType.Suceso, null, null, "sBtnAnularTodas_Click", "Anulación Realizada con éxito.",
                        (new string[] { "Dispensaciones Totales:" + nTotalDispensaciones.ToString(), "Dispensaciones Preparadas para ser Anuladas:" + nTotalDispensacionesPreparadas.ToString(), "Dispensaciones Anuladas con éxito:" + nAnuladas.ToString(), "Anulaciones Rechazadas por el Servicio:" + nErroneas.ToString() }), null);

          GestionarMensajeAnulacion(nAnuladas, nErroneas);
        }
        else
        {
          // On failure the raw error code is logged through DescripcionErrorEReceta and then
          // handed to GestionarError for the user message.
          EventRegister(RegisterType.ErrorGeneral, null, null, "sBtnAnularTodas_Click", "Anulación NO Realizada.", (new string[] { "Error en Anulación:" + DescripcionErrorEReceta(sError) }), null);
          GestionarError(sError);
        }

        // After annulling, the selection is reset to the first remaining row and the selection
        // event is raised explicitly, so the details shown match a row that still exists.
        if (gViewPrescDispensadas.SelectedRowsCount > 0) gViewPrescDispensadas.ClearSelection();
        if (dTDispensaciones.Rows.Count > 0)
        {
          XtraGridUtils.SelectRowByHandle(gViewPrescDispensadas, gViewPrescDispensadas.GetRowHandle(0), gColDCodigoDispensado.Name, false);
          LaunchDispSelectionChanged();
        }

        SetFocusInDispensaciones();
      }
      catch (Exception ex)
      {
        CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Tratar de Anular las Dispensaciones." +
                                           "\n\nError Ocurrido:" +
                                           "\n" + ex.Message,
                                           GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en Anulación");
        EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnAnularTodas_Click", "Error Inesperado al tratar de Anular Toda la Lista de Dispensaciones.", null, ex);
      }
    }

    #endregion


    #region Anular Selección

    /// <summary>
    /// Same sequence as sBtnAnularTodas_Click, but limited to the selected rows: an empty selection
    /// stops with an info message, and the prepared rows come from
    /// DispensacionesSeleccionadasPreparadas.
    /// </summary>
    private void sBtnAnularSeleccion_Click(object sender, EventArgs e)
    {
      if (!PreRequisitosCompletos(true)) return;

      try
      {
        #region Chequeos Previos
        //-----------------------------------------------------
        //Chequear que hay Dispensaciones Seleccionadas y Preparadas para Anular.
        //-----------------------------------------------------
        if (gViewPrescDispensadas.SelectedRowsCount <= 0)
        {
          CMessageFunctions.ShowInfoMessage("No hay Dispensaciones Seleccionadas en la Lista." +
                                            "\n\n" +
                                            "Si desea utilizar esta Opción, Por favor, Seleccione Primero las Dispensaciones deseadas.",
                                            GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones Seleccionadas");
          return;
        }

        int nTotalDispensaciones = gViewPrescDispensadas.RowCount;
        int nTotalDispensacionesSeleccionadas = gViewPrescDispensadas.SelectedRowsCount;
        DataRow[] foundAnular = DispensacionesSeleccionadasPreparadas();
        int nTotalDispensacionesPreparadas = foundAnular.Length;

        EventRegister(RegisterType.Suceso, null, null, "sBtnAnularSeleccion_Click", "Se va a tratar de Anular Todas las Dispensaciones Seleccionadas que estén preparadas para ser Anuladas.",
                      (new string[] { "Dispensaciones Totales:" + nTotalDispensaciones.ToString(), "Dispensaciones Seleccionadas:" + nTotalDispensacionesSeleccionadas.ToString(), "Dispensaciones Preparadas para ser Anuladas:" + nTotalDispensacionesPreparadas.ToString() }), null);

        //-----------------------------------------------------
        //Chequear que hay Dispensaciones Seleccionadas Preparadas para Anular.
        //-----------------------------------------------------
        if (nTotalDispensacionesPreparadas <= 0)
        {
          CMessageFunctions.ShowAlertMessage("No hay Ninguna Dispensación entre las Seleccionadas que esté Preparada para ser Anulada.\n\n" +
                                             "Por Favor, Revise los Datos de las Distintas Dispensaciones y Corrija esta Situación."
                                             , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones Preparadas");
          return;
        }

        //- Si hay Dispensaciones que no están Listas para Anular.        
        if (nTotalDispensacionesPreparadas < nTotalDispensacionesSeleccionadas)
        {
          if (!CMessageFunctions.ShowAskingMessage("Entre las Dispensaciones Seleccionadas existen Dispensaciones que no están Preparadas para su Anulación.\n\n" +
                                                   "De las " + nTotalDispensacionesSeleccionadas.ToString() + " Dispensaciones Seleccionadas, " + nTotalDispensacionesPreparadas.ToString() + " están Preparadas para ser Anuladas.\n" +
                                                   "¿Desea Continuar con la Anulación de las que Sí lo están?"
                                                   , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Dispensaciones No Preparadas"))
          {
            EventRegister(RegisterType.ErrorGeneral, null, null, null, "Anulación Cancelada por el Usuario. Habían Dispensaciones Seleccionadas que no estaban Preparadas para ser Anuladas.", null, null);
            return;
          }
        }
        #endregion Chequeos Previos

        int nAnuladas = 0;
        int nErroneas = 0;
        string sError = "";
        bool bRes = AnularDispensacionesRealizadas(foundAnular, ref nAnuladas, ref nErroneas, ref sError);
        if (bRes)
        {
          EventRegister(RegisterType.Suceso, null, null, "sBtnAnularSeleccion_Click", "Anulación Realizada con éxito.",
                        (new string[] { "Dispensaciones Seleccionadas:" + nTotalDispensacionesSeleccionadas.ToString(), "Dispensaciones Preparadas para ser Anuladas:" + nTotalDispensacionesPreparadas.ToString(), "Dispensaciones Anuladas con éxito:" + nAnuladas.ToString(), "Anulaciones Rechazadas por el Servicio:" + nErroneas.ToString() }), null);

          GestionarMensajeAnulacion(nAnuladas, nErroneas);
        }
        else
        {
          EventRegister(RegisterType.ErrorGeneral, null, null, "sBtnAnularSeleccion_Click", "Anulación NO Realizada.", (new string[] { "Error en Anulación:" + DescripcionErrorEReceta(sError) }), null);
          GestionarError(sError);
        }

        if (gViewPrescDispensadas.SelectedRowsCount > 0) gViewPrescDispensadas.ClearSelection();
        if (dTDispensaciones.Rows.Count > 0)
        {
          XtraGridUtils.SelectRowByHandle(gViewPrescDispensadas, gViewPrescDispensadas.GetRowHandle(0), gColDCodigoDispensado.Name, false);
          LaunchDispSelectionChanged();
        }

        SetFocusInDispensaciones();
      }
      catch (Exception ex)
      {
        CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Tratar de Anular las Dispensaciones." +
                                           "\n\nError Ocurrido:" +
                                           "\n" + ex.Message,
                                           GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en Anulación");
        EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnAnularSeleccion_Click", "Error Inesperado al tratar de Anular las Dispensaciones Seleccionadas de la Lista.", null, ex);
      }
    }

    #endregion


    #region Imprimir Todas / Ticket

    private void sBtnPrinterD_Click(object sender, EventArgs e)
    {
      EventRegister(RegisterType.Suceso, null, null, null, "Se van a Imprimir Todas las Dispensaciones de la Lista.", null, null);
      ImprimirDispensaciones(ModoImpresionExt.Todas);
    }

    #endregion


    #region Detalle

    private void sBtnDetailD_Click(object sender, EventArgs e)
    {
      CMessageFunctions.ShowInfoMessage("No está Implementado todavía.", "Información");
    }

    #endregion


    #region Mostrar Ocultar Propiedades Dispensación

    /// <summary>
    /// The Tag string records the panel state: "0" means the properties are shown, and any other
    /// value is treated as hidden. Each click moves the properties panel's top edge by 156 pixels
    /// and changes its height and the grid's height by the same amount in opposite directions, so
    /// the bottom edge stays put and the two panels keep sharing the same space. Clicking twice
    /// restores the original layout.
    /// </summary>
    private void sBtnShowHideDispProperties_Click(object sender, EventArgs e)
    {
      if (sBtnShowHideDispProperties.Tag.ToString() == "0")
      {
        sBtnShowHideDispProperties.Tag = "1";
        sBtnShowHideDispProperties.Image = global::eRGenForms.Properties.Resources.ShowProperties;
        sBtnShowHideDispProperties.ToolTip = "Mostrar Propiedades de la Dispensación Seleccionada.";

        // Hiding: the panel shrinks by 156 and its top moves down by 156, and the grid grows into
        // the freed space.
        PanelPropiedadesDisp.Height = PanelPropiedadesDisp.Height - 156;
        PanelPropiedadesDisp.Top = PanelPropiedadesDisp.Top + 156;
        PanelGridDisp.Height = PanelGridDisp.Height + 156;
      }
      else
      {
        sBtnShowHideDispProperties.Tag = "0";
        sBtnShowHideDispProperties.Image = global::eRGenForms.Properties.Resources.HideProperties;
        sBtnShowHideDispProperties.ToolTip = "Ocultar Propiedades de la Dispensación Seleccionada.";

        // Showing: the exact reverse of the hiding branch, so repeated toggles never drift.
        PanelPropiedadesDisp.Height = PanelPropiedadesDisp.Height + 156;
        PanelPropiedadesDisp.Top = PanelPropiedadesDisp.Top - 156;
        PanelGridDisp.Height = PanelGridDisp.Height - 156;
      }
    }

    #endregion
  }
}
