using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CYVETO.Tests.Part010
{
    /// <summary>
    /// Serves the modal windows a test opens: every new open form is handed once to the given action (from a WinForms
    /// timer, which runs inside the modal loops); Mono's message boxes are recorded by their text and closed.
    /// </summary>
    internal sealed class Dialogy : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly HashSet<Form> videne = new HashSet<Form>();
        public readonly List<string> Zpravy = new List<string>();

        public Dialogy(Action<Form> obsluha)
        {
            foreach (Form f in Application.OpenForms) videne.Add(f);
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Visible || !videne.Add(f)) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Zpravy.Add((string)text.GetValue(f));
                        f.Close();
                    }
                    else if (obsluha != null)
                    {
                        // Deferred, so that the timer keeps ticking in the modal loops the action opens.
                        Form g = f;
                        g.BeginInvoke((MethodInvoker)delegate { obsluha(g); });
                    }
                }
            };
            timer.Start();
        }

        public static T Najdi<T>(Control c, string jmeno) where T : Control
        {
            if (c is T && c.Name == jmeno) return (T)c;
            foreach (Control d in c.Controls)
            {
                T t = Najdi<T>(d, jmeno);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>Private field of a form or control (controls whose Name the designer code leaves unset).</summary>
        public static T Pole<T>(object o, string jmeno)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        /// <summary>Private static field of a class.</summary>
        public static T Pole<T>(Type t, string jmeno, bool staticke)
        {
            return (T)t.GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
