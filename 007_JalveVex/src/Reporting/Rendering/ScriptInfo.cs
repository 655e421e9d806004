/*
 * Holds the pieces that describe one script attached to a report component, as plain settable
 * properties with no checks. These are the script text, event name, event argument and delegate
 * types, data bindings and a CodeDOM statement collection. Text and event name start empty, and
 * bindings and statements start null until assigned.
 */
using System.CodeDom;
using System;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Rendering
{
	public class ScriptInfo
	{
		private string scriptText= string.Empty;
		private string eventName = string.Empty;
		private ReportComponent reportControl;
		private ReportDataBindingCollection bindings = null;
		private CodeStatementCollection statements = null;
		private Type eventArgType;
		private Type eventDelegateType;

		public ReportComponent Control { 
			get
			{
				return reportControl;
			}
			set
			{
				reportControl = value;
			}
		}

		public string ScriptText
		{
			get
			{
				return scriptText;
			}
			set
			{
				scriptText = value;
			}
		}

		public string EventName
		{
			get
			{
				return eventName;
			}
			set
			{
				eventName = value;
			}
		}

		public Type EventArgType
		{
			get
			{
				return eventArgType;
			}
			set
			{
				eventArgType = value;
			}
		}

		public Type EventDelegateType
		{
			get
			{
				return eventDelegateType;
			}
			set
			{
				eventDelegateType = value;
			}
		}

		public ReportDataBindingCollection Bindings
		{
			get
			{
				return bindings;
			}
			set
			{
				bindings = value;
			}
		}

		public CodeStatementCollection Statements
		{
			get
			{
				return statements;
			}
			set
			{
				statements = value;
			}
		}
	}

}
