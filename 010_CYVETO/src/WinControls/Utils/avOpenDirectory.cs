using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Zahrnuje metody a vlastnosti pro výběr nového adresáře a zjištění jeho cesty.
	/// </summary>
	public class avOpenDirectory: System.Windows.Forms.Design.FolderNameEditor
	{
		public avOpenDirectory()
		{
			// The browser and its flags are static, so every instance replaces the browser shared
			// by all instances.
			_fbd = new FolderBrowser();
			fbf = FolderNameEditor.FolderBrowserFolder.Desktop;
			fbs = 0;
			// The Desktop flag set just above is cleared again, leaving network neighbourhood as
			// the root, which is stored in fbf but never applied to the browser.
			fbf &= ~FolderNameEditor.FolderBrowserFolder.Desktop;
			fbf |= FolderNameEditor.FolderBrowserFolder.NetworkNeighborhood;
			fbs &= ~FolderNameEditor.FolderBrowserStyles.BrowseForEverything;
			// Only the edit box style remains; browsing for any object is switched off.
			fbs |= FolderNameEditor.FolderBrowserStyles.ShowTextBox;
			_fbd.Style = fbs;
		}
		
		/// <summary>
		/// Dialogové okno trubrouseru rozpozná stisknutí tlačítka OK a zapisuje návratovou hodnotu do továtto metody
		/// </summary>
		public DialogResult BrowserDialogResult
		{
			get
			{
				return browserDialogResult;
			}
		}

		/// <summary>
		/// Property zahrnující metody pro zobrazení dialogu pro otevření adresáře a jeho cesty
		/// </summary>
		public string DirectoryName
		{
			get 
			{	
				// Reading this property opens the dialog each time and records its result for
				// BrowserDialogResult.
				browserDialogResult = _fbd.ShowDialog();
				return _fbd.DirectoryPath;
			}
		}

		private static  System.Windows.Forms.Design.FolderNameEditor.FolderBrowserFolder fbf;
		private static FolderNameEditor.FolderBrowserStyles fbs;
		private static FolderNameEditor.FolderBrowser _fbd = null;
		private System.Windows.Forms.DialogResult browserDialogResult;
	}
}
