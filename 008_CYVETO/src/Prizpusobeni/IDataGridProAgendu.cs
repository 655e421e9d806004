/*
 * Contract for an agenda's list grid, which IGetDataGridProAgendu creates for a given agenda: it
 * reloads data, refreshes one row by UID and exchanges synchronization with a detail through
 * ObjektProSynchronizaci and SynchronizeEvent.
 */
namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Seznam (grid) agendy: nacitani dat, synchronizace s detailem.
    /// </summary>
    public interface IDataGridProAgendu
    {
        string IDIdentifier { get; set; }
        string UID { get; set; }
        bool NevyvolavejSynchroEventy { get; set; }
        bool ProbihaNacitaniDat { get; }
        void FirstSynchronize();
        void Requery();
        void RequeryVeVlakne();
        void RefreshRow(string uid);
        CYVETO.WinControls.Interfaces.AvISynchronize ObjektProSynchronizaci { get; set; }
        event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent;
    }
}
