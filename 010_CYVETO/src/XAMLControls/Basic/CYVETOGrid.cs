/*
 * TableLayoutPanel that mirrors a XAML-style Grid. NactiRowsColumnsStyles sizes the table from the
 * number of row and column definitions in an XML node, and AddControl places controls into cells
 * with optional spans.
 */
using System.Windows.Forms;
using System.Xml;

using CYVETO.CYVETOFramework;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Basic;

namespace CYVETO.XAMLControls.Basic
{
    [MDANameAttribute("CYVETOBasic:CYVETOGrid")]
    public class CYVETOGrid : TableLayoutPanel
    {
        public CYVETOGrid()
        {
            this.DoubleBuffered = true;
            this.AutoSize = true;
            this.Location = new System.Drawing.Point(10, 10);
        }

        /// <summary>
        /// Nacte styly radku a sloupcu gridu z XML
        /// </summary>
        /// <param name="_node"></param>
        public void NactiRowsColumnsStyles(XmlNode _node)
        {
            // Counts RowDefinition and ColumnDefinition children only under the
            // Grid.RowDefinitions and Grid.ColumnDefinitions children; other nodes are ignored.
            // Example: three RowDefinition and two ColumnDefinition elements give a table of 3
            // rows by 2 columns.
            int _rowsCount = 0, _columnsCount = 0;
            XmlNode _nodeChild = null;

            foreach (XmlNode _node1 in _node.ChildNodes)
            {
                //nacti pocet radku
                if (_node1.Name == "Grid.RowDefinitions")
                {
                    foreach (object _subnode in _node1.ChildNodes)
                    {
                        _nodeChild = (XmlNode)_subnode;
                        if (_nodeChild.Name == "RowDefinition") _rowsCount++;
                    }
                }

                //nacti pocet sloupcu
                if (_node1.Name == "Grid.ColumnDefinitions")
                {
                    foreach (object _subnode in _node1.ChildNodes)
                    {
                        _nodeChild = (XmlNode)_subnode;
                        if (_nodeChild.Name == "ColumnDefinition") _columnsCount++;
                    }
                }
            }
            NactiRowStyles(_rowsCount);
            NactiColumnStyles(_columnsCount);
        }

        private void NactiRowStyles(int _RowsCount)
        {
            // Each row gets an AutoSize style, so the 25 height is not used for sizing. New styles
            // are appended to any already present.
            this.RowCount = _RowsCount;
            for (int i = 0; i < _RowsCount; ++i)
            {
                RowStyles.Add(new RowStyle(SizeType.AutoSize, 25F));
            }
        }

        private void NactiColumnStyles(int _ColumnsCount)
        {
            this.ColumnCount = _ColumnsCount;
            for (int i = 0; i < _ColumnsCount; ++i)
            {
                ColumnStyles.Add(new ColumnStyle());
            }
        }

        /// <summary>
        /// Radio buttons go into the cell directly. Any other control is wrapped in an auto-sized
        /// AvPanel with zero margin that takes the control's TabIndex, so tab order follows the
        /// wrapped controls. Labels get a margin of 4 pixels on top and 10 on the right. Spans are
        /// set only when they are above 1.
        /// </summary>
        public void AddControl(Control ctrl, CYVETOPositoinInGrid _positionInGrid)
        {
            Control _ctr1 = new Control();
            if (ctrl is AvRadioButton)
            {
                _ctr1 = ctrl;
            }
            else
            {
                _ctr1 = new AvPanel();
                _ctr1.TabIndex = ctrl.TabIndex;
                _ctr1.AutoSize = true;
                _ctr1.Margin = new Padding(0, 0, 0, 0);
                if (ctrl is AvLabel) _ctr1.Margin = new Padding(0, 4, 10 , 0);
                _ctr1.Controls.Add(ctrl);
            }
            this.Controls.Add(_ctr1, _positionInGrid.Grid_Column, _positionInGrid.Grid_Row);
            if (_positionInGrid.Grid_ColumnSpan > 1) this.SetColumnSpan(_ctr1, _positionInGrid.Grid_ColumnSpan);
            if (_positionInGrid.Grid_RowSpan > 1) this.SetRowSpan(_ctr1, _positionInGrid.Grid_RowSpan);
        }
    }
}
