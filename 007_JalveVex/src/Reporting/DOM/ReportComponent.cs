/*
 * Base for report DOM elements: it gives each one a Name, a hook for collecting the scripts it
 * contributes, and change notification. The Name setter raises PropertyChanged only when the value
 * differs. Derived classes report their own changes through RaisePropertyChanged, which passes
 * through the overridable OnPropertyChanged to any subscribers.
 */
using System;
using System.ComponentModel;

using JalveVex.Basics;
using JalveVex.Reporting.Rendering;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Summary description for ReportComponent.
	/// </summary>
	public class ReportComponent : Atom
	{
		private string name = string.Empty;
		[Stored(StoredModes.Value)]
		[DefaultValue("")]
		[Category("Design")]
		public string Name 
		{ 
			get { return name; } 
			set { 
				if(name != value)
				{
					name = value;
					RaisePropertyChanged("Name");
				}
			} 
		}

		/// <summary>
		/// Overrides append their script descriptions to the given collection. The base adds
		/// nothing, so an override can call it first without side effects.
		/// </summary>
		public virtual void GetScripts(ScriptInfoCollection scripts)
		{
		}
		/// <summary>
		/// Builds a fresh collection and lets the virtual overload fill it, so callers get every
		/// entry the class chain contributes.
		/// </summary>
		public ScriptInfoCollection GetScripts()
		{
			ScriptInfoCollection result = new ScriptInfoCollection();
			GetScripts(result);
			return result;
		}

		private PropertyChangedEventHandler PropertyChangedDelegate;
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				PropertyChangedDelegate = (PropertyChangedEventHandler)System.Delegate.Combine(PropertyChangedDelegate, value);
			}
			remove {
				PropertyChangedDelegate = (PropertyChangedEventHandler)System.Delegate.Remove(PropertyChangedDelegate, value);
			}
		} // PropertyChanged
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// With no subscribers the combined delegate is null, so this check keeps the
			// invocation from failing.
			if (PropertyChangedDelegate != null)
				PropertyChangedDelegate(this, e);
		} // OnPropertyChanged()
		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		} // RaisePropertyChanged()
	} // ReportComponent
} // namespace
