/*
 * Three serializable holder classes, each made only of private fields behind plain get/set
 * properties with no checks: one pairs a cProjekt with a string, one wraps a single DataTable, and
 * one carries two DataTables together with four int bounds.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Akce;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	[Serializable()]
	public class NH_Projekt
	{
		private CYVETO.EDS.Akce.cProjekt projekt;
		private string hlaska;

		public CYVETO.EDS.Akce.cProjekt Projekt
		{
			get { return projekt; }
			set { projekt = value; }
		}

		public string Hlaska
		{
			get { return hlaska; }
			set { hlaska = value; }
		}
	}

	[Serializable()]
	public class NH_DataTable
	{
		private DataTable retDataTable;

		public DataTable RetDataTable
		{
			get { return retDataTable; }
			set { retDataTable = value; }
		}
	}

	/// <summary>
	/// Holds the two DataTables RetDataTableI and RetDataTableN, plus two min/max pairs of ints,
	/// one for Invest and one for NeInvest; nothing in the class ties the bounds to the tables'
	/// contents.
	/// </summary>
	[Serializable()]
	public class NH_DT_DT_Int_Int_Int_Int
	{
		private int minRokNeInvest;
		private int maxRokNeInvest;
		private int minRokInvest;
		private int maxRokInvest;
		private DataTable retDataTableI;
		private DataTable retDataTableN;

		public int MinRokNeInvest
		{
			get { return minRokNeInvest; }
			set { minRokNeInvest = value; }
		}

		public int MaxRokNeInvest
		{
			get { return maxRokNeInvest; }
			set { maxRokNeInvest = value; }
		}

		public int MinRokInvest
		{
			get { return minRokInvest; }
			set { minRokInvest = value; }
		}

		public int MaxRokInvest
		{
			get { return maxRokInvest; }
			set { maxRokInvest = value; }
		}

		public DataTable RetDataTableI
		{
			get { return retDataTableI; }
			set { retDataTableI = value; }
		}

		public DataTable RetDataTableN
		{
			get { return retDataTableN; }
			set { retDataTableN = value; }
		}
	}
}
