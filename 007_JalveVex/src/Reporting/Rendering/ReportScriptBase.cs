/*
 * Gives report script code access to the document being rendered, the data objects and the render
 * engine. Page number, page count, column number and the current time are read from the engine on
 * each access, so they reflect the engine's state at that moment.
 */
using System;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Rendering
{
	public class ReportScriptBase
	{
		Document document;
		RenderEngine engine;
		ObjectPointerCollection dataObjects;

		public ReportScriptBase(Document document, ObjectPointerCollection dataObjects, RenderEngine engine)
		{
			this.document = document;
			this.dataObjects = dataObjects;
			this.engine = engine;
		}

		public Document Document
		{
			get { return document; }
		}

		public RenderEngine Engine
		{
			get { return engine; }
		}

		public ObjectPointerCollection DataObjects
		{
			get { return dataObjects; }
		}

		public int PageNumber
		{
			get
			{
				return engine.PageNumber;
			}
		}

		public int PageCount
		{
			get
			{
				return engine.PageCount;
			}
		}

		public int ColumnNumber
		{
			get
			{
				return engine.ColumnNumber;
			}
		}

		public DateTime Now
		{
			get { return engine.Now; }
		}

		public object GetData(string dataMember)
		{
			// The field lookup is done entirely by the engine's data navigation manager.
			return Engine.DataNavigationManager.GetFieldValue(dataMember);
		}
	}
}
