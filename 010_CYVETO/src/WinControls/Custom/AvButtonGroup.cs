/*
 * A bordered panel that holds a vertical column of AvButton controls and sizes itself to them.
 * Callers add buttons, then call SrovnejCudly to stack them and count them. The count is kept in
 * pocetCudluNaPanelu and gates the hiding Width setter, so a nonzero width only sticks once
 * buttons have been counted. An optional splitter is hidden when assigned and shown only while the
 * panel holds buttons. Buttons are found by UID to toggle Enabled or Visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CYVETO.CYVETOFramework;
using System.Xml.Serialization;

using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
    [Serializable]
    public class AvButtonGroup : Panel
    {

        private AvSplitter odkazNaSplitter;
        /// <summary>
        /// Write-only. Assigning a splitter hides it at once; SrovnejCudly shows it again only when
        /// at least one button is present.
        /// </summary>
        public AvSplitter OdkazNaSplitter
        {
            set
            {
                odkazNaSplitter = value;
                if (odkazNaSplitter != null)
                    odkazNaSplitter.Visible = false;
            }
        }
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only by SrovnejCudly. While it is 0, the Width setter ignores every nonzero value.
        /// </summary>
        private int pocetCudluNaPanelu = 0;

		public AvButtonGroup()
		{
			InitializeComponent();

			// This goes through the hiding Width setter. With no buttons counted yet, the nonzero
			// 100 is not applied, so the size set in InitializeComponent remains.
			this.BorderStyle = BorderStyle.Fixed3D;
			this.Width = 100;
		}
        
		public void AddButton(String text, String uid, String parentUID, System.EventHandler ev, Boolean isEnabled)
		{
			CYVETO.WinControls.Basic.AvButton button = new CYVETO.WinControls.Basic.AvButton();
			button.Text = text;
			button.UID = uid;
			button.ParentUID = parentUID;
			button.Click += ev;
			button.FlatStyle = FlatStyle.Popup;
			button.Enabled = isEnabled;
			AddButton( button );
		}

		public void AddButton( AvButton button )
		{
			this.Controls.Add(button);
		}


		/// <summary>
		/// Turns on TriTecky for each button, stretches it to panel width minus 20 and anchors it
		/// left and right. It then widens the panel to fit the longest text. For example, if the
		/// widest text measures 80, the width becomes max(current, 100). An empty panel is set to
		/// 0.
		/// </summary>
		public void SetMinWidth()
		{
			int maxWidth = 0;
			int actualWidth = 0;
			for (int i = 0; i < Controls.Count; i++)
				if (Controls[i] is AvButton)
				{
					((AvButton)Controls[i]).TriTecky = true;
                    Controls[i].Width = this.Width - 20;
					Controls[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					actualWidth = CYVETO.Win32API.WinSize.ComputeControlWidth(Controls[i].Font, Controls[i].Text);
					if (actualWidth > maxWidth)
						maxWidth = actualWidth;
				}
			if (Controls.Count == 0)
				Width = 0;
			else
				Width = System.Math.Max(Width, 10 + maxWidth + 10);
		}

        public void RemoveAll()
        {
            for (int i = 0; i < Controls.Count; i++)
                if (Controls[i] is AvButton)
                {
                    Controls.Remove(Controls[i]);
                    // Removing a control shifts the later ones down one index, so i steps back to
                    // avoid skipping the next control.
                    i--;
                }
        }

		/// <summary>
		/// Stacks the buttons 30 pixels apart at Left 10, starting from Top 30; the third button
		/// lands at Top 90. Its count then drives the splitter's visibility and the panel width.
		/// </summary>
		public void SrovnejCudly()
		{
			int poradi = 0;
			for (int i = 0; i < this.Controls.Count; i++)
				if (this.Controls[i] is AvButton)
				{
					poradi++;
					this.Controls[i].Top = poradi * 30;
					this.Controls[i].Left = 10;
				}

            pocetCudluNaPanelu = poradi;

            if (odkazNaSplitter != null)
                odkazNaSplitter.Visible = (poradi != 0);


            if (poradi == 0)
            {
                Width = 0;
            }
            else
            {
                if (Width == 0)
                {
                    // A zero-width panel that now has buttons takes the width of the first child
                    // control plus 20.
                    Width = this.Controls[0].Width + 20;
                }
            }
		}

		/// <summary>
		/// sets enable property on item with Uid = UID
		/// </summary>
		/// <param name="UID">button Uid</param>
		/// <param name="enabled">enabled value</param>
		public void SetEnableOnItem(String UID, Boolean enabled)
		{
			setEnableOnItem(UID,true,enabled,false);
		}

		/// <summary>
		/// sets visible property on item with Uid = UID
		/// </summary>
		/// <param name="UID">button Uid</param>
		/// <param name="visible">visible value</param>
		public void SetVisibleOnItem(String UID, Boolean visible)
		{
			setEnableOnItem(UID,false,false,visible);
		}

		/// <summary>
		/// setEnabled picks whether Enabled or Visible is changed. The loop stops at the first
		/// matching UID, so duplicate UIDs affect only the first button, and an unknown UID changes
		/// nothing.
		/// </summary>
		private void setEnableOnItem(String UID, Boolean setEnabled, Boolean enabled, Boolean visible)
		{
			for (int i = 0; i < Controls.Count; i++)
				if ( Controls[i] is AvButton )
					if ( ((AvButton) Controls[i]).UID == UID )
					{
						if (setEnabled)
							((AvButton)Controls[i]).Enabled = enabled;
						else
							((AvButton)Controls[i]).Visible = visible;
						return;
					}
		}

        /// <summary>
        /// Hides Control.Width, so only calls typed as AvButtonGroup pass this check. Zero is
        /// always accepted; other values are accepted only once SrovnejCudly has counted buttons.
        /// </summary>
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                if( pocetCudluNaPanelu > 0 || value == 0 )
                {
                    if( base.Width != value )
                    {
                        base.Width = value;
                    }
                }
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// AvButtonGroup
			// 
			this.Name = "AvButtonGroup";
			this.Size = new System.Drawing.Size(160, 328);
		}
		#endregion
	}
}
