namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Ke kteremu prvotnimu dokladu je ucetni doklad vazan.
    /// </summary>
    public enum VazebniSloupecPrvDokladuEnum
    {
        Zadny = 0,
        cFaPrijatyDoklad = 1,
        cFaVydanyDoklad = 2
    }
}
