namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Cekaci okno: NahodOkno vrati identifikator, kterym ho ShodOkno zavre.
    /// </summary>
    public interface ICekaciOkno
    {
        string NahodOkno(string text);
        string NahodOkno(string text, bool zobrazOkno);
        void ShodOkno(string guid);
    }
}
