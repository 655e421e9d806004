/*
 * Tree node that carries a string ID, which the tree view matches case-insensitively in FindNode,
 * and the DataRow it was built from, which selection handling reads back as the current row.
 */
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	public class AvTreeNode : TreeNode
	{
        private string id;
        private DataRow nodeDataRow;
        
        public AvTreeNode(string uid)
        {
            this.ID = uid;
        }


        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public DataRow NodeDataRow
        {
            get
            {
                return nodeDataRow;
            }
            set
            {
                nodeDataRow = value;
            }
        }
	}
}
