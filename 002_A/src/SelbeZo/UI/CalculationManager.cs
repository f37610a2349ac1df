using System;

namespace SelbeZo.UI
{
    /// <summary>
    /// CalculationManager: the panels' notices of a calculation. The core calculates each value
    /// when it is asked for (A.FI, A.PP), so no calculation starts or ends on its own and these
    /// events are never raised.
    /// </summary>
    internal sealed class CalculationManager
    {
        private static readonly CalculationManager current = new CalculationManager();

        public static CalculationManager Instance { get { return current; } }
        public static CalculationManager Current { get { return current; } }

        public event EventHandler<NodeCalculatedEventArgs> NodeCalculated { add { } remove { } }
        public event EventHandler<CalculationEventArgs> Started { add { } remove { } }
        public event EventHandler<CalculationEventArgs> Finished { add { } remove { } }
        public event EventHandler<DataEventArgs> ResultsChanged { add { } remove { } }
    }

    internal sealed class CalculationEventArgs : EventArgs
    {
    }

    internal sealed class DataEventArgs : EventArgs
    {
    }

    internal enum SettingsChangeKind { Licensing }

    internal sealed class SettingsEventArgs : EventArgs
    {
        public SettingsChangeKind Kind { get; set; }
    }

    internal sealed class NodeCalculatedEventArgs : EventArgs
    {
        public int NodeId { get; set; }
    }
}
