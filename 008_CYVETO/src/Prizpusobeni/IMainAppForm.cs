namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Hlavni okno aplikace: text ve stavovem radku.
    /// </summary>
    public interface IMainAppForm
    {
        void SetStatusBarText(string key, string text);
    }
}
