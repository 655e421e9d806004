namespace CYVETO.CYVETOFramework {
    /// <summary>
    /// Umožnuje snadný přístup ke vlastnosti Id apod.
    /// </summary>
    /// <typeparam name="T">Typ Wrapovaného objektu</typeparam>
    public class RemoteObjectClientWrapper<T> where T : SmallBaseObject {
        private T remoteObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteObjectClientWrapper&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="remoteObject">The object.</param>
        public RemoteObjectClientWrapper(T remoteObject) {
            // A null object is stored without a check; ID and ClientLoad then throw.
            this.remoteObject = remoteObject;
        }

        //povinná metoda
        /// <summary>
        /// Načte ze donného guid pro wrapovany objekt
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void ClientLoad(string guid) {
            // The load result replaces the wrapped object, so RemoteObject afterwards returns the
            // loaded instance, not the one given to the constructor.
            this.remoteObject = (T) this.remoteObject.ClientLoad(guid);
        }

        // nepovinná metoda

        /// <summary>
        /// Gets the remote object.
        /// </summary>
        /// <value>The remote object.</value>
        public T RemoteObject
        {
            get { return this.remoteObject; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string ID
        {
            // Read from the current wrapped object each time, so it follows any later load.
            get { return this.remoteObject.ID; }
        }

   }
}
