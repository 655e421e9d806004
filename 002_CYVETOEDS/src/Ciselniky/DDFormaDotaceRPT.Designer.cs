namespace CYVETO.EDS.Ciselniky
{
    partial class DDFormaDotaceRPT
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DDFormaDotace
            // 
            this.Name = "DDFormaDotace";
            this.ValueChanged += new System.EventHandler(this.DDFormaDotace_ValueChanged_1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
