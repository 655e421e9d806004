namespace CYVETO.CYVETOFramework {
    using System;

    /// <summary>
    /// Atribut pro označen metod vhodných pro scheduler.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method , Inherited = false, AllowMultiple = false)]
    public class SchedulerMethodAttribute : System.Attribute {
        /// <summary>
        /// Klíč metody. Volátelný ze schedueleru.
        /// </summary>
        private string klic;

        /// <summary>
        /// Srozumitelný popis metody. Volátelný ze schedueleru.
        /// </summary>
        private string popis;

        /// <summary>
        /// Inicializuje instanci třídy <see cref="SchedulerMethodAttribute"/>.
        /// </summary>
        /// <param name="klic">An klíč metody.</param>
        /// <param name="popis">A srozumitelný popis</param>
        public SchedulerMethodAttribute(string klic, string popis) {
            // Both values are stored as given; null and empty strings are accepted.
            this.klic = klic;
            this.popis = popis;
        }

        /// <summary>
        /// Získá klíč metody. Volátelný ze schedueleru.
        /// </summary>
        /// <value>Klíč metody.</value>
        public string Klic {
            // The key by which the scheduler finds the method.
            get { return klic; }
        }

        /// <summary>
        /// Získá srozumitelný popis metody. Volátelný ze schedueleru.
        /// </summary>
        /// <value>Srozumitelný popis metody.</value>
        public string Popis {
            // A readable description, for display only.
            get { return popis; }
        }
    }
}
