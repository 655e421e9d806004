namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ovladac hlavicky dokladu, ktery drzi formular dokladu (KontrolaPameti uvolni i jeho ovladace).
    /// </summary>
    public interface IHlavickaDokladu
    {
        System.Windows.Forms.Control GetDokladForm();
    }
}
