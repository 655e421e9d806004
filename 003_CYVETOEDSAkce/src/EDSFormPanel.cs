using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Řídící bázová třída pro ovládací prvek použitý na záložkách formuláře
    /// </summary>
    public class EDSFormPanel : CYVETO.WinControls.Basic.AvUserControl
    {
        /// <summary>
        /// Set by Init and replaced on every call; derived panels read the shared form data through
        /// it.
        /// </summary>
        protected cSynchroDataFormu ObjDataZalozek;
        // Proměnná pro detekci změny dat
        private bool zmeneno = false;
        public EDSFormPanel()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EDSFormPanel
            // 
            this.Name = "EDSFormPanel";
            this.Size = new System.Drawing.Size(581, 150);
            this.ResumeLayout(false);

        }
        #region IEDSFormPanel Members

        //
        // Delegát pro událost OnZměneno
        //
        public delegate void MeniSe(bool zmeneno);
        //
        // Událost OnZmeneno
        //
        public event EDSFormPanel.MeniSe OnZmeneno;
        // vlastnost Zmeneno
        public virtual bool Zmeneno
        {
            // Derived panels may override this to report the state of their own grids instead of
            // this field.
            get { return this.zmeneno; }
        }

        //
        // Metoda pro nastavení stavu Dat
        //
        public virtual void NastavZmeneno(bool zmeneno)
        {
            // The flag is stored before the event fires, so a handler reading Zmeneno already sees
            // the new value.
            this.zmeneno = zmeneno;
            // The event is raised on every call, even when the value does not change; a false
            // value is also broadcast, for example after a save.
            if (this.OnZmeneno != null) this.OnZmeneno(zmeneno);
        }
        public virtual void Init(cSynchroDataFormu objDataZalozek)
        {
            ObjDataZalozek = objDataZalozek;
        }
        public virtual void Nacti(DBGuid businessId)
        {
            // Every loading and business accessor throws unless a derived panel overrides it, so
            // only call the ones the concrete panel implements.
            throw new Exception("The method or operation is not implemented.");
        }
        public virtual void Nacti()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public virtual T Nacti<T>() where T : class
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public virtual T VratBusiness<T>() where T : class
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The default accepts everything; panels with their own checks override this and return
        /// false to block the caller.
        /// </summary>
        public virtual bool ValidujHodnoty()
        {
            return true;
        }
        /// <summary>
        /// Metoda nastavuje Visible v controls v kontejnru v závislosti na parametru metody.
        /// </summary>
        /// <param name="visible">true - nastavuje visible controls a controls, jejichž název je uveden v Tagu controlu</param>
        /// /// <param name="visible">false - nastavuje false všem controlům a controlům, jejichž název je uveden v Tagu controlu</param>
        public void NastavVisible(bool visible, params Control[] ctls)
        {
            // A null array returns silently; a null element inside the array would throw on the
            // next line.
            if (ctls == null) return;
            foreach (Control ctl in ctls)
            {
                ctl.Visible = visible;
                if (ctl.Tag != null)
                {
                    // The Tag holds a comma-separated list of control names that follow this
                    // control's visibility, e.g. "lblA,txtA" toggles both.
                    string tag = Convert.ToString(ctl.Tag);
                    string[] stringarray = tag.Split(',');
                    // Split always returns at least one element, so this check never skips; an
                    // empty Tag yields one empty name that FindControl does not match.
                    if (stringarray.Length > 0)
                    {
                        foreach (string item in stringarray)
                        {
                            // Names are searched recursively through the whole panel and only the
                            // first match is changed; unknown names are ignored.
                            Control cControl = this.FindControl(item);
                            if (cControl != null) cControl.Visible = visible;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metoda nastavuje Enabled v controls v kontejnru v závislosti na parametru metody.
        /// </summary>
        /// <param name="enabled">true - nastavuje Enabledl controls a controls, jejichž název je uveden v Tagu controlu</param>
        /// /// <param name="enabled">false - nastavuje false všem controlům a controlům, jejichž název je uveden v Tagu controlu</param>
        public void NastavEnabled(bool enabled, params Control[] ctls)
        {
            if (ctls == null) return;
            foreach (Control ctl in ctls)
            {
                ctl.Enabled = enabled;
                if (ctl.Tag != null)
                {
                    // Same Tag convention as NastavVisible: the listed controls take the same
                    // Enabled value as the owning control.
                    string tag = Convert.ToString(ctl.Tag);
                    string[] stringarray = tag.Split(',');
                    if (stringarray.Length > 0)
                    {
                        foreach (string item in stringarray)
                        {
                            Control cControl = this.FindControl(item);
                            if (cControl != null) cControl.Enabled = enabled;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metoda nastavuje povinnost v parametrech, co implementují ICheckable
        /// </summary>
        /// <param name="Povinne">vlastnost povinne</param>
        /// /// <param name="ctls">controly, jejichž vlastnost se má nastavit</param>
        public void NastavPovinne(bool povinne, params CYVETO.WinControls.Interfaces.ICheckable[] ctls)
        {
            if (ctls == null) return;
            foreach (CYVETO.WinControls.Interfaces.ICheckable ctl in ctls)
            {
                ctl.Povinne = povinne;
            }
        }
        #endregion
        /// <summary>
        /// Zpětná akceptace zde provedených změn pro nově provedené změny
        /// použije se v metodě, přidávání nového záznamu, kdy je nejprve uložen prázdný záznam
        /// a následně naplněny jeho hodnoty
        /// </summary>
        public virtual void AcceptChanges()
        {
            // Panels that support adding a record by first saving an empty one must override this.
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Privates
        protected void NastavOnChangeUdalosti(Control container)
        {
            // Only direct children are scanned here; containers that are none of the listed
            // editors are walked recursively. Calling this twice on the same container subscribes
            // the handlers twice.
            foreach (Control control in container.Controls)
            {
                if (control is TextBox)
                    (control as TextBox).TextChanged += new EventHandler(anyCtrl_Changed);
                else if (control is RadioButton)
                    (control as RadioButton).CheckedChanged += new EventHandler(anyCtrl_Changed);
                else if (control is CheckBox)
                    (control as CheckBox).CheckedChanged += new EventHandler(anyCtrl_Changed);
                else if (control is CYVETO.WinControls.Custom.DropDownComboBox)
                    (control as CYVETO.WinControls.Custom.DropDownComboBox).ValueChanged += new EventHandler(anyCtrl_Changed);
                else if (control is CYVETO.WinControls.Custom.AvCiselnik)
                    (control as CYVETO.WinControls.Custom.AvCiselnik).AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(anyCtrl_Changed);
                else if (control.Controls.Count > 0)
                    NastavOnChangeUdalosti(control);
            }

        }
        private void anyCtrl_Changed(Object sender, EventArgs e)
        {
            NastavZmeneno(true);
        }
        /// <summary>
        /// Overload matching the AvCiselnik key-change delegate signature; the key itself is
        /// ignored.
        /// </summary>
        private void anyCtrl_Changed(Object sender, String key)
        {
            NastavZmeneno(true);
        }
        private Control FindControl(string controlId)
        {
            // The search includes nested controls, and names are not unique across containers, so
            // the first hit wins.
            Control[] foundControls = Controls.Find(controlId, true);
            if (foundControls.Length > 0) return foundControls[0];
            return null;
        }
        #endregion
    }
}
