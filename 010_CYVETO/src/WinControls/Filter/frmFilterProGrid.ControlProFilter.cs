/*
 * Picks and builds the control where the user enters a filter condition for one column of the grid
 * filter form, and returns it as an IWhereAbleControl. Sources are tried in a fixed order. When a
 * primary table name is given, the type name comes from columnTypesHist. Otherwise a per-column
 * type mapping, then a per-column object mapping, then a per-position real type can each supply
 * the control directly. If none does, the column's type name string is matched against built-in
 * .NET types and a long list of known lookup-control names, with module list namespaces and a
 * plain text box as fallbacks. The method only reads predanaDefinice and form fields and keeps no
 * state of its own.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using DevExpress.XtraGrid.Columns;

namespace CYVETO.WinControls.Filter
{
    public partial class frmFilterProGrid : frmUlozAPridej
    {
        /// <summary>
        /// Builds the filter control for the column at position index. index addresses the
        /// positional arrays (ColumnNames, Types, RealTypes, columnTypesHist, SeznamySCudlyObject,
        /// SeznamySCudlyDefOnly) and, through ColumnNames, the name-keyed mappings, so all of these
        /// must be aligned by column position and long enough to hold index. The parameter
        /// primaryTableName hides the form field of the same name; only the
        /// CiselnikHistoriePropertyWhere case reads the field.
        /// </summary>
        private IWhereAbleControl vratControlProFilter(int index, string primaryTableName)
        {
            // Starts as null. Each switch case assigns a newly constructed control, and the
            // early-return branches return their own object directly.
            IWhereAbleControl ctlRetControl = null;

            // Assigned on every path that reaches the switch: from columnTypesHist when a table
            // name is given, otherwise from predanaDefinice.Types after the mapping checks find
            // nothing.
            string columnType;

            // A non-empty primaryTableName skips both mappings and RealTypes, and the type name
            // from columnTypesHist goes straight to the switch. An empty string is treated the
            // same as null here, so the mappings are consulted.
            if (primaryTableName != null && primaryTableName != "") columnType = columnTypesHist[index];
            else
            {
                // The two mapping dictionaries are keyed by column name rather than by position,
                // so the name is read from ColumnNames at the same index.
                string filterColumnName = predanaDefinice.ColumnNames[index];

                // First source in this branch. A null dictionary or a missing key falls through to
                // the object mapping, so a column present in both mappings always takes this one.
                if (predanaDefinice.TypesForFilterTypeMapping != null)
                    if (predanaDefinice.TypesForFilterTypeMapping.ContainsKey(filterColumnName))
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // mapped type and throws MissingMethodException when there is none.
                        object retObject = Activator.CreateInstance(predanaDefinice.TypesForFilterTypeMapping[filterColumnName]);

                        // IsSubclassOf is strict, so a mapping to AvCiselnik itself is not wrapped
                        // here and is cast as is below. For a derived type, the instance created
                        // above is set aside, and two fresh instances of the same type are handed
                        // to ObecnyCiselnikWhere.
                        if (predanaDefinice.TypesForFilterTypeMapping[filterColumnName].IsSubclassOf(typeof(AvCiselnik)))
                        {
                            retObject = new ObecnyCiselnikWhere(
                                (AvCiselnik)Activator.CreateInstance(predanaDefinice.TypesForFilterTypeMapping[filterColumnName]),
                                (AvCiselnik)Activator.CreateInstance(predanaDefinice.TypesForFilterTypeMapping[filterColumnName]));
                        }

                        // The cast throws InvalidCastException when the created or wrapped object
                        // does not implement IWhereAbleControl. On success the method returns
                        // here, before the switch and the final null check.
                        ctlRetControl = (IWhereAbleControl)retObject;

                        return ctlRetControl;
                    }

                // Second source: a ready-made object stored per column name. A null dictionary or
                // a missing key falls through to RealTypes.
                if (predanaDefinice.ObjectsForFilterTypeMapping != null)
                    if (predanaDefinice.ObjectsForFilterTypeMapping.ContainsKey(filterColumnName))
                    {
                        // The stored object is read, not copied. Below, only its runtime type or
                        // its drop-down items are used, except when it is returned as is.
                        object retObject = predanaDefinice.ObjectsForFilterTypeMapping[filterColumnName];

                        // Unlike the IsSubclassOf test above, is also matches an object whose type
                        // is exactly AvCiselnik. The stored object is not passed on. Two new
                        // instances of its runtime type are created, so nothing set on the stored
                        // instance besides its type reaches the filter control.
                        if (retObject is AvCiselnik)
                        {
                            retObject = new ObecnyCiselnikWhere(
                                (AvCiselnik)Activator.CreateInstance(retObject.GetType()),
                                (AvCiselnik)Activator.CreateInstance(retObject.GetType()));
                        }

                        // Tested after the possible wrap above, so it checks the object as it
                        // stands at this point.
                        if (retObject is DropDownSeznam)
                        {
                            // A DropDownSeznam is not used as the filter control itself. A new
                            // EMSeznamyWhere is created and takes its items from the list.
                            EMSeznamyWhere seznamyWhere = new EMSeznamyWhere();
                            // InicializujDDItems reads the list that is stored in the mapping.
                            // That list is then replaced, in retObject only, by the wrapper that
                            // is returned.
                            seznamyWhere.InicializujDDItems((DropDownSeznam)retObject);
                            retObject = seznamyWhere;
                        }

                        // The same cast rule applies as in the type mapping: a stored object that
                        // is neither wrapped nor an IWhereAbleControl throws InvalidCastException.
                        ctlRetControl = (IWhereAbleControl)retObject;

                        return ctlRetControl;
                    }

                // Reached only when neither mapping supplied a control. This string is what the
                // switch matches when RealTypes gives nothing for this position.
                columnType = predanaDefinice.Types[index];

                // Third source, looked up by position. A null RealTypes array, or a null entry at
                // index, leaves the decision to the type name string read above.
                if (predanaDefinice.RealTypes != null)
                    if (predanaDefinice.RealTypes[index] != null)
                    {
                        // Like the type mapping, this needs a public parameterless constructor on
                        // the stored Type.
                        object retObject = Activator.CreateInstance(predanaDefinice.RealTypes[index]);

                        // Unlike the type-mapping branch, the instance already created is reused
                        // as the first argument, and only one new instance is made for the second.
                        if (retObject is AvCiselnik) retObject = new ObecnyCiselnikWhere((AvCiselnik)retObject, (AvCiselnik)Activator.CreateInstance(predanaDefinice.RealTypes[index]));

                        ctlRetControl = new EMSeznamyWhere(columnType);
                        // The returned control is retObject: either the created instance or its
                        // ObecnyCiselnikWhere wrapper, cast to IWhereAbleControl. The cast throws
                        // when the type does not implement that interface.
                        ctlRetControl = (IWhereAbleControl)retObject;

                        return ctlRetControl;
                    }
            }

            // Matches the type name exactly and case-sensitively. A null columnType matches no
            // case and goes to default. Keys are plain strings: the namespace written in a key
            // need not be the namespace of the class built for it, and several keys build the same
            // class with different constructor arguments.
            switch (columnType)
            {
                // Built-in .NET type names in Type.FullName form map to typed text boxes, a check
                // box and a date input.
                case "System.String":

                    ctlRetControl = new TextBoxWhere();
                    break;

                case "System.Decimal":

                    // Decimal values get a dedicated decimal text box. Other floating types are
                    // not listed, so they end in default with a plain TextBoxWhere.
                    ctlRetControl = new TextBoxDecimalWhere();
                    break;

                case "System.Boolean":

                    // The definition's ReadFromSQLServer flag is passed to the check-box control
                    // and the date control. No other case passes it.
                    ctlRetControl = new CheckBoxWhere(predanaDefinice.ReadFromSQLServer);
                    break;

                // All three integer widths share one integer text box. Types such as System.Byte
                // or System.Double have no case and reach default, which gives a plain
                // TextBoxWhere.
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":

                    ctlRetControl = new TextBoxIntWhere();
                    break;

                case "System.DateTime":

                    // The date control receives the same ReadFromSQLServer flag as the check-box
                    // control.
                    ctlRetControl = new TextBoxDatumWhere(predanaDefinice.ReadFromSQLServer);
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere":

                    // This list control is tied to the form before its list source is chosen: it
                    // gets nahoditWorkingOkno and a reference to this form as FrmFilter.
                    ctlRetControl = new AvSeznamSCudlyWhere();
                    ((AvSeznamSCudlyWhere)ctlRetControl).NahoditWorkingOkno = nahoditWorkingOkno;
                    ((AvSeznamSCudlyWhere)ctlRetControl).FrmFilter = this;
                    // Prefers a full list object from SeznamySCudlyObject at index. When that
                    // array is null, or its entry is null, only the definition from
                    // SeznamySCudlyDefOnly at index is set. In those cases SeznamySCudlyDefOnly
                    // must be non-null and cover index, or the indexer throws.
                    if (predanaDefinice.SeznamySCudlyObject != null)
                    {
                        ((AvSeznamSCudlyWhere)ctlRetControl).SeznamSCudlyObject = predanaDefinice.SeznamySCudlyObject[index];
                        if (((AvSeznamSCudlyWhere)ctlRetControl).SeznamSCudlyObject != null)
                        {
                            // A property cannot be passed by ref, so the list's Definice is first
                            // read into a local. NaplnDefiniciFiltru then fills that definition
                            // from the same list, with its last argument set to true.
                            cDefiniceFiltru definiceFiltru = ((AvSeznamSCudlyWhere)ctlRetControl).SeznamSCudlyObject.SeznamSCudly.Definice;
                            AvFilterTabPage.NaplnDefiniciFiltru(ref definiceFiltru, ((AvSeznamSCudlyWhere)ctlRetControl).SeznamSCudlyObject.SeznamSCudly, true);
                        }
                        else
                        {
                            ((AvSeznamSCudlyWhere)ctlRetControl).SeznamySCudlyDefOnly = predanaDefinice.SeznamySCudlyDefOnly[index];
                        }
                    }
                    else
                    {
                        ((AvSeznamSCudlyWhere)ctlRetControl).SeznamySCudlyDefOnly = predanaDefinice.SeznamySCudlyDefOnly[index];
                    }
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikHistoriePropertyWhere":

                    // Uses the form field this.primaryTableName, not the method parameter of the
                    // same name. On this path the parameter may be null or empty, because the type
                    // name can also come from predanaDefinice.Types.
                    ctlRetControl = new CiselnikHistoriePropertyWhere(this.primaryTableName);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikCenovePohybyWhere":

                    // From here on, each case builds one lookup control with a parameterless
                    // constructor unless an argument is shown. The stored type name must match the
                    // key character for character.
                    ctlRetControl = new CiselnikCenovePohybyWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhMajetkuWhere":

                    ctlRetControl = new CiselnikDruhMajetkuWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhPozBudWhere":

                    ctlRetControl = new CiselnikDruhPozBudWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhPozBudAllWhere":

                    ctlRetControl = new CiselnikDruhPozBudAllWhere();
                    break;

                case "CYVETO.WinControls.Ciselniky.CiselnikEmKatastralniUzemiWhere":

                    ctlRetControl = new CiselnikEmKatastralniUzemiWhere();
                    break;

                case "CYVETO.WinControls.Ciselniky.CiselnikEmZpusobUzivaniKNWhere":

                    ctlRetControl = new CiselnikEmZpusobUzivaniKNWhere();
                    break;

                case "CYVETO.WinControls.Ciselniky.CiselnikPSCWhere":

                    ctlRetControl = new CiselnikPSCWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikHOMWhere":

                    ctlRetControl = new CiselnikHOMWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikInterniSKPWhere":

                    ctlRetControl = new CiselnikInterniSKPWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikOrganizaceWhere":

                    ctlRetControl = new CiselnikOrganizaceWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSkupinaMajetkuWhere1":

                    ctlRetControl = new CiselnikSkupinaMajetkuWhere1();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSkupinaMajetkuWhere2":

                    ctlRetControl = new CiselnikSkupinaMajetkuWhere2();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSkupinaMajetkuWhere3":

                    ctlRetControl = new CiselnikSkupinaMajetkuWhere3();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikStredisekWhere":

                    ctlRetControl = new CiselnikStredisekWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikStredisekROWhere":

                    ctlRetControl = new CiselnikStredisekROWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikRTSpravceRozpoctuKapitolaWhere":

                    ctlRetControl = new CiselnikRTSpravceRozpoctuKapitolaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikStredisekRelevantniROWhere":

                    ctlRetControl = new CiselnikStredisekRelevantniROWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUzlovaStrediskaWhere":

                    // No class of its own: CiselnikStredisekWhere is reused with the argument
                    // "cUzlovaStrediska". So this key and the plain CiselnikStredisekWhere key
                    // build the same class, configured differently.
                    ctlRetControl = new CiselnikStredisekWhere("cUzlovaStrediska");
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZpusobVyrazeniWhere":

                    ctlRetControl = new CiselnikZpusobVyrazeniWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZpusobZarazeniWhere":

                    ctlRetControl = new CiselnikZpusobZarazeniWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.DDCiselnikZamWhere":

                    ctlRetControl = new DDCiselnikZamWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.DDCiselnikExtSubjWhere":

                    ctlRetControl = new DDCiselnikExtSubjWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.DDCiselnikFMWhere":

                    ctlRetControl = new DDCiselnikFMWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.DDCiselnikTypuPisWhere":

                    ctlRetControl = new DDCiselnikTypuPisWhere();
                    break;
                case "CYVETO.LanbeVan.Wizards.DDCisObecneDispWhere":
                    // These two cases differ from their neighbours only in layout. They construct
                    // their controls without arguments like the others.
                    ctlRetControl = new DDCisObecneDispWhere();
                    break;
                case "CYVETO.LanbeVan.Wizards.DDssCisZamDleUWhere":
                    ctlRetControl = new DDssCisZamDleUWhere();
                    break;
                case "CYVETO.LanbeVan.Wizards.CiselnikUcetAnalWhere":

                    ctlRetControl = new CiselnikUcetAnalWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikKodRadkuISPWhereP":

                    // One class serves two keys. The key's trailing letter is passed as the
                    // constructor argument: "P" here and "Z" in the next case.
                    ctlRetControl = new CiselnikKodRadkuISPWhere("P");
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikKodRadkuISPWhereZ":

                    ctlRetControl = new CiselnikKodRadkuISPWhere("Z");
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcelWhere":

                    ctlRetControl = new CiselnikUcelWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcelovostWhere":

                    ctlRetControl = new CiselnikUcelovostWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcetRozpocetWhere":

                    ctlRetControl = new CiselnikUcetRozpocetWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZakazkaWhere":

                    ctlRetControl = new CiselnikZakazkaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZakazkaCIWhere":

                    ctlRetControl = new CiselnikZakazkaCIWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZaznamovaPolozkaWhere":

                    ctlRetControl = new CiselnikZaznamovaPolozkaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikPobockaWhere":

                    ctlRetControl = new CiselnikPobockaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikOperaceWhere":

                    ctlRetControl = new CiselnikOperaceWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcSlozkaMzdyWhere":

                    ctlRetControl = new CiselnikUcSlozkaMzdyWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcKategorieZamestnancuWhere":

                    ctlRetControl = new CiselnikUcKategorieZamestnancuWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikTypuDokladuWhere":

                    ctlRetControl = new CiselnikTypuDokladuWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikTypyOperaceWhere":

                    ctlRetControl = new CiselnikTypyOperaceWhere();
                    break;
                case "CYVETO.LanbeVan.Wizards.CiselnikStredisekHOMWhere;H$hom":
                    // The key carries a suffix after a semicolon. For
                    // "CYVETO.LanbeVan.Wizards.CiselnikStredisekHOMWhere;H$hom", IndexOf(";")
                    // finds the separator, and Substring from one past it yields "H$hom". That
                    // text is passed together with the column name from ColumnNames at index. Only
                    // this exact string matches the case, so the suffix passed is always "H$hom".
                    ctlRetControl = new CiselnikStredisekHOMWhere(predanaDefinice.ColumnNames[index], columnType.Substring(columnType.IndexOf(";")+1));
                    break;
                case "CYVETO.LanbeVan.Wizards.CiselnikPokladnaWhere":

                    ctlRetControl = new CiselnikPokladnaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcetWhere":

                    ctlRetControl = new CiselnikUcetWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhPoDokladWhere":

                    ctlRetControl = new CiselnikDruhPoDokladWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUzivatelWhere":

                    ctlRetControl = new CiselnikUzivatelWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhFAPrijateWhere":

                    ctlRetControl = new CiselnikDruhFAPrijateWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhFAVydaneWhere":

                    ctlRetControl = new CiselnikDruhFAVydaneWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhFAOstatniWhere":

                    ctlRetControl = new CiselnikDruhFAOstatniWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhFAOstatniPrijmyWhere":

                    ctlRetControl = new CiselnikDruhFAOstatniPrijmyWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikKonstSymbolWhere":

                    ctlRetControl = new CiselnikKonstSymbolWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikMenaWhere":

                    ctlRetControl = new CiselnikMenaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankaWhere":

                    ctlRetControl = new CiselnikBankaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankovniUcetWhere":

                    // Built with a null first argument and false. The Pobocka key further down
                    // builds the same class with a condition string in place of null.
                    ctlRetControl = new CiselnikBankovniUcetWhere(null, false);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankovniUcetUtvarWhere":

                    ctlRetControl = new CiselnikBankovniUcetUtvarWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankovniUcetCelyUtvarWhere":

                    ctlRetControl = new CiselnikBankovniUcetCelyUtvarWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankovniUcetCelyPobockaWhere":

                    ctlRetControl = new CiselnikBankovniUcetCelyPobockaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikBankovniUcetPobockaWhere":

                    // Same class as the CiselnikBankovniUcetWhere case, but the first argument is
                    // the string "cObjectName = 'cPobocka'" where that case passes null. The
                    // second argument is false in both.
                    ctlRetControl = new CiselnikBankovniUcetWhere("cObjectName = 'cPobocka'", false);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikFAPrijateWhere":

                    ctlRetControl = new CiselnikFAPrijateWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikFAVydaneWhere":

                    ctlRetControl = new CiselnikFAVydaneWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikMenovyKurzWhere":

                    ctlRetControl = new CiselnikMenovyKurzWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZpusobUhradyWhere":

                    ctlRetControl = new CiselnikZpusobUhradyWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPlatbaStavWhere":

                    ctlRetControl = new CiselnikPlatbaStavWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPlatbaPrikazStavWhere":

                    ctlRetControl = new CiselnikPlatbaPrikazStavWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUtvarWhere":

                    ctlRetControl = new CiselnikUtvarWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikFADokladStavWhereP":

                    // One class serves both keys: the key ending in P passes false, and the key
                    // ending in V passes true.
                    ctlRetControl = new CiselnikFADokladStavWhere(false);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikFADokladStavWhereV":

                    ctlRetControl = new CiselnikFADokladStavWhere(true);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikRozvahaWhere":

                    ctlRetControl = new CiselnikRozvahaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikVysledovkaWhere":

                    ctlRetControl = new CiselnikVysledovkaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcProgramWhere":

                    ctlRetControl = new CiselnikUcProgramWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikRozProgramWhere":

                    ctlRetControl = new CiselnikRozProgramWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcKodWhere":

                    ctlRetControl = new CiselnikUcKodWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcObdobiWhere":

                    // One class serves both keys: CiselnikUcObdobiWhere passes 0, and
                    // CiselnikUcVsechnaObdobiWhere passes 1.
                    ctlRetControl = new CiselnikUcObdobiWhere(0);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcVsechnaObdobiWhere":

                    ctlRetControl = new CiselnikUcObdobiWhere(1);
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcetSyntWhere":

                    ctlRetControl = new CiselnikUcetSyntWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUzelWhere":

                    ctlRetControl = new CiselnikUzelWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikTabulkyWhere":

                    ctlRetControl = new CiselnikTabulkyWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhyReplikaciWhere":

                    ctlRetControl = new CiselnikDruhyReplikaciWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikModulWhere":

                    ctlRetControl = new CiselnikModulWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikAgendaWhere":

                    ctlRetControl = new CiselnikAgendaWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUcetniRokWhere":

                    ctlRetControl = new CiselnikUcetniRokWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInObecnyUkazatelWhere":

                    ctlRetControl = new CiselnikInObecnyUkazatelWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInUkazatelINWhere":

                    ctlRetControl = new CiselnikInUkazatelINWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInUkazatelINPotrebWhere":

                    ctlRetControl = new CiselnikInUkazatelINPotrebWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInUkazatelINZdrojeWhere":

                    ctlRetControl = new CiselnikInUkazatelINZdrojeWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInProjektEvidencniWhere":

                    ctlRetControl = new CiselnikInProjektEvidencniWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikInProjektInterniWhere":

                    ctlRetControl = new CiselnikInProjektInterniWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPoDokladWhere":

                    ctlRetControl = new CiselnikPoDokladWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikAkceWhere":

                    ctlRetControl = new CiselnikAkceWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikOkresWhere":

                    ctlRetControl = new CiselnikOkresWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSKPWhere":

                    ctlRetControl = new CiselnikSKPWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSKPVykazWhere":
                    ctlRetControl = new CiselnikSKPVykazWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUsSkladWhere":

                    ctlRetControl = new CiselnikUsSkladWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUsTypPohybuWhere":

                    ctlRetControl = new CiselnikUsTypPohybuWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikUsTypDokladuWhere":

                    ctlRetControl = new CiselnikUsTypDokladuWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikJmenoWhere":

                    ctlRetControl = new CiselnikJmenoWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPrijmeniWhere":

                    ctlRetControl = new CiselnikPrijmeniWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhObjednavekWhere":

                    ctlRetControl = new CiselnikDruhObjednavekWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikObjednavkaStavWhere":

                    ctlRetControl = new CiselnikObjednavkaStavWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikZadankaStavWhere":

                    ctlRetControl = new CiselnikZadankaStavWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikMernaJednotkaWhere":

                    ctlRetControl = new CiselnikMernaJednotkaWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikStavPredkontaceWhere":

                    ctlRetControl = new CiselnikStavPredkontaceWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSmlouvaStavWhere":

                    ctlRetControl = new CiselnikSmlouvaStavWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikDruhSmluvWhere":

                    ctlRetControl = new CiselnikDruhSmluvWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSmluvniTypyWhere":

                    ctlRetControl = new CiselnikSmluvniTypyWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikSmlouvaFakturacniEtapaStavWhere":

                    ctlRetControl = new CiselnikSmlouvaFakturacniEtapaStavWhere();
                    break;

                case "CYVETO.LanbeVan.Wizards.CiselnikPlatebniKalendarStavWhere":

                    ctlRetControl = new CiselnikPlatebniKalendarStavWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikHodnostWhere":

                    ctlRetControl = new CiselnikHodnostWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikTypRozOpatreniWhere":

                    ctlRetControl = new CiselnikTypRozOpatreniWhere();
                    break;

                case "CYVETO.WinControls.CiselnikyWhere.CiselnikSsDruhDaneWhere":

                    ctlRetControl = new CiselnikSsDruhDaneWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikSsZpusobVyrizeniDanovehoRizeniWhere":

                    ctlRetControl = new CiselnikSsZpusobVyrizeniDanovehoRizeniWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikKapitolaWhere":

                    ctlRetControl = new CiselnikKapitolaWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikZdrojRozpoctuWhere":

                    ctlRetControl = new CiselnikZdrojRozpoctuWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikBlokOkruhWhere":

                    ctlRetControl = new CiselnikBlokOkruhWhere();
                    break;
                // This key ends in Vyber rather than Where. It builds the same CiselnikUcelWhere
                // class as the LanbeVan.Wizards CiselnikUcelWhere key.
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikUcelVyber":

                    ctlRetControl = new CiselnikUcelWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikAkceISPWhere":

                    ctlRetControl = new CiselnikAkceISPWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikProgramISPWhere":

                    ctlRetControl = new CiselnikProgramISPWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPodprogramISPWhere":

                    ctlRetControl = new CiselnikPodprogramISPWhere();
                    break;
                
                case "CYVETO.LanbeVan.Wizards.CiselnikRozZaznamWhere":

                    ctlRetControl = new CiselnikRozZaznamWhere();
                    break;
                // The same class is also reached from a key in the CYVETO.WinControls.Ciselniky
                // namespace near the end of the switch, so both spellings give the same control.
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikZamerFaPrijatyDokladWhere":

                    ctlRetControl = new CiselnikZamerFaPrijatyDokladWhere();
                    break;
                case "CYVETO.LanbeVan.Wizards.CiselnikRezervniFondWhere":

                    ctlRetControl = new CiselnikRezervniFondWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikDBTypesScriptCreateWhere":

                    ctlRetControl = new CiselnikDBTypesScriptCreateWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikEmKategorieMajetkuWhere":

                    ctlRetControl = new CiselnikEmKategorieMajetkuWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikEmSortimentWhere":

                    ctlRetControl = new CiselnikEmSortimentWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikPohybyMajetkuWhere":

                    ctlRetControl = new CiselnikPohybyMajetkuWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikZadavaciRizeniWhere":

                    ctlRetControl = new CiselnikZadavaciRizeniWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikZadavaciRizeniDruhWhere":

                    ctlRetControl = new CiselnikZadavaciRizeniDruhWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikZakazkaDruhWhere":

                    ctlRetControl = new CiselnikZakazkaDruhWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikStatWhere":

                    ctlRetControl = new CiselnikStatWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikSmlouvyWhere":

                    ctlRetControl = new CiselnikSmlouvyWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikRozZaznamUcetWhere":

                    ctlRetControl = new CiselnikRozZaznamUcetWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikRozZaznamUcetGridWhere":

                    ctlRetControl = new CiselnikRozZaznamUcetGridWhere();
                    break;
                case "CYVETO.WinControls.CiselnikyWhere.CiselnikSestavySeznamSouctyWhere":

                    ctlRetControl = new CiselnikSestavySeznamSouctyWhere();
                    break;
                // A second key for CiselnikZamerFaPrijatyDokladWhere, differing from the earlier
                // one only in its namespace text.
                case "CYVETO.WinControls.Ciselniky.CiselnikZamerFaPrijatyDokladWhere":

                    ctlRetControl = new CiselnikZamerFaPrijatyDokladWhere();
                    break;
                // Type names matched by no case go through three steps. Module list namespaces get
                // an EMSeznamyWhere, the four SmlouvyAObjednavky lists get a SOSeznamyWhere, and
                // anything else, including null, gets a plain TextBoxWhere.
                default:

                    // IndexOf > -1 means the namespace text appears anywhere in the name, not only
                    // at its start. For example, a name made of "CYVETO.LanbeVan.Pokladna.Seznamy"
                    // plus a class name contains that text and takes this branch.
                    // SmlouvyAObjednavky is not in this list, so its names reach the next test.
                    if (columnType != null)
                        if (columnType.IndexOf("CYVETO.LanbeVan.EvidenceMajetku.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.RegistrZamestnancu.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.Pokladna.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.PoOperace.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.PU.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.Investice.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.SB.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.Sklad.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.GC.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.Rozpocet.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.Fakturace.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.VystrojniSklad.Seznamy") > -1||
                            columnType.IndexOf("CYVETO.LanbeVan.OP.Seznamy") > -1 ||
                            columnType.IndexOf("CYVETO.LanbeVan.SS.Seznamy") > -1
                            )
                        {
                            // EMSeznamyWhere receives the full type name string. The method
                            // returns at once, without reaching the final null check.
                            ctlRetControl = new EMSeznamyWhere(columnType);

                            return ctlRetControl;
                        }

                    // Lists under this namespace are not built from the name string. Each known
                    // class is instantiated here and handed to SOSeznamyWhere.
                    if (columnType != null)
                        if (columnType.IndexOf("CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy") > -1)
                        {
                            // Stays null unless the inner switch recognises the name.
                            Custom.DropDownSeznam aktualniDropDown = null;

                            // The match is exact. A name under this namespace that is not one of
                            // the four listed leaves aktualniDropDown null, and SOSeznamyWhere is
                            // then constructed with null.
                            switch (columnType)
                            {
                                case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cStavRozsireny":

                                    aktualniDropDown = new LanbeVan.SmlouvyAObjednavky.Seznamy.cStavRozsireny();

                                    break;
                                case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cPovaha":

                                    aktualniDropDown = new LanbeVan.SmlouvyAObjednavky.Seznamy.cPovaha();

                                    break;
                                case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cKontrolaParovani":

                                    aktualniDropDown = new LanbeVan.SmlouvyAObjednavky.Seznamy.cKontrolaParovani();

                                    break;
                                case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cStavWF":

                                    aktualniDropDown = new LanbeVan.SmlouvyAObjednavky.Seznamy.cStavWF();

                                    break;
                            }

                            // Returns directly, like the EMSeznamyWhere branch, so the final null
                            // check is not reached.
                            ctlRetControl = new SOSeznamyWhere(aktualniDropDown);

                            return ctlRetControl;
                        }

                    // Catch-all for names matched by no case and no namespace test, including a
                    // null columnType and unlisted built-in types.
                    ctlRetControl = new TextBoxWhere();
                    break;
            }

            if (ctlRetControl == null) ctlRetControl = new TextBoxWhere();

            // The result is a new control on every path except the object-mapping branch. There, a
            // stored object that already implements IWhereAbleControl is returned unchanged, so
            // repeated calls for that column return the same instance.
            return ctlRetControl;
        }
    }
}
