using System;
using System.Diagnostics;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Citac aplikacniho serveru v kategorii AvPerformanceCounterCategory. Hodnotu drzi i sam (kvuli prenosu ke klientovi
    /// a tam, kde systemove citace nejsou); s casem neaktivity se pred dalsim prictenim vynuluje.
    /// </summary>
    [Serializable]
    public class AvPerformanceCounter
    {
        private string counterName;
        private string instanceName;
        private int resetMs;
        private long rawValue;
        private DateTime posledniZmena = DateTime.Now;
        [NonSerialized]
        private PerformanceCounter counter;

        public AvPerformanceCounter(string counterName, string instanceName)
            : this(counterName, instanceName, 0)
        {
        }

        public AvPerformanceCounter(string counterName, string instanceName, int resetMs)
        {
            this.counterName = counterName;
            this.instanceName = instanceName;
            this.resetMs = resetMs;
            try
            {
                counter = new PerformanceCounter(AvPerformanceCounterCategory.PerformanceCounterCategoryName, counterName, instanceName, false);
                counter.RawValue = 0;
            }
            catch (Exception)
            {
                // Without system counters (no category, no rights, no Windows) only the own value is kept.
                counter = null;
            }
        }

        public string CounterName { get { return counterName; } }
        public string InstanceName { get { return instanceName; } }

        public long RawValue
        {
            get { return rawValue; }
            set { zapis(value); }
        }

        public void Increment() { IncrementBy(1); }
        public void Decrement() { IncrementBy(-1); }

        public void IncrementBy(long value)
        {
            lock (this)
            {
                if (resetMs > 0 && (DateTime.Now - posledniZmena).TotalMilliseconds > resetMs)
                    rawValue = 0;
                zapis(rawValue + value);
            }
        }

        private void zapis(long value)
        {
            rawValue = value;
            posledniZmena = DateTime.Now;
            if (counter != null)
            {
                try { counter.RawValue = value; }
                catch (Exception) { counter = null; }
            }
        }
    }
}
