// Stand-in for the TWAIN scanner component: the enumerations its callers name.
namespace openTwain.Enumerations
{
    /// <summary>Page sizes a TWAIN source can be asked for.</summary>
    public enum SupportedSizes : short
    {
        None = 0,
        A4 = 1,
        A5 = 5,
        A3 = 11,
        USLetter = 3,
        USLegal = 4
    }
}

namespace ScannerComponent
{
    /// <summary>Colour mode of the scan.</summary>
    public enum ColorModes
    {
        BlackWhite = 0,
        Gray = 1,
        Color = 2
    }

    public delegate void ActivityChange();

    public delegate void DocumentScanned(ImageEditor justScanned);

    /// <summary>Scan settings the form stores in the user config and restores.</summary>
    public class ScannerSetting
    {
        public ColorModes color = ColorModes.BlackWhite;
        public int resolution = 300;
        public openTwain.Enumerations.SupportedSizes size = openTwain.Enumerations.SupportedSizes.A4;
        public bool useFeeder = false;
        public bool useDuplex = false;
    }
}
