namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Ucetni doklad, jehoz zmena stavu se promita do vazaneho prvotniho dokladu (SpolecneZmeny).
    /// </summary>
    public interface ICUtDoklad
    {
        string IdPrvDokladuVazanychNaUtDoklad { get; }
        VazebniSloupecPrvDokladuEnum VazebniSloupecPrvDokladu { get; }
        string PuvodniStav { get; }
        string NovyStav { get; }
    }
}
