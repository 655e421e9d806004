namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Vysledek dialogu zobrazeneho pres CYVETOAplication.MessageBox.
    /// </summary>
    public enum CYVETODialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        Zavri = 100,
        nedef = 101
    }
}
