namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Zobrazeni hlasky uzivateli (implementuje uzivatelske rozhrani, registruje se v CYVETOAplication).
    /// </summary>
    public interface IMessageBox
    {
        CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons, CYVETOMessageBoxIcon icon);
        CYVETODialogResult Show(string text, string caption);
        CYVETODialogResult Show(string text);
    }
}
