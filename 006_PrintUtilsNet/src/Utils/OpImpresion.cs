/*
 * Holds one print request: file, printer, CustomClose wait mode, print type and design properties.
 * Setting TipoImpresion rewrites the two flags that the obsolete boolean properties expose.
 * Setting either obsolete flag to true switches TipoImpresion to the matching type, which rewrites
 * both flags again, so they stay consistent. Setting a flag to false changes only that flag and
 * leaves TipoImpresion as it is.
 */
using FileAssociation;
using System;
using System.Drawing.Printing;

namespace PrintUtilsNet
{
    /// <summary>
    /// Encapsula la función de impresión.
    /// </summary>
    public class OpImpresion
    {
        private String _fileName;
        private String _printerName;
        private Boolean _customClose;
        private ETipoImpresion _tipoImpresion;
        private Boolean _directToPrinter;
        private String _defaultPrinter;
        /// <summary>
        /// True by default, so a new operation runs WindowsApi's customize step until a print type
        /// other than Custom is set.
        /// </summary>
        private Boolean _launchCustomizeProgram = true;
        private Boolean _manageDefaultPrinter = true;
        private DesignProperties _propiedadesDiseño = new DesignProperties();

        public OpImpresion() { }

        /// <summary>
        /// CustomClose defaults to false here, so WindowsApi waits for the program to exit with no
        /// time limit.
        /// </summary>
        public OpImpresion(String FileName, String PrinterName) : this(FileName, PrinterName, false) { }

        public OpImpresion(String FileName, String PrinterName, Boolean CustomClose)
        {
            this.FileName = FileName;
            this.PrinterName = PrinterName;
            this.CustomClose = CustomClose;
        }

        public String FileName { get { return this._fileName; } set { this._fileName = value; } }
        public String PrinterName { get { return this._printerName; } set { this._printerName = value; } }
        public Boolean CustomClose { get { return this._customClose; } set { this._customClose = value; } }
        public ETipoImpresion TipoImpresion { 
            get { return this._tipoImpresion; } 
            set 
            {
                this._tipoImpresion = value;
                // Every case sets both flags; only Custom leaves _launchCustomizeProgram true, and
                // only DirectToPrinter sets _directToPrinter.
                switch (value)
                {
                    case ETipoImpresion.WindowsApi:
                        this._directToPrinter = false;
                        this._launchCustomizeProgram = false;
                        break;
                    case ETipoImpresion.DirectToPrinter:
                        this._directToPrinter = true;
                        this._launchCustomizeProgram = false;
                        break;
                    case ETipoImpresion.Custom:
                        this._directToPrinter = false;
                        this._launchCustomizeProgram = true;
                        break;
                    case ETipoImpresion.Graphic:
                        this._directToPrinter = false;
                        // The property setter called with false only stores the field, so this
                        // case has the same effect as the others.
                        this.LaunchCustomizeProgram = false;
                        break;
                    case ETipoImpresion.Texto:
                        this._directToPrinter = false;
                        this._launchCustomizeProgram = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Setting true also switches TipoImpresion to Custom, which keeps this flag true and
        /// clears _directToPrinter; setting false changes only the field.
        /// </summary>
        [Obsolete("Esta función está obsoleta, utilizar 'TipoImpresion'")]
        public Boolean LaunchCustomizeProgram { get { return this._launchCustomizeProgram; } set { this._launchCustomizeProgram = value; if (value) TipoImpresion = ETipoImpresion.Custom; } }
        /// <summary>
        /// Setting true switches TipoImpresion to DirectToPrinter, which clears
        /// _launchCustomizeProgram; setting false changes only this field.
        /// </summary>
        [Obsolete("Esta función está obsoleta, utilizar 'TipoImpresion'")]
        public Boolean DirectToPrinter { get { return this._directToPrinter; } set { this._directToPrinter = value; if (value) TipoImpresion = ETipoImpresion.DirectToPrinter; } }
        public Boolean ManageDefaultPrinter { get { return this._manageDefaultPrinter; } set { this._manageDefaultPrinter = value; } }
        public String DefaultPrinter { get { return this._defaultPrinter; } set { this._defaultPrinter = value; } }
        public DesignProperties PropiedadesDiseño { get { return this._propiedadesDiseño; } set { this._propiedadesDiseño = value; } }
    }
}
