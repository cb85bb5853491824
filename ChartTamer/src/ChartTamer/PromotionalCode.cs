using System;

namespace ChartTamer
{
    /// <summary>
    /// Marks the scope of one of the add-in's actions: created at its start and disposed at its end.
    /// </summary>
    public sealed class PromotionalCode : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
