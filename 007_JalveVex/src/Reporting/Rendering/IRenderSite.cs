using System;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Rendering
{
	/// <summary>
	/// The host of a render: it shows progress and errors and receives the finished document.
	/// </summary>
	public interface IRenderSite
	{
		void ProgressStart();
		void ProgressEnd();
		void ShowProgress(string state, string subState);
		void ShowError(Exception e);
		void DocumentCreated(Document document);
		void DocumentCompleted(Document document);
		event EventHandler CancelRender;
		void HandleException(Exception e);
	}
}
