using System;
namespace CYVETO.Sys.XamlPrizpusobeni
{
    /// <summary>
    /// Jmeno MDA pro uziti v Xament souborech typu *.cPrizpusoben
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public class MDANameAttribute : Attribute
    {
        private string mdaName;

        public MDANameAttribute(string _mdaName)
        {
            mdaName = _mdaName;
        }

        public string MDAName
        {
            get { return mdaName; }
        }
    }
}
