namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Ikona dialogu zobrazeneho pres CYVETOAplication.MessageBox (hodnoty jako u MessageBoxIcon).
    /// </summary>
    public enum CYVETOMessageBoxIcon
    {
        None = 0,
        Hand = 16,
        Stop = 16,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64
    }
}
