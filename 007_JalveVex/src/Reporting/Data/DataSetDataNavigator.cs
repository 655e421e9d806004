using System.Data;
using System.Windows.Forms;
using JalveVex.Basics.Utils;

namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// returns the data from DataSet in aggregated structure
	/// </summary>
	internal class DataSetDataNavigator : SingleObjectDataNavigator
	{

		private			DataSet	dataSet;
		/// <summary>
		/// Initializes a new instance of the  
		///  class.
		/// </summary>
		public			DataSetDataNavigator(object dataObject): base	(dataObject)
		{
			// dataObject must be a DataSet. Otherwise dataSet is null and the members below throw.
			dataSet=dataObject as DataSet;
			Reset();
		}

		public object DataSet{get{return dataSet;}}

		/// <summary>
		/// One child per table, in table order, named by TableName and read through its
		/// DefaultView, so that view's sort and filter apply.
		/// </summary>
		public override DataNavigator[] GetChildNavigators()
		{
			DataNavigator[] navs=new DataNavigator[dataSet.Tables.Count];
			for(int i=0;i<dataSet.Tables.Count;i++)
			{
				navs[i]=new DataTableDataNavigator(dataSet.Tables[i].DefaultView);
				navs[i].Name=dataSet.Tables[i].TableName;
			}
			return navs;
		}

		/// <summary>
		/// An unknown table name gives a null table to CreateNavigator.
		/// </summary>
		public override DataNavigator GetFieldNavigator(string name)
		{
			return CreateNavigator(dataSet.Tables[name]);
		}
	}
}
