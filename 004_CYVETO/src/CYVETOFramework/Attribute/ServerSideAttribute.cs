using System;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Oznacuje tridu, ktera bezi na strane serveru; Mode rika, jak ji hostitel registruje.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ServerSideAttribute : System.Attribute
    {
        private ServerMode mode;

        public ServerSideAttribute(ServerMode mode)
        {
            this.mode = mode;
        }

        public ServerMode Mode
        {
            get { return mode; }
        }
    }
}
