/*
 * Maps server file stream modes onto System.IO.FileMode values, so a cast between the two keeps
 * the same file-opening behaviour.
 */
using System.IO;

public enum ServerFileStreamFileMode {
	CreateNew = System.IO.FileMode.CreateNew,
	Create	  = System.IO.FileMode.Create,
	/// <summary>
	/// Opens the file if it exists, otherwise creates it.
	/// </summary>
	fsForgetClient = System.IO.FileMode.OpenOrCreate
}
