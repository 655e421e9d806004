/*
 * Typed list of ScriptInfo built on CollectionBase. The indexer is read-only and yields null for
 * any item that is not a ScriptInfo.
 */
using System.Collections;

namespace JalveVex.Reporting.Rendering
{
	public class ScriptInfoCollection : CollectionBase
	{
		public ScriptInfo Add(ScriptInfo value)
		{
			List.Add(value);
			return value;
		}

		public void Remove(ScriptInfo value)
		{
			List.Remove(value);
		}

		public void Insert(int index, ScriptInfo value)
		{
			List.Insert(index, value);
		}
		public ScriptInfo this[int index]
		{
			get
			{
				return List[index] as ScriptInfo;
			}
		}

	}
}
