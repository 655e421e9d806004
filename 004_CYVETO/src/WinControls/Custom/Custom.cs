/*
 * Defines an event argument object and two grid column rules that plug into the same
 * IAvGridViewColumnCondition contract. ReadOnlyConditions ties a comparison on one column to a
 * second, read-only column. ZaltevexGridStyle ties a comparison on one column to a row colour.
 * Both keep a condition and up to two compared values, and both translate their own condition enum
 * into AvGridViewColumnCondition. The grid can tell the two kinds apart by the fixed ISortStyleId
 * each returns. Each kind leaves the other kind's member empty: read-only rules report
 * Color.Empty, and colour styles report no read-only column.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Carries the row, the field name and the new value of a changed cell; all four values are set
    /// once in the constructor and can only be read afterwards.
    /// </summary>
    public class AvCellValueChangedEventArgs2 : System.EventArgs
    {
        private DataRow row;
        private DataRow currentAvCiselnikRow;
        private string fieldName;
        private object value;

        /// <summary>
        /// Stores the references exactly as given, with no null checks, so any of them may be null
        /// for the handler to deal with.
        /// </summary>
        public AvCellValueChangedEventArgs2(DataRow row, DataRow CurrentAvCiselnikRow, string fieldName, object value)
        {
            this.row = row;
            this.currentAvCiselnikRow = CurrentAvCiselnikRow;
            this.fieldName = fieldName;
            this.value = value;
        }

        public object Value
        {
            get
            {
                return this.value;
            }
        }

        public DataRow RowInTable
        {
            get
            {
                return this.row;
            }
        }

        public string FieldName
        {
            get
            {
                return this.fieldName;
            }
        }

        /// <summary>
        /// Holds the second row passed to the constructor; it is not checked and may be null.
        /// </summary>
        public DataRow CurrentAvCiselnikDataRow
        {
            get
            {
                return this.currentAvCiselnikRow;
            }
        }
    }

    /// <summary>
    /// A grid rule that compares the value in ColumnName with Hodnota1 (and Hodnota2 for range
    /// conditions) and names the column, ReadOnlyColumnName, that defines the read-only values.
    /// </summary>
    public class ReadOnlyConditions : IAvGridViewColumnCondition
    {
        private string columnName;
        private string readOnlyColumnName;
        private object hodnota1;
        /// <summary>
        /// Read only by the two-value conditions Between and NotBetween, per the constructor's
        /// documentation; other conditions can leave it null.
        /// </summary>
        object hodnota2;
        private ColumnsConditionsEnum podminka;

        /// <summary>
        /// Condition for reading rows in grid
        /// </summary>
        /// <param name="podm">Type of abstract column condition</param>
        /// <param name="val1">Define parameter for abstract column condition</param>
        /// <param name="val2">Define parameter for abstract column condition 2 (use for example in exrpession BETWEEN, NOT BETWEEN)</param>
        /// <param name="colName">Column name with values for definition reading</param>
        /// <param name="roColName">Column name with define readonly values</param>
        public ReadOnlyConditions(ColumnsConditionsEnum podm, object val1, object val2, string colName, string roColName)
        {
            this.podminka = podm;
            this.hodnota1 = val1;
            this.hodnota2 = val2;
            this.columnName = colName;
            this.readOnlyColumnName = roColName;
        }

        /// <summary>
        /// Shares its backing field with ISloupec, so setting either one changes both.
        /// </summary>
        public string ColumnName
        {
            get
            {
                return this.columnName;
            }
            set
            {
                this.columnName = value;
            }
        }

        /// <summary>
        /// IROSloupec reads this property, so a change here is seen through the interface.
        /// </summary>
        public string ReadOnlyColumnName
        {
            get
            {
                return this.readOnlyColumnName;
            }
            set
            {
                this.readOnlyColumnName = value;
            }
        }

        /// <summary>
        /// Shares its backing field with IHodnotaProAvGridView1; the same holds for Hodnota2 and
        /// IHodnotaProAvGridView2.
        /// </summary>
        public object Hodnota1
        {
            get
            {
                return this.hodnota1;
            }
            set
            {
                this.hodnota1 = value;
            }
        }

        public object Hodnota2
        {
            get
            {
                return this.hodnota2;
            }
            set
            {
                this.hodnota2 = value;
            }
        }


        public ColumnsConditionsEnum Podminka
        {
            get
            {
                return this.podminka;
            }
            set
            {
                this.podminka = value;
            }
        }

        #region IHodnotaProAvGridView1

        /// <summary>
        /// Interface view of the first compared value; setting it replaces Hodnota1.
        /// </summary>
        public object IHodnotaProAvGridView1
        {
            get
            {
                return this.hodnota1;
            }

            set
            {
                this.hodnota1 = value;
            }
        }

        #endregion

        #region IHodnotaProAvGridView2

        public object IHodnotaProAvGridView2
        {
            get
            {
                return this.hodnota2;
            }

            set
            {
                this.hodnota2 = value;
            }
        }

        #endregion
        #region AbstractColumnCondition

        /// <summary>
        /// Translates each ColumnsConditionsEnum member to the AvGridViewColumnCondition member of
        /// the same name. For example, a rule built with Between, 10 and 20 reports Between, and
        /// the grid receives 10 and 20 through the two value properties.
        /// </summary>
        public AvGridViewColumnCondition AbstractColumnCondition
        {
            get
            {
                AvGridViewColumnCondition ret = AvGridViewColumnCondition.None;

                switch (this.podminka)
                {
                    case ColumnsConditionsEnum.Between:
                        ret = AvGridViewColumnCondition.Between;
                        break;
                    case ColumnsConditionsEnum.Equal:
                        ret = AvGridViewColumnCondition.Equal;
                        break;
                    case ColumnsConditionsEnum.Greater:
                        ret = AvGridViewColumnCondition.Greater;
                        break;
                    case ColumnsConditionsEnum.GreaterOrEqual:
                        ret = AvGridViewColumnCondition.GreaterOrEqual;
                        break;
                    case ColumnsConditionsEnum.Less:
                        ret = AvGridViewColumnCondition.Less;
                        break;
                    case ColumnsConditionsEnum.LessOrEqual:
                        ret = AvGridViewColumnCondition.LessOrEqual;
                        break;
                    case ColumnsConditionsEnum.NotBetween:
                        ret = AvGridViewColumnCondition.NotBetween;
                        break;
                    case ColumnsConditionsEnum.NotEqual:
                        ret = AvGridViewColumnCondition.NotEqual;
                        break;
                    case ColumnsConditionsEnum.None:
                        ret = AvGridViewColumnCondition.None;
                        break;
                    // Catches values that are not named members of the enum, such as an integer
                    // cast to ColumnsConditionsEnum, and turns them into None.
                    default:
                        ret = AvGridViewColumnCondition.None;
                        break;
                }
                return ret;
            }
        }

        #endregion

        #region ISloupecDoGridu

        public string ISloupec
        {
            get
            {
                return this.columnName;
            }

            set
            {
                this.columnName = value;
            }
        }

        #endregion
        #region IROSloupecDoGridu

        /// <summary>
        /// Read-only through the interface: it has no setter, so the column can only be changed
        /// with ReadOnlyColumnName.
        /// </summary>
        public string IROSloupec
        {
            get
            {
                return this.ReadOnlyColumnName;
            }
        }

        #endregion
        #region IHODNOTAPROSORTSTYLE

        /// <summary>
        /// Fixed id that tells read-only rules apart from colour styles; it must not change or
        /// equal the one in ZaltevexGridStyle.
        /// </summary>
        public Guid ISortStyleId
        {
            // A new Guid instance is built on every call, but it always has the same value, so
            // callers must compare by value.
            get
            {
                return new Guid("680C5938-DAD0-4D37-A59B-8FEA9E4C4DCC");
            }
        }

        #endregion

        #region IColor

        /// <summary>
        /// Read-only rules carry no colour, so the grid receives Color.Empty for them.
        /// </summary>
        public System.Drawing.Color IColor
        {
            get
            {
                return System.Drawing.Color.Empty;
            }
        }

        #endregion
    }

    /// <summary>
    /// A grid rule that paints a row when the value in ColumnName meets Podminka against Hodnota1
    /// (and Hodnota2 for range conditions); the colour is chosen from the palette below when the
    /// rule is built.
    /// </summary>
    public class ZaltevexGridStyle : IAvGridViewColumnCondition
    {
        /// <summary>
        /// These palette fields are public, static and writable. The constructor copies the current
        /// value into the instance, so changing a field affects only styles built afterwards, not
        /// existing ones.
        /// </summary>
        public static Color SoftInfo2 = Color.FromArgb(234, 255, 159);
        public static Color SoftInfo = Color.LightYellow;
        public static Color Info = Color.Yellow;
        public static Color SoftWarning = Color.LightBlue;
        public static Color Warning = Color.CornflowerBlue;
        public static Color SoftError = Color.Pink;
        public static Color Error = Color.Red;
        public static Color EvenLines = Color.FromArgb(223, 223, 223);
        /// <summary>
        /// Named choices passed to the constructor; TaskNeedNewApproveByOwner has no case in the
        /// constructor's switch, so it ends up as SoftInfo.
        /// </summary>
        public enum GridColors
        {
            SoftInfo,
            Info,
            SoftWarning,
            Warning,
            SoftError,
            Error,
            SoftInfo2,
            TaskNeedNewApproveByOwner
        }

        /// <summary>
        /// Set to a fresh Guid string per instance, so two styles with identical rules still get
        /// different names unless the setter overwrites one.
        /// </summary>
        string styleName;
        string columnName;
        object hodnota1;
        object hodnota2;
        ColorConditionsEnum podminka;
        /// <summary>
        /// The colour shown by IColor; it is fixed at construction but can be replaced through
        /// Barva.
        /// </summary>
        Color barva;


        /// <summary>
        /// Konstruktor trid ZaltevexGridStyle, specializuje jeden radek gridu, kde je definovana podminka sloupce 
        /// (Rules)(definována samostatně, jednou! - vice radku a vice pravidel spolu nesouvisi) pro tisk barvy 
        /// v radku gridu. 
        /// </summary>
        /// <param name="podm">Podmínka pro provedení formátování</param>
        /// <param name="val1">Hodnota 1, která bude porovnávána s hodnotou v sloupci datagridu</param>
        /// <param name="val2">Hodnota 2, která bude porovnávána s hodnotou v sloupci datagridu. Druhá hodnota se zadává
        /// pokud je porovnání definováno pro 2 hodnoty (např. určuje rozmezí od-do)</param>
        /// <param name="colName">Název sloupce, na který se bude aplikovat podmíněné formátování</param>
        /// <param name="color">Barva, která bude aplikována na podmíněně formátěvný sloupec</param>
        public ZaltevexGridStyle(ColorConditionsEnum podm, object val1, object val2, string colName, GridColors color)
        {
            this.podminka = podm;
            this.hodnota1 = val1;
            this.hodnota2 = val2;
            this.columnName = colName;
            this.styleName = Guid.NewGuid().ToString();
            // Resolves the enum choice to an actual Color. For example, GridColors.Warning gives
            // CornflowerBlue as the palette stood at that moment.
            switch (color)
            {
                case GridColors.SoftInfo:
                    this.barva = SoftInfo;
                    break;

                case GridColors.SoftInfo2:
                    this.barva = SoftInfo2;
                    break;

                case GridColors.Info:
                    this.barva = Info;
                    break;

                case GridColors.SoftWarning:
                    this.barva = SoftWarning;
                    break;

                case GridColors.Warning:
                    this.barva = Warning;
                    break;

                case GridColors.SoftError:
                    this.barva = SoftError;
                    break;

                case GridColors.Error:
                    this.barva = Error;
                    break;

                // Covers TaskNeedNewApproveByOwner and any undefined value, giving both the
                // SoftInfo colour.
                default:
                    this.barva = SoftInfo;
                    break;
            }
        }

        /// <summary>
        /// Writable, so callers can replace the generated unique name with their own.
        /// </summary>
        public string StyleName
        {
            get
            {
                return this.styleName;
            }
            set
            {
                this.styleName = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return this.columnName;
            }
            set
            {
                this.columnName = value;
            }
        }

        public object Hodnota1
        {
            get
            {
                return this.hodnota1;
            }
            set
            {
                this.hodnota1 = value;
            }
        }

        public object Hodnota2
        {
            get
            {
                return this.hodnota2;
            }
            set
            {
                this.hodnota2 = value;
            }
        }

        public ColorConditionsEnum Podminka
        {
            get
            {
                return this.podminka;
            }
            set
            {
                this.podminka = value;
            }
        }

        /// <summary>
        /// Setting this changes the colour the grid reads through IColor as well.
        /// </summary>
        public System.Drawing.Color Barva
        {
            get
            {
                return this.barva;
            }
            set
            {
                this.barva = value;
            }
        }

        #region IHodnotaProAvGridView1

        public object IHodnotaProAvGridView1
        {
            get
            {
                return this.hodnota1;
            }

            set
            {
                this.hodnota1 = value;
            }
        }

        #endregion

        #region IHodnotaProAvGridView2

        public object IHodnotaProAvGridView2
        {
            get
            {
                return this.hodnota2;
            }

            set
            {
                this.hodnota2 = value;
            }
        }

        #endregion

        #region AbstractColumnCondition

        /// <summary>
        /// Has no explicit case for None, unlike ReadOnlyConditions; None and any undefined value
        /// both reach the default and yield None.
        /// </summary>
        public AvGridViewColumnCondition AbstractColumnCondition
        {
            get
            {
                AvGridViewColumnCondition ret = AvGridViewColumnCondition.None;

                switch (this.podminka)
                {
                    case ColorConditionsEnum.Between:
                        ret = AvGridViewColumnCondition.Between;
                        break;
                    case ColorConditionsEnum.Equal:
                        ret = AvGridViewColumnCondition.Equal;
                        break;
                    case ColorConditionsEnum.Greater:
                        ret = AvGridViewColumnCondition.Greater;
                        break;
                    case ColorConditionsEnum.GreaterOrEqual:
                        ret = AvGridViewColumnCondition.GreaterOrEqual;
                        break;
                    case ColorConditionsEnum.Less:
                        ret = AvGridViewColumnCondition.Less;
                        break;
                    case ColorConditionsEnum.LessOrEqual:
                        ret = AvGridViewColumnCondition.LessOrEqual;
                        break;
                    case ColorConditionsEnum.NotBetween:
                        ret = AvGridViewColumnCondition.NotBetween;
                        break;
                    case ColorConditionsEnum.NotEqual:
                        ret = AvGridViewColumnCondition.NotEqual;
                        break;
                    default:
                        ret = AvGridViewColumnCondition.None;
                        break;
                }

                return ret;
            }
        }

        #endregion


        #region ISloupecDoGridu

        /// <summary>
        /// Goes through the ColumnName property rather than the field, so any logic added to
        /// ColumnName applies here too.
        /// </summary>
        public string ISloupec
        {
            get
            {
                return this.ColumnName;
            }

            set
            {
                this.ColumnName = value;
            }
        }

        #endregion

        #region IHODNOTAPROSORTSTYLE

        /// <summary>
        /// A fixed id distinct from the one in ReadOnlyConditions, so every colour style reports
        /// the same value and the grid can group them as one kind.
        /// </summary>
        public Guid ISortStyleId
        {
            get
            {
                return new Guid("A7A3C0DB-CAAE-4C77-BAAE-2CF23438B336");
            }
        }

        #endregion

        #region IColor

        /// <summary>
        /// Returns the instance colour, which reflects the constructor's choice or a later Barva
        /// assignment.
        /// </summary>
        public System.Drawing.Color IColor
        {
            get
            {
                return this.barva;
            }
        }
        #endregion

        #region IROSloupecDoGridu

        /// <summary>
        /// Colour styles name no read-only column, so the grid receives null here.
        /// </summary>
        public string IROSloupec
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
