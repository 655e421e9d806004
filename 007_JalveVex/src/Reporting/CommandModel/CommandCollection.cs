using System;
using System.Collections;

namespace JalveVex.Reporting.CommandModel {

	/// <summary>
	/// Strongly-typed collection of Command objects.
	/// </summary>
	public class CommandCollection : CollectionBase {
		#region Public Methods

		/// <summary>
		/// Adds a Command object to the end of the collection.
		/// </summary>
		/// <param name="value">The Command to add.</param>
		/// <returns></returns>
		public Command Add ( Command value ) {
			// Goes through CollectionBase.List, which rejects a null Command with
			// ArgumentNullException.
			List.Add ( value );
			return value;
		}

		/// <summary>
		/// Adds an array of Command objects to the end of the
		/// collection.
		/// </summary>
		/// <param name="values">An array of Command objects to add.</param>
		public void Add ( Command[] values ) {
			// A null array throws when enumerated; items are added in array order.
			foreach ( Command item in values ) {
				Add ( item );
			}
		}

		/// <summary>
		/// Removes a Command object from the collection.
		/// </summary>
		/// <param name="value">The Command to remove.</param>
		public void Remove ( Command value ) {
			// CollectionBase.List throws ArgumentException when the Command is not in the
			// collection.
			List.Remove ( value );
		}

		/// <summary>
		/// Removes a range of Command objects from the collection.
		/// </summary>
		/// <param name="index">The index of the first Command to remove.</param>
		/// <param name="count">The number of Commands to remove.</param>
		public void RemoveRange ( int index, int count ) {
			// The loop only counts. Each RemoveAt(index) shifts the rest down, so the same slot is
			// emptied count times. With index 2 and count 3, the items first found at 2, 3 and 4
			// are removed.
			for ( int i = index ; i < index + count ; i++ ) {
				List.RemoveAt ( index );
			}
		}


		/// <summary>
		/// Inserts a Command object into the collection at the
		/// specified index.
		/// </summary>
		/// <param name="index">The zero-based index where the Command will be inserted.</param>
		/// <param name="value">The Command to insert.</param>
		public void Insert ( int index, Command value ) {
			List.Insert ( index, value );
		}

		/// <summary>
		/// Determines whether a Command object is located in the
		/// collection.
		/// </summary>
		/// <param name="value">The Command to search for.</param>
		/// <returns>true if the Command object is found; otherwise, false.</returns>
		public bool Contains ( Command value ) {
			return List.Contains ( value );
		}

		/// <summary>
		/// Searches the collection for a Command object and returns its index or
		/// −1 if it cannot be found.
		/// </summary>
		/// <param name="value">The Command to search for.</param>
		/// <returns>The zero−based index of the specified Command object or −1 if the object is not found.</returns>
		public int IndexOf ( Command value ) {
			return List.IndexOf ( value );
		}

		#endregion Public Methods


		#region Default Indexed Property


		/// <summary>
		/// Default indexed property that allows you to omit the method
		/// name when referencing collections using this class Type.
		/// </summary>
		public Command this[int index] {
			get { return List[index] as Command; }
			set { List[index] = value; }
		}

		#endregion Default Indexed Property
	}
}
