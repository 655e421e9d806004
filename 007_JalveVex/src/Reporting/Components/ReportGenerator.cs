using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO;
using JalveVex.Reporting.Rendering;
using JalveVex.Reporting.Export;
using JalveVex.Reporting.Components.Design;
using JalveVex.Reporting.Components.Internal;
using JalveVex.Reporting.Designer;
using JalveVex.Reporting.DOM;
using JalveVex.Basics;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.Windows.Forms;
using System.CodeDom.Compiler;

namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// Represents the report generator which generates DOM document 
	/// using the template and the data which can be fed in 
	/// by the set of data sources.
	/// </summary>
	[Designer(typeof(ReportGeneratorDesigner))]
	[ToolboxBitmap(typeof(ReportGenerator))]
	public class ReportGenerator : ReportBase, IRenderSite
	{
		private DOM.Document template = new DOM.Document();
		private bool modalProgressForm = true;
		private ExceptionMode exceptionMode = ExceptionMode.Warning;
		private ExceptionMode currentExceptionMode;
		private IRenderSite externalRenderSite = null;
		private ObjectPointerCollection dataSources = new ObjectPointerCollection();
		private RenderEngine engine;
		private Container components = null;
		private RenderProgressForm progressForm = null;

		/// <summary>
		/// Creates the ReportGenerator object
		/// </summary>
		/// <param name="container">The container to add this object to.</param>
		public ReportGenerator(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Creates the ReportGenerator object
		/// </summary>
		public ReportGenerator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#region DOM properties
		/// <summary>
		/// Gets or sets the template used to generate document
		/// </summary>
		[Browsable(false)]
		public DOM.Document Template
		{
			get
			{
				return template;
			}
			set
			{
				template = value;
			}
		}

		/// <summary>
		/// Specifies whether the document is already generated.
		/// </summary>
		[Browsable(false)]
		public override bool IsPrepared
		{
			get
			{
				return Document != null;
			}
		}
		#endregion
		#region Rendering properties
		/// <summary>
		/// Specifies whether the modal progress form should be displayed during the document preparation.
		/// </summary>
		[DefaultValue(true)]
		public bool ModalProgressForm
		{
			get { return modalProgressForm; }
			set { modalProgressForm = value; }
		}

		/// <summary>
		/// Specifies the action to be performed in the event of the exception.
		/// </summary>
		[DefaultValue(ExceptionMode.Warning)]
		public ExceptionMode ExceptionMode
		{
			get { return exceptionMode; }
			set { exceptionMode = value; }
		}
		/// <summary>
		/// Generates the document
		/// </summary>
		/// <param name="renderSite"></param>
		public override void Prepare(IRenderSite renderSite)
		{
			// Clearing the previous result first means IsPrepared reports false for the whole run,
			// and stays false if the run fails or yields no pages.
			Document = null;
			// A non-null engine marks a run in progress; only DocumentCompleted resets it, so a
			// second call before completion throws.
			if (engine != null)
				throw new Exception("Render already started");
			externalRenderSite = renderSite;
			// The mode is copied per run so that Abort or IgnoreAll chosen in the exception dialog
			// changes only this run, not the configured ExceptionMode.
			currentExceptionMode = exceptionMode;
			engine = new RenderEngine(this);
			engine.Objects = DataSources;
			try
			{
				// The form must exist before StartRender, because ProgressStart, ShowProgress and
				// HandleException all skip their work while progressForm is null.
				CreateProgressForm();
				engine.StartRender(template);
			}
			finally
			{
				// Once StartRender returns, the form is dropped even if an exception escaped, so a
				// later run never reuses a closed dialog.
				progressForm = null;
			}
		}

		/// <summary>
		/// Generates and returns generated document.
		/// </summary>
		/// <param name="renderSite"></param>
        /// <returns></returns>
        public override DOM.Document RenderDocument(IRenderSite renderSite)
        {
            // Same guard as Prepare, but no progress form is created, so without an external site
            // no progress or error dialogs are shown.
            Document = null;
            if (engine != null)
                throw new Exception("Render already started");
            externalRenderSite = renderSite;
            currentExceptionMode = exceptionMode;
            engine = new RenderEngine(this);
            engine.Objects = DataSources;
            return engine.RenderDocument(template);
        }

		/// <summary>
		/// Generates the document
		/// </summary>
		public override void Prepare()
		{
			Prepare(null);
		}

		/// <summary>
		/// Loads a template from a stream.
		/// </summary>
		/// <param name="stream"></param>
		public void LoadTemplate(Stream stream)
		{
			// The cast throws InvalidCastException if the stream holds some other serialized root
			// type.
			Template = (DOM.Document)(new XmlSerializationManager()).DeSerialize(stream);
		}
		/// <summary>
		/// Loads a template from a document file.
		/// </summary>
		/// <param name="filename"></param>
		public void LoadTemplate(string filename)
		{
			Template = (DOM.Document)(new XmlSerializationManager()).DeSerialize(filename);
		}

		private void CancelPrepare(object sender, EventArgs e)
		{
			engine.CancelRender();
		}
		#endregion
		#region Data properties and methods

		/// <summary>
		/// Gets or sets the collection of data sources used to access 
		/// data required to generate report.
		/// </summary>
		[Editor(typeof(ObjectPointerCollectionEditor), typeof(UITypeEditor))]
		[Category("Data")]
		public ObjectPointerCollection DataSources
		{
			get { return dataSources; }
			set { dataSources = value; }
		}
		#endregion

		#region Design template
		/// <summary>
		/// Start design mode
		/// </summary>
		/// <returns></returns>
		public bool DesignTemplate()
		{
			// The result of the designer is discarded; this overload always returns false.
			DesignTemplate(string.Empty);
			return false;
		}

		/// <summary>
		/// Start design mode
		/// </summary>
		/// <param name="fileName">File to load template from. If not specified then current template is used.</param>
		/// <returns></returns>
		public bool DesignTemplate(string fileName)
		{
			// Trial shows the about dialog and then still opens the designer; Lite stops here and
			// returns false.
			switch (Register.Version)
			{
				case ProductVersion.Trial:
					using (AboutForm form = new AboutForm())
						form.ShowDialog();
					break;
				case ProductVersion.Lite:
					MessageBox.Show("Cant run End-User Designer in Lite Edition.", "Report Sharp-Shooter", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
			}
			using (DesignerForm d = new DesignerForm())
			{
				// The data source manager is set before the document is attached, so the designer
				// can resolve sources while loading it.
				d.Designer.DataSourceManager = new CompositeDataSourceManager(DataSources, template);
				d.Designer.AttachDocument(fileName, template);
				d.WindowState = FormWindowState.Maximized;
				d.ShowDialog();
				// The template is replaced by the designer's document even when the user did not
				// save; the return value only reports SaveChanges.
				template = d.Designer.Document;
				return d.Designer.SaveChanges;
			}
		}
		#endregion
		#region IRenderSite methods
		private void CreateProgressForm()
		{
			progressForm = new RenderProgressForm();
			progressForm = new RenderProgressForm();
			// Cancel only asks the engine to stop; completion still arrives through
			// DocumentCompleted.
			progressForm.cancelButton.Click += new EventHandler(CancelPrepare);
		}

		void IRenderSite.ProgressStart()
		{
			if (externalRenderSite == null)
				DoProgressStart();
			else externalRenderSite.ProgressStart();
		}

		private void DoProgressStart()
		{
			// With ModalProgressForm, ShowDialog blocks this call until the form closes, so
			// rendering has to continue through callbacks rather than after this returns.
			if ((progressForm != null) && (!progressForm.Visible))
			{
				if (ModalProgressForm)
					progressForm.ShowDialog();
				else
					progressForm.Show();
			}
		}

		void IRenderSite.ProgressEnd()
		{
			if (externalRenderSite == null)
				DoProgressEnd();
			else externalRenderSite.ProgressEnd();
		}

		private void DoProgressEnd()
		{
			if (progressForm != null)
			{
				progressForm.Close();
				progressForm = null;
			}
		}

		void IRenderSite.ShowProgress(string state, string subState)
		{
			if (externalRenderSite == null)
				DoShowProgress(state, subState);
			else externalRenderSite.ShowProgress(state, subState);
		}

		private void DoShowProgress(string state, string subState)
		{
			if (progressForm != null)
			{
				progressForm.progressLabel.Text = state;
				progressForm.subProgressLabel.Text = subState;
				// Update forces an immediate repaint, since the render loop may not let the
				// message pump run between steps.
				progressForm.progressLabel.Update();
				progressForm.subProgressLabel.Update();
			}
		}

		void IRenderSite.ShowError(Exception e)
		{
			if (externalRenderSite == null)
			{
				// Errors are shown only while a progress form exists, that is, during Prepare;
				// RenderDocument without an external site shows nothing.
				if (progressForm != null)
				{
					if (e is ScriptException)
					{
						using (ScriptErrorsList f = new ScriptErrorsList())
						{
							f.errorListBox.BeginUpdate();
							f.errorListBox.Items.Clear();
							foreach(CompilerError ce in (e as ScriptException).CompilerResults.Errors)
							{
								string s = ce.FileName;
								// With no backslash, LastIndexOf returns -1 and the whole file
								// name is kept.
								int i = s.LastIndexOf("\\");
								string name = s.Substring(i + 1).Replace("$", ".");
								f.errorListBox.Items.Add(name + "  line: " + ce.Line + " column: " + ce.Column + " " + ce.ErrorText);
							}
							f.errorListBox.EndUpdate();
							f.ShowDialog();
						}
					}
					else
						MessageBox.Show(e.Message, "Generátor sestav", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else externalRenderSite.ShowError(e);
		}

		void IRenderSite.DocumentCreated(DOM.Document document)
		{
			if (externalRenderSite != null)
				externalRenderSite.DocumentCreated(document);
		}

		void IRenderSite.DocumentCompleted(DOM.Document document)
		{
			// An empty production document counts as not prepared, so IsPrepared is false when no
			// pages were produced.
			if ((engine.ProductionDocument != null) && (engine.productionDocument.Pages.Count > 0))
			    Document = engine.ProductionDocument;
            else
                Document = null;
			// Resetting the engine before the completion event lets handlers start a new run.
			engine = null;
			OnRenderComplited();
			if (externalRenderSite != null)
				externalRenderSite.DocumentCompleted(document);
		}

		private event EventHandler cancelRender = null;

		event EventHandler IRenderSite.CancelRender
		{
			add
			{
				// Handlers are forwarded to the external site only if one is set when they
				// subscribe; changing the site later does not move them.
				cancelRender += value;
				if (externalRenderSite != null)
					externalRenderSite.CancelRender += value;
			}
			remove
			{
				cancelRender -= value;
				if (externalRenderSite != null)
					externalRenderSite.CancelRender -= value;
			}
		}

		private ExceptionDialog CreateExceptionDialog()
		{
			return new ExceptionDialog();
		}

		void IRenderSite.HandleException(Exception e)
		{
			if (progressForm != null)
			{
				if (currentExceptionMode == ExceptionMode.Warning)
				{
					// The dialog is created through Invoke on the progress form's thread, because
					// this callback may run on the render thread.
					using (ExceptionDialog d  = (ExceptionDialog)progressForm.Invoke(new CreateExceptionDialogInvoker(CreateExceptionDialog)))
					{
						switch (d.ShowException(e, progressForm))
						{
							case ExceptionQueryResult.Abort:
								// Abort switches the rest of the run to Fail, so this and every
								// later exception is rethrown.
								currentExceptionMode = ExceptionMode.Fail;
								break;
							case ExceptionQueryResult.Ignore:
								break;
							case ExceptionQueryResult.IgnoreAll:
								currentExceptionMode = ExceptionMode.Ignore;
								break;
						}
					}
				}
			}
			// Without a progress form the configured mode applies directly: Fail rethrows, while
			// Warning and Ignore swallow the exception.
			if (currentExceptionMode == ExceptionMode.Fail)
				throw e;
		}

		private delegate ExceptionDialog CreateExceptionDialogInvoker();
		#endregion
	}
}
