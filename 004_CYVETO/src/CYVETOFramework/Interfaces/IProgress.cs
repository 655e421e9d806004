namespace CYVETO.CYVETOFramework.Interfaces
{
    /// <summary>
    /// Prubeh dlouhe operace (kroky a polozky v kroku), ktery klient cte ze serveru (ServerProgressSingl).
    /// </summary>
    public interface IProgress
    {
        System.Guid Progress_id { get; set; }
        int MaxCountSteps { get; set; }
        int CurrentStep { get; set; }
        int PercentDoneSteps { get; }
        int MaxCountItems { get; set; }
        int CurrentPosition { get; set; }
        int PercentDoneItems { get; }
        string CurrentProgressItemText { get; set; }
        string CurrentActionText { get; set; }
    }
}
