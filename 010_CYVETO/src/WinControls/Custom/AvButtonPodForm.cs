/*
 * Button carrying an order number and a visibility flag, for use in a panel that arranges such
 * buttons.
 */
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Custom
{
    public class AvButtonPodForm:AvButton,CYVETO.WinControls.Interfaces.IButtonPodForm
    {
        private byte poradi;
        private bool jsemVidet;



        public AvButtonPodForm()
            : base()
        {
            // Buttons start with JsemVidet true.
            jsemVidet = true;
        }
        /// <summary>
        /// Poradi zobrazeni prvku v panelu BraciPanel
        /// </summary>
        public byte Poradi
        {
            get { return poradi; }
            set { poradi = value;
            // A new order refreshes the parent, if there is one; without a parent, only the value
            // is stored.
            if (this.Parent != null) this.Parent.Refresh();
            }
        }
        public bool JsemVidet
        {
            get { return jsemVidet; }
            // Storing this flag triggers no refresh.
            set { jsemVidet = value; }
        }


    }
}
