/*
 * A masked text box published to XAML under the MDAName attribute's name. It adds only a MaskType
 * setting (DateOnly, Numeric, Email or Nothing, defaulting to Nothing), which is stored and
 * returned unchanged.
 */
namespace CYVETO.XAMLControls.Basic
{
    using System;


    [CYVETO.Sys.XamlPrizpusobeni.MDAName("CYVETOBasic:CYVETOTextBoxMask")]
    public class CYVETOTextBoxMask : CYVETO.WinControls.Basic.AvTextBoxMask
    {
        public enum MaskTypeEnum
        {
            DateOnly = 0,
            Numeric = 1,
            Email = 2,
            Nothing = 3
        }

        private MaskTypeEnum maskType = MaskTypeEnum.Nothing;

        public MaskTypeEnum MaskType
        {
            get
            {
                return this.maskType;
            }
            set
            {
                this.maskType = value;
            }
        }

    }
}
