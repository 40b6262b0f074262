/*
 * Changes the per-user page setup in the registry for the programs that print text and HTML files,
 * and later puts it back. Each method takes a restore flag and a design. With the flag false, it
 * copies the current settings into parallel def-prefixed values and then writes the design's
 * header, footer, margins and font. With the flag true, it copies the def values back and deletes
 * them. PrintTools finds these methods by reflection, using the file type's ProgID without dots,
 * in upper case, as the method name, so the names and the (bool, DesignProperties) signature must
 * stay as they are.
 */
using System;
using Microsoft.Win32;

namespace PrintUtilsNet
{
    class CustomizeProgram
    {
        /// <summary>
        /// Shared by the whole process. It is true between a customizing call and the next
        /// restoring call, so a second customization returns early and the def values keep the
        /// user's own settings instead of already-changed ones.
        /// </summary>
        static bool TXTFileIsModified = false;
        /// <summary>
        /// Same role as TXTFileIsModified, for HTMLFILE.
        /// </summary>
        static bool HTMLFileIsModified = false;

        /// <summary>
        /// Works on the Notepad settings key. Each current value is read with a fallback equal to
        /// the design defaults after scaling (margins 2000 and 2500, size 100). Each def value
        /// falls back to the current one, so a restore with no backup present writes the current
        /// settings back unchanged.
        /// </summary>
        static public void TXTFILE(bool Default, DesignProperties Propiedades)
        {
            // A null design skips everything, including a restore, and leaves the flag as it was.
            if (Propiedades != null)
            {
                if (TXTFileIsModified && !Default)
                    return;
                // A restoring call clears the flag even when no customization was made before it.
                TXTFileIsModified = !Default;
                try
                {
                    // Opened writable. A missing key means nothing happens, and any registry error
                    // is swallowed by the outer catch.
                    RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Notepad", true);
                    if (Key != null)
                    {
                        string szHeader = Key.GetValue("szHeader", "&f").ToString();
                        string szTrailer = Key.GetValue("szTrailer", "Página &p").ToString();
                        int iMarginLeft = Convert.ToInt32(Key.GetValue("iMarginLeft", 2000));
                        int iMarginRight = Convert.ToInt32(Key.GetValue("iMarginRight", 2000));
                        int iMarginBottom = Convert.ToInt32(Key.GetValue("iMarginBottom", 2500));
                        int iMarginTop = Convert.ToInt32(Key.GetValue("iMarginTop", 2500));
                        string lfFaceName = Key.GetValue("lfFaceName", "Courier").ToString();
                        int iPointSize = Convert.ToInt32(Key.GetValue("iPointSize", 100));
                        int lfItalic = Convert.ToInt32(Key.GetValue("lfITalic", 0));
                        int lfWeight = Convert.ToInt32(Key.GetValue("lfWeight", 400));

                        string defSzHeader = Key.GetValue("defSzHeader", szHeader).ToString();
                        string defSzTrailer = Key.GetValue("defSzTrailer", szTrailer).ToString();
                        int defiMarginTop = Convert.ToInt32(Key.GetValue("defiMarginTop", iMarginTop));
                        int defiMarginBottom = Convert.ToInt32(Key.GetValue("defiMarginBottom", iMarginBottom));
                        int defiMarginRight = Convert.ToInt32(Key.GetValue("defiMarginRight", iMarginRight));
                        int defiMarginLeft = Convert.ToInt32(Key.GetValue("defiMarginLeft", iMarginLeft));
                        string deflfFaceName = Key.GetValue("deflfFaceName", lfFaceName).ToString();
                        int defiPointSize = Convert.ToInt32(Key.GetValue("defiPointSize", iPointSize));
                        int deflfItalic = Convert.ToInt32(Key.GetValue("deflfITalic", lfItalic));
                        int deflfWeight = Convert.ToInt32(Key.GetValue("deflfWeight", lfWeight));

                        if (Default)
                        {
                            // An empty saved header or trailer is not written back, so the current
                            // one stays. Margins and font are always written.
                            if (!string.IsNullOrEmpty(defSzHeader))
                                Key.SetValue("szHeader", defSzHeader);
                            if (!string.IsNullOrEmpty(defSzTrailer))
                                Key.SetValue("szTrailer", defSzTrailer);
                            Key.SetValue("iMarginLeft", defiMarginLeft);
                            Key.SetValue("iMarginRight", defiMarginRight);
                            Key.SetValue("iMarginBottom", defiMarginBottom);
                            Key.SetValue("iMarginTop", defiMarginTop);
                            Key.SetValue("lfFaceName", deflfFaceName);
                            Key.SetValue("iPointSize", defiPointSize);
                            Key.SetValue("lfITalic", deflfItalic);
                            Key.SetValue("lfWeight", deflfWeight);
                            // DeleteValue throws for a missing name, and the shared catch then
                            // skips every deletion after it.
                            try
                            {
                                Key.DeleteValue("defSzHeader");
                                Key.DeleteValue("defSzTrailer");
                                Key.DeleteValue("defiMarginTop");
                                Key.DeleteValue("defiMarginBottom");
                                Key.DeleteValue("defiMarginRight");
                                Key.DeleteValue("defiMarginLeft");
                                Key.DeleteValue("deflfFaceName");
                                Key.DeleteValue("defiPointSize");
                                Key.DeleteValue("deflfITalic");
                                Key.DeleteValue("deflfWeight");
                            }
                            catch { }
                        }
                        else
                        {

                            // The backup is taken before anything is written, from the values read
                            // above, so it holds the state just before this customization.
                            Key.SetValue("defSzHeader", szHeader);
                            Key.SetValue("defSzTrailer", szTrailer);
                            Key.SetValue("defiMarginTop", iMarginTop);
                            Key.SetValue("defiMarginBottom", iMarginBottom);
                            Key.SetValue("defiMarginRight", iMarginRight);
                            Key.SetValue("defiMarginLeft", iMarginLeft);
                            Key.SetValue("deflfFaceName", lfFaceName);
                            Key.SetValue("defiPointSize", iPointSize);
                            Key.SetValue("deflfITalic", lfItalic);
                            Key.SetValue("deflfWeight", lfWeight);

                            // A hidden header or trailer is written as an empty string; the value
                            // is not deleted.
                            Key.SetValue("szHeader", Propiedades.MostrarEncabezado ? "&f" : string.Empty);
                            Key.SetValue("szTrailer", Propiedades.MostrarPieDePagina ? "Página &p" : string.Empty);
                            // Margins are multiplied by 100: the Margenes defaults 20 and 25 give
                            // 2000 and 2500, the same numbers used as read fallbacks above.
                            Key.SetValue("iMarginLeft", Propiedades.Margenes.Izquierda * 100);
                            Key.SetValue("iMarginRight", Propiedades.Margenes.Derecha * 100);
                            Key.SetValue("iMarginBottom", Propiedades.Margenes.Inferior * 100);
                            Key.SetValue("iMarginTop", Propiedades.Margenes.Superior * 100);
                            // Font values are written only after a Fuente setter has run.
                            // Otherwise the program keeps its own font, although the def copies
                            // are still saved.
                            if (!Propiedades.Fuente.Default)
                            {
                                Key.SetValue("lfFaceName", Propiedades.Fuente.Nombre);
                                // Size is written times 10, so the default 10 becomes 100. Weight
                                // is 700 for bold and 400 otherwise.
                                Key.SetValue("iPointSize", Propiedades.Fuente.Tamaño * 10);
                                Key.SetValue("lfITalic", Propiedades.Fuente.Cursiva ? 1 : 0);
                                Key.SetValue("lfWeight", Propiedades.Fuente.Negrita ? 700 : 400);
                            }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Ignores the design and does nothing on restore. When customizing, and no process of the
        /// program associated with PDF is running, it creates a COM instance from that program's
        /// ProgID and drops the object. An unknown ProgID or a failed activation is swallowed.
        /// </summary>
        static public void ACROEXCHDOCUMENT(bool Default, DesignProperties Propiedades)
        {
            if (!Default && !PrintUtilsNet.Utils.PrintTools.ExistPrintingProcess("PDF"))
            {
                try
                {
                    Activator.CreateInstance(Type.GetTypeFromProgID(PrintUtilsNet.Utils.PrintTools.GetAssociatedProgId("PDF")));
                }
                catch { }
            }
        }

        /// <summary>
        /// Same save, apply and restore scheme as TXTFILE, for the Internet Explorer PageSetup key.
        /// That key has only a font string and no size or style values.
        /// </summary>
        static public void HTMLFILE(bool Default, DesignProperties Propiedades)
        {
            if (Propiedades != null)
            {
                if (HTMLFileIsModified && !Default)
                    return;
                HTMLFileIsModified = !Default;
                try
                {
                    RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true);
                    if (Key != null)
                    {
                        string header = Key.GetValue("header", "&w").ToString();
                        string footer = Key.GetValue("footer", "&u&b&t&b").ToString();
                        // Kept as objects, so the backup writes each value back as it was read,
                        // without converting it.
                        object margin_left = Key.GetValue("margin_left", 0.23667);
                        object margin_right = Key.GetValue("margin_right", 0.23667);
                        object margin_bottom = Key.GetValue("margin_bottom", 0.19685);
                        object margin_top = Key.GetValue("margin_top", 0.19685);
                        string font = Key.GetValue("font", "").ToString();


                        string defheader = Key.GetValue("defheader", header).ToString();
                        string deffooter = Key.GetValue("deffooter", footer).ToString();
                        object defmargin_top = Key.GetValue("defmargin_top", margin_top);
                        object defmargin_bottom = Key.GetValue("defmargin_bottom", margin_bottom);
                        object defmargin_right = Key.GetValue("defmargin_right", margin_right);
                        object defmargin_left = Key.GetValue("defmargin_left", margin_left);
                        string deffont = Key.GetValue("deffont", font).ToString();

                        if (Default)
                        {
                            if (!string.IsNullOrEmpty(defheader))
                                Key.SetValue("header", defheader);
                            if (!string.IsNullOrEmpty(deffooter))
                                Key.SetValue("footer", deffooter);
                            Key.SetValue("margin_left", defmargin_left);
                            Key.SetValue("margin_right", defmargin_right);
                            Key.SetValue("margin_bottom", defmargin_bottom);
                            Key.SetValue("margin_top", defmargin_top);
                            Key.SetValue("font", deffont);
                            // As in TXTFILE, the first missing def value ends the deletions.
                            try
                            {
                                Key.DeleteValue("defheader");
                                Key.DeleteValue("deffooter");
                                Key.DeleteValue("defmargin_top");
                                Key.DeleteValue("defmargin_bottom");
                                Key.DeleteValue("defmargin_right");
                                Key.DeleteValue("defmargin_left");
                                Key.DeleteValue("deffont");
                            }
                            catch { }
                        }
                        else
                        {

                            Key.SetValue("defheader", header);
                            Key.SetValue("deffooter", footer);
                            Key.SetValue("defmargin_top", margin_top);
                            Key.SetValue("defmargin_bottom", margin_bottom);
                            Key.SetValue("defmargin_right", margin_right);
                            Key.SetValue("defmargin_left", margin_left);
                            Key.SetValue("deffont", font);

                            Key.SetValue("header", Propiedades.MostrarEncabezado ? "&f" : string.Empty);
                            Key.SetValue("footer", Propiedades.MostrarPieDePagina ? "Página &p" : string.Empty);
                            // 0.03937 is inches per millimetre, so the default margin 20 becomes
                            // about 0.787 and 25 about 0.984.
                            Key.SetValue("margin_left", Propiedades.Margenes.Izquierda * 0.03937);
                            Key.SetValue("margin_right", Propiedades.Margenes.Derecha * 0.03937);
                            Key.SetValue("margin_bottom", Propiedades.Margenes.Inferior * 0.03937);
                            Key.SetValue("margin_top", Propiedades.Margenes.Superior * 0.03937);
                            if (!Propiedades.Fuente.Default)
                            {

                                // Only the face name is set here; the design's size and style are
                                // not applied.
                                Key.SetValue("font", Propiedades.Fuente.Nombre);
                            }
                        }
                    }
                }
                catch { }
            }
        }


    }
}
