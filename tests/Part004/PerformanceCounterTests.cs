/*
 * Initializes the server performance counter category and checks that it holds 12 counters.
 * Counter 11, named RemoteCall, must be the one behind Pc_pocetInvoke: Increment plus
 * IncrementBy(2) raise its RawValue by 3.
 */
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class PerformanceCounterTests
    {
        [Fact]
        public void ServerCountersAreCreatedAndCount()
        {
            AvPerformanceCounterCategory.InicializujKategoriiServerovychCitacu("test");
            Assert.Equal(12, AvPerformanceCounterCategory.GetAvPerformanceCounterLength());
            AvPerformanceCounter volani = AvPerformanceCounterCategory.GetAvPerformanceCounter(11);
            // The value is read before incrementing, so counts left from earlier runs do not
            // affect the check.
            long pred = volani.RawValue;
            AvPerformanceCounterCategory.Pc_pocetInvoke.Increment();
            AvPerformanceCounterCategory.Pc_pocetInvoke.IncrementBy(2);
            Assert.Equal(pred + 3, volani.RawValue);
            Assert.Equal("RemoteCall", volani.CounterName);
        }
    }
}
