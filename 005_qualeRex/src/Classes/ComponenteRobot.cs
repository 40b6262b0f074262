/*
 * Ties the rows of a grid to robot dispensing states kept in a shared BindingList, reading and
 * writing row properties by reflection. The constructor resolves six row properties once by name
 * and expected type. EnviarRobot and ActualizarEstado copy a row's dispensed code and unit count
 * into the state at the same index. ActualizarIconoIdSpool, run later on the grid's UI thread,
 * turns the robot's verdict into an icon and writes it and the spool id back to the row.
 * EstadoRecetas must be assigned before any method that indexes it, and two log methods dump or
 * reload states as XML text files.
 */
using valsaVia.Robot;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using eRGenComponents.Robot;
using eRGenFunctions;
using qualeRex.Model;

namespace qualeRex.Classes
{
    public class ComponenteRobot: IDisposable
    {
        #region Atributos, Propiedades y Campos
        /// <summary>
        /// Row type that ActualizarEstado converts each row to before the PropertyInfo fields below
        /// read from it.
        /// </summary>
        private Type _targetType;
        /// <summary>
        /// Grid whose UI thread runs icon updates through BeginInvoke and whose focused view is
        /// refreshed after an icon change.
        /// </summary>
        private GridControl gControl;
        /// <summary>
        /// Each PropertyInfo and name pair maps one role to a property of the row type; the
        /// PropertyInfo is resolved once in the constructor and reused for every row.
        /// </summary>
        private PropertyInfo _pInfoIsRowReady;
        private string _NomPropIsRowReady = string.Empty;
        private PropertyInfo _pInfoCodDispensado;
        private string _NomPropCodDispensado = string.Empty;
        private PropertyInfo _pInfoNumEnvases;
        private string _NomPropNumEnvases = string.Empty;
        private PropertyInfo _pInfoIconos;
        private string _NomPropIconos = string.Empty;
        private PropertyInfo _pInfoIdSpool;
        private string _NomPropIdSpool = string.Empty;
        private PropertyInfo _pInfoEnRobot;
        private string _NomPropEnRobot = string.Empty;
        /// <summary>
        /// The Indice passed to EnviarRobot, ActualizarIconoIdSpool and LimpiarRobot selects the
        /// entry here; this class never creates the list, so it has to come in through
        /// EstadoRecetas first.
        /// </summary>
        private BindingList<Robot_Estado> lEstadoRecetas;
        public BindingList<Robot_Estado> EstadoRecetas
        {
            get
            {
                return lEstadoRecetas;
            }

            set
            {
                lEstadoRecetas = value;
            }
        }

        /// <summary>
        /// Passed to CBDFarmatic.GetCodeFromSinonimo whenever a row's dispensed code is resolved.
        /// </summary>
        private string vCadenaConexion = string.Empty;
        public string CadenaConexion
        {
            get
            {
                return vCadenaConexion;
            }

            set
            {
                vCadenaConexion = value;
            }
        }
        #endregion

        #region Constructores
        /// <summary>
        /// GetProperty(name, type) matches only a property whose declared type equals the one
        /// given, so the units property must be an int and the icon property a Bitmap. The checks
        /// then reject any role property without both a getter and a setter, because later methods
        /// both read and write them.
        /// </summary>
        public ComponenteRobot(Type targetType, string NomPropIsRowReady, string NomPropCodDispensado, string NomPropNumEnvases, string NomPropIconos, string NomPropIdSpool, string NomPropEnRobot, string CadenaConexion, GridControl GridControl)
        {
            this.gControl = GridControl;
            _targetType = targetType;
            this._NomPropIsRowReady = NomPropIsRowReady;
            this._NomPropCodDispensado = NomPropCodDispensado;
            this._NomPropNumEnvases = NomPropNumEnvases;
            this._NomPropIconos = NomPropIconos;
            this._NomPropIdSpool = NomPropIdSpool;
            this._NomPropEnRobot = NomPropEnRobot;
            _pInfoIsRowReady = _targetType.GetProperty(NomPropIsRowReady, typeof(bool));
            _pInfoCodDispensado = _targetType.GetProperty(NomPropCodDispensado, typeof(string));
            _pInfoNumEnvases = _targetType.GetProperty(NomPropNumEnvases, typeof(int));
            _pInfoIconos = _targetType.GetProperty(NomPropIconos, typeof(Bitmap));
            _pInfoIdSpool = _targetType.GetProperty(NomPropIdSpool, typeof(string));
            _pInfoEnRobot = _targetType.GetProperty(NomPropEnRobot, typeof(bool));
            vCadenaConexion = CadenaConexion;

            if (!_pInfoIsRowReady.CanRead) throw new Exception("La propiedad " + NomPropIsRowReady + " no se puede leer");
            if (!_pInfoIsRowReady.CanWrite) throw new Exception("La propiedad " + NomPropIsRowReady + " es de solo lectura");
            if (!_pInfoCodDispensado.CanRead) throw new Exception("La propiedad " + _pInfoCodDispensado + " no se puede leer");
            if (!_pInfoCodDispensado.CanWrite) throw new Exception("La propiedad " + _pInfoCodDispensado + " es de solo lectura");
            if (!_pInfoNumEnvases.CanRead) throw new Exception("La propiedad " + _pInfoNumEnvases + " no se puede leer");
            if (!_pInfoNumEnvases.CanWrite) throw new Exception("La propiedad " + _pInfoNumEnvases + " es de solo lectura");
            if (!_pInfoIconos.CanRead) throw new Exception("La propiedad " + _pInfoIconos + " no se puede leer");
            if (!_pInfoIconos.CanWrite) throw new Exception("La propiedad " + _pInfoIconos + " es de solo lectura");
            if (!_pInfoIdSpool.CanRead) throw new Exception("La propiedad " + _pInfoIdSpool + " no se puede leer");
            if (!_pInfoIdSpool.CanWrite) throw new Exception("La propiedad " + _pInfoIdSpool + " es de solo lectura");
            if (!_pInfoEnRobot.CanRead) throw new Exception("La propiedad " + _pInfoEnRobot + " no se puede leer");
            if (!_pInfoEnRobot.CanWrite) throw new Exception("La propiedad " + _pInfoEnRobot + " es de solo lectura");
        }
        #endregion

        #region Destructores
        /// <summary>
        /// Drops only the reflection references and the target type; the grid, the state list and
        /// the connection string stay assigned.
        /// </summary>
        public void Dispose()
        {
            this._pInfoIsRowReady = null;
            this._pInfoCodDispensado = null;
            this._pInfoNumEnvases = null;
            this._pInfoIconos = null;
            this._pInfoIdSpool = null;
            this._pInfoEnRobot = null;
            this._targetType = null;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Refreshes the state at Indice from the row and reports whether it now holds a dispensed
        /// code; a row that is not ready clears the state, so the result is false.
        /// </summary>
        public bool EnviarRobot(object oRow, int Indice)
        {
            Robot_Estado Estado = lEstadoRecetas[Indice];

            ActualizarEstado(Estado, oRow);

            if (String.IsNullOrEmpty(Estado.CodigoDispensado))
            {
                return false;
            }
            return true;
        }

        public void ActualizarEstado(Robot_Estado Estado, object oRow)
        {
            string CodigoBarrasProducto;

            // The row must already be of the target type or convertible to it, otherwise
            // ChangeType throws before anything is read.
            oRow = Convert.ChangeType(oRow, _targetType);
            if (!(bool)_pInfoIsRowReady.GetValue(oRow, null))
            {
                Estado.ClearRobotStatus();
                return;
            }
            // The barcode read from the row goes through GetCodeFromSinonimo, and the code
            // returned, not the raw barcode, becomes CodigoDispensado.
            CodigoBarrasProducto = _pInfoCodDispensado.GetValue(oRow, null).ToString();
            CodigoBarrasProducto = CBDFarmatic.GetCodeFromSinonimo(CodigoBarrasProducto, vCadenaConexion);
            Estado.CodigoDispensado = CodigoBarrasProducto;
            // The count is read as text: empty text gives 0 units, any other text is parsed, so a
            // value of 2 gives 2 units.
            Estado.UnidadesDispensado = (!string.IsNullOrEmpty(_pInfoNumEnvases.GetValue(oRow, null).ToString()) ? int.Parse(_pInfoNumEnvases.GetValue(oRow, null).ToString()) : 0);
        }

        /// <summary>
        /// Queues the work on the grid's UI thread and returns at once, so the row changes later;
        /// an exception wrapped inside the delegate surfaces on that thread, not to this caller.
        /// </summary>
        public void ActualizarIconoIdSpool(cRobot Robot, int Indice, object oRow)
        {
            this.gControl.BeginInvoke(new MethodInvoker(delegate
            {
                Bitmap img = null;
                Bitmap img2 = null;
                Bitmap img3 = null;

                try
                {
                    // With no robot, or an index past the end of the state list, the row's icon is
                    // cleared and its spool id emptied.
                    if (Robot == null || Indice >= this.lEstadoRecetas.Count)
                    {
                        this._pInfoIconos.SetValue(oRow, null, null);
                        this._pInfoIdSpool.SetValue(oRow, string.Empty, null);
                        return;
                    }
                    if (this.lEstadoRecetas[Indice] != null)
                    {
                        // The robot names the icon for this state; a name outside the switch
                        // leaves img null.
                        string ic = Robot.IconoRobot(this.lEstadoRecetas[Indice]);
                        switch (ic)
                        {
                            case "Robot_InRobot":
                                img = FarmaRobot.Robot_InRobot;
                                break;
                            case "Robot_InProcess":
                                img = FarmaRobot.Robot_InProcess;
                                break;
                            case "Robot_InQueue":
                                img = FarmaRobot.Robot_InQueue;
                                break;
                            case "Robot_NOK":
                                img = FarmaRobot.Robot_NOK;
                                break;
                            case "Robot_OK":
                                img = FarmaRobot.Robot_OK;
                                break;
                            case "Robot_Parcial":
                                img = FarmaRobot.Robot_Parcial;
                                break;
                        }
                    }
                    // Fallback when no icon was chosen: if the robot is not in stand-by and the
                    // row's in-robot flag is set, the in-robot icon is shown.
                    if (img == null && !Robot.RobotStandBy && (bool)_pInfoEnRobot.GetValue(oRow, null))
                    {
                        img = FarmaRobot.Robot_InRobot;
                    }
                    try
                    {
                        // For a credit prescription with requested products a second icon is
                        // built; when both exist they are drawn side by side on a bitmap twice the
                        // first icon's width, each at the first icon's size, so two 16x16 icons
                        // give a 32x16 image.
                        if (oRow is CreditoPrescripcion && (oRow as CreditoPrescripcion).ListaProductosSolicitados != null && (oRow as CreditoPrescripcion).ListaProductosSolicitados.Count > 0)
                        {
                            // This call also writes its own icon to the row, but the SetValue
                            // after this block replaces it with img3.
                            img2 = ActualizarIconoSolicitudesBusquedaAticulo(Robot, (oRow as CreditoPrescripcion));

                            if (img != null)
                            {
                                img3 = new Bitmap(img.Width * 2, img.Height);
                                using (Graphics g = Graphics.FromImage(img3))
                                {

                                    g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height));
                                    g.DrawImage(img2, new Rectangle(img.Width, 0, img.Width, img.Height));

                                }
                            }
                            else
                            {
                                img3 = img2;
                            }

                        }
                        else
                        {
                            img3 = img;
                        }



                    }
                    catch
                    {
                        // Any failure while building the combined image falls back to the status
                        // icon alone.
                        img3 = img;
                    }
                    this._pInfoIconos.SetValue(oRow, img3, null);

                    // The spool id comes from the state at the same index; a missing state gives
                    // an empty string.
                    if (this.lEstadoRecetas != null && this.lEstadoRecetas[Indice] != null)
                    {
                        this._pInfoIdSpool.SetValue(oRow, this.lEstadoRecetas[Indice].IdSpools, null);
                    }
                    else
                    {
                        this._pInfoIdSpool.SetValue(oRow, string.Empty, null);
                    }

                }
                catch (Exception e)
                {
                    throw new Exception("Error al tratar de cargar la información del robot en la línea.", e);
                }
                finally
                {

                    img = null;
                    img2 = null;
                    img3 = null;
                }
            }
            ));
        }

        /// <summary>
        /// Scans the requested-product states after the robot refreshes them; each recognised icon
        /// name replaces the previous one, but the scan stops at the first queued or in-process
        /// state, so states giving OK, InQueue, NOK yield the in-queue icon. Besides returning the
        /// icon it sets it on the row and refreshes the focused grid view.
        /// </summary>
        public Bitmap ActualizarIconoSolicitudesBusquedaAticulo(cRobot Robot, CreditoPrescripcion oRow)
        {
            Bitmap img = null;

            try
            {
                // With no robot or no requested products the row's icon and spool id are cleared
                // and null is returned.
                if (Robot == null || oRow.ListaProductosSolicitados==null || oRow.ListaProductosSolicitados.Count <= 0)
                {
                    this._pInfoIconos.SetValue(oRow, null, null);
                    this._pInfoIdSpool.SetValue(oRow, string.Empty, null);
                    return null;
                }
                // RefrescarEstadoRobot receives the array by ref and the scan uses the array as it
                // leaves that call; the row's own list is not reassigned here.
                Robot_Estado[] regs = oRow.ListaProductosSolicitados.ToArray();
                Robot.RefrescarEstadoRobot(ref regs);

                foreach (Robot_Estado Estado in regs)
                {
                    string ic = Robot.IconoRobot(Estado);
                    switch (ic)
                    {
                        case "Robot_InRobot":
                            img = FarmaRobot.Robot_InRobot;
                            break;
                        case "Robot_InProcess":
                            img = FarmaRobot.Robot_InProcess;
                            break;
                        case "Robot_InQueue":
                            img = FarmaRobot.Robot_InQueue;
                            break;
                        case "Robot_NOK":
                            img = FarmaRobot.Robot_NOK;
                            break;
                        case "Robot_OK":
                            img = FarmaRobot.Robot_OK;
                            break;
                        case "Robot_Parcial":
                            img = FarmaRobot.Robot_Parcial;
                            break;
                    }
                    //Se distingue entre las que estan en cola o en progreso
                    if (ic == "Robot_InQueue" || ic == "Robot_InProcess")
                    {
                        break;
                    }
                }
                this._pInfoIconos.SetValue(oRow, img, null);
                this.gControl.FocusedView.RefreshData();

                return img;
            }
            catch (Exception e)
            {
                throw new Exception("Error al tratar de cargar la información del robot en la línea.", e);
            }
            finally
            {
                img = null;
            }


        }

        /// <summary>
        /// Resets only the state at Indice; the row itself is not touched.
        /// </summary>
        public void LimpiarRobot(int Indice)
        {
            Robot_Estado Estado = lEstadoRecetas[Indice];
            Estado.ClearRobotStatus();
        }

        /// <summary>
        /// Appends two XML dumps, one of the states and one of the given rows, to files in the
        /// working directory named after the current minute, such as
        /// RE_Robot_ddMMyyyy_HHmm_Estados.txt, so calls within the same minute add to the same pair
        /// of files. Each block is headed by Funcion and a yyyyMMddHHmm stamp, and any error is
        /// swallowed so logging never stops the caller.
        /// </summary>
        public void GuardarLogEnFichero<T>(List<T> coleccionPrescripciones, string Funcion)
        {
            // A snapshot copy of the shared list, so the serializer works on a List of states.
            List<Robot_Estado> listaEstado = new List<Robot_Estado>(lEstadoRecetas);
            string Separador;
            string Datos;
            MemoryStream ms1 = new MemoryStream();
            MemoryStream ms2 = new MemoryStream();

            try
            {
                string NomFicheroBase = "RE_Robot_" + DateTime.Now.ToString("ddMMyyyy_HHmm") + "_";
                XmlSerializer xmlS1 = new XmlSerializer(listaEstado.GetType());
                xmlS1.Serialize(ms1, listaEstado);
                Separador = Funcion + " " + DateTime.Now.ToString("yyyyMMddHHmm") + "\r\n";
                Datos = Separador + CVarias.ByteArrayToStr(ms1.ToArray());
                File.AppendAllText(NomFicheroBase + "Estados.txt", Datos);

                XmlSerializer xmlS2 = new XmlSerializer(coleccionPrescripciones.GetType());
                xmlS2.Serialize(ms2, coleccionPrescripciones);
                File.AppendAllText(NomFicheroBase + "Prescripciones.txt", "\r\n" + Funcion + " " + DateTime.Now.ToString("yyyyMMddHHmm") + System.Environment.NewLine + CVarias.ByteArrayToStr(ms2.ToArray()));
            }
            catch
            { }
            finally
            {
                ms1.Close();
                ms2.Close();
                listaEstado = null;
            }

        }

        /// <summary>
        /// Fills Tabla from Tabla.txt, then appends the states read from Estados.txt onto the
        /// shared list, keeping the entries already there. Errors are swallowed, so if the table
        /// loads but the states file fails, the table stays filled and no states are added.
        /// </summary>
        public void CargarLogDesdeFichero(DataTable Tabla)
        {
            try
            {
                Tabla.ReadXml("Tabla.txt");

                // This copy only supplies the list type for the serializer; the deserialized list
                // replaces it.
                List<Robot_Estado> listaEstado = new List<Robot_Estado>(lEstadoRecetas);
                XmlSerializer xmlS1 = new XmlSerializer(listaEstado.GetType());
                StreamReader sr = new StreamReader("Estados.txt");
                listaEstado = (List<Robot_Estado>)xmlS1.Deserialize(sr);
                sr.Close();
                for (int i = 0; i < listaEstado.Count; i ++)
                {
                    lEstadoRecetas.Add(listaEstado[i]);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
