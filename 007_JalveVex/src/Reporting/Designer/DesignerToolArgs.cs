/*
 * Carries seven independent boolean flags, all false until set, with no logic of their own. Their
 * meaning lies entirely with the code that sets and reads them.
 */
namespace JalveVex.Reporting.Designer
{
	public class DesignerToolArgs
	{
		/// <summary>
		/// Setting one flag never changes another.
		/// </summary>
		private bool updateErrorList = false;
		public bool UpdateErrorList
		{
			get {return updateErrorList;}
			set {updateErrorList = value;}
		}
		private bool documentChanged = false;
		public bool DocumentChanged
		{
			get {return documentChanged;}
			set {documentChanged = value;}
		}
		private bool selectionChange = false;
		public bool SelectionChange
		{
			get {return selectionChange;}
			set {selectionChange = value;}
		}
		private bool updateView = false;
		public bool UpdateView
		{
			get {return updateView;}
			set {updateView = value;}
		}
		private bool updateActions = false;
		public bool UpdateActions
		{
			get {return updateActions;}
			set {updateActions = value;}
		}
		private bool updateScrolls = false;
		public bool UpdateScrolls
		{
			get {return updateScrolls;}
			set {updateScrolls = value;}
		}
		private bool init = false;
		public bool Init
		{
			get {return init;}
			set {init = value;}
		}
	
	}
}
