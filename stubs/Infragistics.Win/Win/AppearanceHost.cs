// Stand-in for the Infragistics control library: helper that keeps a control in step with its appearance objects.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
    internal static class AppearanceHost
    {
        // Replaces the appearance held in 'field', follows its changes with 'changed' and applies it once.
        internal static void Set(ref Appearance field, Appearance value, EventHandler changed)
        {
            if (field != null) field.Changed -= changed;
            field = value;
            if (field != null) field.Changed += changed;
            changed(value, EventArgs.Empty);
        }

        internal static Appearance Get(ref Appearance field, EventHandler changed)
        {
            if (field == null) Set(ref field, new Appearance(), changed);
            return field;
        }

        internal static void Apply(Control c, params AppearanceBase[] layers)
        {
            foreach (AppearanceBase a in layers) AppearanceBase.ApplyTo(c, a);
        }
    }
}
