/*
 * Tears down WinForms control trees so that their children, menus and resources can be released,
 * and keeps a lock-guarded in-memory table of tracked objects keyed by a guid string. The
 * recursive walk visits each control depth-first. It recurses into child controls, then into a
 * header's form, then lets the control release its own objects, and only then clears the control's
 * collections and context menus. Every step has its own catch blocks, so one failing step does not
 * stop the rest. The table methods share one lazily created static DataView, sorted by guid. All
 * of them except GetDataTable lock on the class's Type object and create the view on first use.
 */
namespace CYVETO.CYVETOFramework
{
    using CYVETO.Sys;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Static helpers only: a recursive control teardown and a shared registry of objects described
    /// by guid, text and creation time.
    /// </summary>
    public class KontrolaPameti
    {
        /// <summary>
        /// Shared by every table method and created by inicializujView on first use. Its Sort on
        /// guid is what lets FindRows look rows up by guid.
        /// </summary>
        private static DataView seznamObjektu;

        /// <summary>
        /// Full teardown with clearing enabled; the visit count is started internally and
        /// discarded.
        /// </summary>
        public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl)
        {
            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(ctrl, true);
        }

        /// <summary>
        /// Starts the visit count at zero for the recursive overload; the caller does not receive
        /// the final count.
        /// </summary>
        public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl, bool controlsClear)
        {
            int initialValue = 0;
            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(ctrl, ref initialValue, controlsClear);
        }

        /// <summary>
        /// pocet counts every call made during the walk, including calls for null controls and for
        /// controls skipped as already visited. For example, a form with two childless children
        /// raises it by 3.
        /// </summary>
        public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl, ref int pocet, bool controlsClear)
        {
            Exception exception1;
            // When Enviroment.ZaviraniAplikaceZahajenoB is set, nothing is done or counted.
            if (CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB)
            {
                return;
            }
            pocet++;
            try
            {
                if (ctrl != null)
                {
                    // The visited marker is set before recursing. A control reached twice, for
                    // example as a child and again through GetDokladForm, is therefore processed
                    // only once.
                    if (ctrl is IControlRekUvolnPamet)
                    {
                        if (((IControlRekUvolnPamet) ctrl).CtrlUzProselRekurzivnimUvolnovanimPameti)
                        {
                            return;
                        }
                        ((IControlRekUvolnPamet) ctrl).NastavCtrlUzProselRekurzivnimUvolnovanimPameti();
                    }
                    try
                    {
                        // Children are walked before this control's own Controls is cleared
                        // further down. Clearing first would leave nothing to recurse into.
                        foreach (Control control in ctrl.Controls)
                        {
                            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(control, ref pocet, controlsClear);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // A thread abort caught here is passed to SharedFramework.ResetAbort, and
                        // the walk then continues with the next step. The same pattern repeats in
                        // every catch block below.
                        CYVETO.Sys.SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception)
                    {
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (Exception exception7)
                    {
                        exception1 = exception7;
                        // Unexpected exceptions are reported through
                        // CYVETOError.UserErrorsDeveloperOnly and then swallowed. Win32 and
                        // null-reference exceptions are swallowed silently.
                        CYVETOError.UserErrorsDeveloperOnly(exception1);
                    }
                    try
                    {
                        // The header's form is not in its Controls collection, so it is walked
                        // explicitly, with the same counter and clearing flag.
                        if (((ctrl != null) && (ctrl is IHlavickaDokladu)) && (((IHlavickaDokladu) ctrl).GetDokladForm() != null))
                        {
                            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(((IHlavickaDokladu) ctrl).GetDokladForm(), ref pocet, controlsClear);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        CYVETO.Sys.SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception)
                    {
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (Exception exception15)
                    {
                        exception1 = exception15;
                        CYVETOError.UserErrorsDeveloperOnly(exception1);
                    }
                    try
                    {
                        // The OdstranSiObjektyVolano check keeps OdstranSiObjekty from running a
                        // second time on a control that has already run it. It runs after all
                        // descendants have been processed.
                        if (((ctrl != null) && (ctrl is IOdstranSiObjekty)) && !((IOdstranSiObjekty) ctrl).OdstranSiObjektyVolano)
                        {
                            ((IOdstranSiObjekty) ctrl).OdstranSiObjekty();
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        CYVETO.Sys.SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception)
                    {
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (Exception exception23)
                    {
                        exception1 = exception23;
                        CYVETOError.UserErrorsDeveloperOnly(exception1);
                    }
                    // With controlsClear false, only the recursion and OdstranSiObjekty happen;
                    // children and menus stay attached to the control.
                    if (controlsClear)
                    {
                        try
                        {
                            ctrl.Controls.Clear();
                        }
                        catch (NotSupportedException)
                        {
                        }
                        catch (ThreadAbortException)
                        {
                            CYVETO.Sys.SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception)
                        {
                        }
                        catch (NullReferenceException)
                        {
                        }
                        catch (Exception exception31)
                        {
                            exception1 = exception31;
                            CYVETOError.UserErrorsDeveloperOnly(exception1);
                        }
                        try
                        {
                            if (ctrl.ContextMenuStrip != null)
                            {
                                // The strip's items are cleared before the strip is detached from
                                // the control.
                                ctrl.ContextMenuStrip.Items.Clear();
                                ctrl.ContextMenuStrip = null;
                            }
                        }
                        catch (NotSupportedException)
                        {
                        }
                        catch (ThreadAbortException)
                        {
                            CYVETO.Sys.SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception)
                        {
                        }
                        catch (NullReferenceException)
                        {
                        }
                        catch (Exception exception39)
                        {
                            exception1 = exception39;
                            CYVETOError.UserErrorsDeveloperOnly(exception1);
                        }
                        try
                        {
                            if (ctrl.ContextMenu != null)
                            {
                                // Items of the older ContextMenu type are disposed recursively
                                // before the menu is detached.
                                ProjedMenuItemsAVyhazejJe(ctrl.ContextMenu.MenuItems);
                                ctrl.ContextMenu = null;
                            }
                        }
                        catch (NotSupportedException)
                        {
                        }
                        catch (ThreadAbortException)
                        {
                            CYVETO.Sys.SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception)
                        {
                        }
                        catch (NullReferenceException)
                        {
                        }
                        catch (Exception exception47)
                        {
                            exception1 = exception47;
                            CYVETOError.UserErrorsDeveloperOnly(exception1);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            catch (Win32Exception)
            {
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception exception54)
            {
                // Outermost guard; it catches anything thrown outside the per-step blocks above,
                // such as in the visited-marker calls.
                exception1 = exception54;
                CYVETOError.UserErrorsDeveloperOnly(exception1);
            }
        }

        /// <summary>
        /// Depth-first: each item's submenu is emptied and disposed before the item itself is
        /// disposed. Null input is ignored, and every failure is swallowed.
        /// </summary>
        public static void ProjedMenuItemsAVyhazejJe(Menu.MenuItemCollection mic)
        {
            try
            {
                if (mic != null)
                {
                    try
                    {
                        // The items are copied into an array first, so the loop does not enumerate
                        // the live collection while its items are being disposed.
                        MenuItem[] items = new MenuItem[mic.Count];
                        mic.CopyTo(items, 0);
                        foreach (MenuItem item in items)
                        {
                            try
                            {
                                if (((item != null) && (item.MenuItems != null)) && (item.MenuItems.Count > 0))
                                {
                                    ProjedMenuItemsAVyhazejJe(item.MenuItems);
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                item.Dispose();
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The collection is cleared even if copying or disposing failed above.
                    mic.Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// All callers lock on the same Type object, so writes from different threads are
        /// serialized.
        /// </summary>
        public static void ZapisObjektDoTabulky(string guid, string popis)
        {
            Monitor.Enter(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            try
            {
                inicializujView();
                DataRow row = null;
                // Only Normal and Developer user types record real rows, with the creation time
                // set to local now. Duplicate guids are not rejected.
                if ((AvTrace.UserType == AvTrace.UserTypeEnum.Normal) || (AvTrace.UserType == AvTrace.UserTypeEnum.Developer))
                {
                    row = seznamObjektu.Table.NewRow();
                    row["guid"] = guid;
                    row["popis"] = popis;
                    row["casVytvoreni"] = DateTime.Now;
                    seznamObjektu.Table.Rows.Add(row);
                }
                else if (seznamObjektu.Table.Rows.Count == 0)
                {
                    row = seznamObjektu.Table.NewRow();
                    row["popis"] = "Sledování objektů v paměti probíha pouze v režimu ladění pro vývojáře.";
                    seznamObjektu.Table.Rows.Add(row);
                }
            }
            finally
            {
                Monitor.Exit(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            }
        }

        /// <summary>
        /// If several rows share the guid, only the first row found is updated. An unknown guid
        /// leaves the table unchanged.
        /// </summary>
        public static void ObnovPopisVTabulce(string guid, string popis)
        {
            Monitor.Enter(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            try
            {
                inicializujView();
                DataRowView[] viewArray = seznamObjektu.FindRows(guid);
                if (viewArray.Length != 0)
                {
                    seznamObjektu.FindRows(guid)[0]["popis"] = popis;
                }
            }
            finally
            {
                Monitor.Exit(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            }
        }

        /// <summary>
        /// Removes all rows but keeps the columns and the sorted view.
        /// </summary>
        public static void VymazCelouTabulku()
        {
            Monitor.Enter(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            try
            {
                inicializujView();
                seznamObjektu.Table.Clear();
            }
            finally
            {
                Monitor.Exit(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            }
        }

        /// <summary>
        /// Deletes only the first row matching the guid. Any error is swallowed inside the lock, so
        /// the lock is still released in finally.
        /// </summary>
        public static void OdmazniObjektZTabulky(string guid)
        {
            Monitor.Enter(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            try
            {
                try
                {
                    inicializujView();
                    DataRowView[] viewArray = seznamObjektu.FindRows(guid);
                    if (viewArray.Length > 0)
                    {
                        seznamObjektu.FindRows(guid)[0].Delete();
                    }
                }
                catch
                {
                }
            }
            finally
            {
                Monitor.Exit(typeof(CYVETO.CYVETOFramework.KontrolaPameti));
            }
        }

        /// <summary>
        /// Returns a copy, so callers can read or change it without touching the shared table. It
        /// takes no lock and does not call inicializujView, so one of the other table methods must
        /// have run first.
        /// </summary>
        public static DataTable GetDataTable()
        {
            return seznamObjektu.Table.Copy();
        }

        /// <summary>
        /// Callers invoke this while holding the class lock, so the view is created only once. guid
        /// and popis are string columns; casUvolneni is declared here but never written by this
        /// class.
        /// </summary>
        private static void inicializujView()
        {
            if (seznamObjektu == null)
            {
                DataTable table = new DataTable();
                DataColumnCollection columns = table.Columns;
                DataColumn[] columnArray = new DataColumn[4];
                columnArray[0] = new DataColumn("guid");
                columnArray[1] = new DataColumn("popis");
                columnArray[2] = new DataColumn("casVytvoreni", typeof(DateTime));
                columnArray[3] = new DataColumn("casUvolneni", typeof(DateTime));
                columns.AddRange(columnArray);
                seznamObjektu = new DataView(table);
                seznamObjektu.Sort = "guid";
            }
        }
    }
}
