using System;
using System.Collections;
using System.Reflection;

namespace JalveVex.Basics
{
	/// <summary>
	/// Calls the static Register() of every class of an assembly marked with NeedRegisterAttribute, once per assembly.
	/// </summary>
	public class Initializator
	{
		private static ArrayList initialized = new ArrayList();

		private Initializator()
		{
		}

		public static void InitializeAssembly(Assembly assembly)
		{
			lock (initialized)
			{
				if (initialized.Contains(assembly))
					return;
				initialized.Add(assembly);
			}
			foreach (Type t in assembly.GetTypes())
			{
				if (!t.IsDefined(typeof(NeedRegisterAttribute), false))
					continue;
				MethodInfo register = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
				if (register != null)
					register.Invoke(null, null);
			}
		}
	}
}
