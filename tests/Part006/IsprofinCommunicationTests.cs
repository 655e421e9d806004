/*
 * Tests action and sub-action communication objects without a database: new IDs when an action is
 * copied, filtering of history items before save, and the database lookups for child objects. The
 * first test links one child to the action by hand, through NastavSiNadrizeneho and a two-slot
 * PodrizeneObjekty array, then resets the IDs and compares them with the originals. The database
 * tests use a subclass that declares sub-actions as its child type. They hand each job to
 * ConnectionAssert, which expects the job to fail with the SQL connection error.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// Copying an action: ResetujID gives the action and each child a new ID, points the children at the new action
	/// and keeps the original ID (Kamarad_id) so the copy can find its original.
	/// </summary>
	[Collection("AvTrace settings")]
	public class IsprofinCommunicationTests
	{
		[Fact]
		public void CopyGivesNewIdsAndRepointsChildren()
		{
			// The action and its child are created with the same session guid.
			DBGuid session = cBaseDataCommunication.CloneGuid;
			cIsprofinAkceCommunication akce = new cIsprofinAkceCommunication(session);
			string puvodni = Guid.NewGuid().ToString();
			akce.ID = puvodni;
			cIsprofinPodAkceCommunication dite = new cIsprofinPodAkceCommunication(session);
			string puvodniDite = Guid.NewGuid().ToString();
			dite.ID = puvodniDite;
			dite.NastavSiNadrizeneho(puvodni);
			// The struct is created with two slots, but only slot 0 gets a child, so ResetujID
			// meets one empty slot.
			akce.PodrizeneObjekty = new cIsprofinCommunication.StructPodrizeneObj[] { new cIsprofinCommunication.StructPodrizeneObj(2) };
			akce.PodrizeneObjekty[0].cIspComunication[0] = dite;

			akce.ResetujID();

			Assert.NotEqual(puvodni, akce.ID.ToString());
			Assert.Equal(puvodni, akce.Kamarad_id.ToString());
			Assert.NotEqual(puvodniDite, dite.ID.ToString());
			Assert.Equal(puvodniDite, dite.Kamarad_id.ToString());
			// The child's EProjekt_ID now holds the action's new ID, not the one it was linked to.
			Assert.Equal(akce.ID.ToString(), dite.EProjekt_ID.ToString());
		}

		[Fact]
		public void MovingAChildToAnotherActionIsNotRecordedInHistory()
		{
			cIsprofinPodAkceCommunication dite = new cIsprofinPodAkceCommunication(cBaseDataCommunication.CloneGuid);
			SmallHistoricItemCollection historie = new SmallHistoricItemCollection();
			// One history item is made for EProjekt_ID and one for Akce_ID. After
			// UpravHistoryPredSave, only the Akce_ID change may remain in the child's own
			// collection.
			foreach (string vlastnost in new string[] { "EProjekt_ID", "Akce_ID" })
			{
				SmallHistoricItem zmena = dite.CreateNewHistoricItem();
				zmena.Property = vlastnost;
				historie.AddItem(zmena);
			}

			// The collection is passed by ref, but the assertion reads the object's
			// HistoricItemCollection, not the local variable.
			dite.UpravHistoryPredSave(ref historie);

			Assert.Equal(new string[] { "Akce_ID" }, Array.ConvertAll(dite.HistoricItemCollection.Items, z => z.Property));
		}
		/// <summary>An action whose children are of the sub-action type.</summary>
		private class AkceSPodrizenymi : cIsprofinAkceCommunication
		{
			public AkceSPodrizenymi(DBGuid sId) : base(sId) { }
			/// <summary>
			/// Declaring cIsprofinPodAkceCommunication as the only child type gives the load and
			/// delete jobs a child type to look up.
			/// </summary>
			public override Type[] PodrizeneObjektyTyp { get { return new[] { typeof(cIsprofinPodAkceCommunication) }; } }
		}

		/// <summary>
		/// Each row pairs a label with a job on the children. The label only tells the two theory
		/// cases apart.
		/// </summary>
		public static readonly object[][] PraceSPodrizenymi =
		{
			new object[] { "nacteni", (Action<cIsprofinCommunication>)(a => a.NactiPodrizeneObjekty()) },
			new object[] { "smazani", (Action<cIsprofinCommunication>)(a => a.PromazPodrizeneObjekty(new System.Collections.Generic.List<cIsprofinCommunication>())) },
		};

		[Theory]
		[MemberData(nameof(PraceSPodrizenymi))]
		public void ChildRecordsAreLookedUpInTheDatabase(string prace, Action<cIsprofinCommunication> uloha)
		{
			// This test uses a new DBGuid rather than CloneGuid, and the action gets a fresh ID
			// before the job runs.
			AkceSPodrizenymi akce = new AkceSPodrizenymi(new DBGuid());
			akce.ID = Guid.NewGuid().ToString();
			Assert.NotNull(prace);
			ConnectionAssert.DojdeKeSpojeni(() => uloha(akce));
		}
	}
}
