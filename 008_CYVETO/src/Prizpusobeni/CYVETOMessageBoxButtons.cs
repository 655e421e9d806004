namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Tlacitka dialogu zobrazeneho pres CYVETOAplication.MessageBox.
    /// </summary>
    public enum CYVETOMessageBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }
}
