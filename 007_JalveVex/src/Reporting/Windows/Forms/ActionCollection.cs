/*
 * A typed wrapper over CollectionBase for Action items, with lookup by index or by name.
 */
using System;
using System.Collections;
namespace JalveVex.Reporting.Windows.Forms {
	public class ActionCollection: CollectionBase {
     

        public Action Add( Action value ) {
			List.Add( value );
            return value;
        }

        /// <summary>
        /// Adds the actions in array order; a null array throws on enumeration.
        /// </summary>
        public void AddRange( Action[] values ) {

            foreach (Action a in values)
            {
                Add( a);
            }
        }

        public void Remove( Action value ) {
            List.Remove( value );
        }

        public void Insert( int index, Action value ) {
            List.Insert( index, value );
        }

        public bool Contains( Action value ) {
            return List.Contains( value );
        }

        public Action this[ int index ] {
            get {
                return (List[index] as Action);
            }
        }

        /// <summary>
        /// Walks the list in order and returns the first action whose Name equals the given string
        /// exactly, or null when none does.
        /// </summary>
        public Action this[ string name ] {
            get {
                foreach (Action a in this)
                    if (a.Name == name)
                        return a;
  
				return null;
            }
        }

        public int IndexOf( Action value ) {
            return List.IndexOf( value );
        }
    }
}
