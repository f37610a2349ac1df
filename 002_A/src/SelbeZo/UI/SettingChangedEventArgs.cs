/*
 * Event data naming the one program setting that changed, fixed when the notice is made.
 */
using System;

namespace SelbeZo.UI
{
    internal sealed class SettingChangedEventArgs : EventArgs
    {
        public SettingChangedEventArgs(SettingType setting)
        {
            Setting = setting;
        }

        public SettingType Setting { get; private set; }
    }
}
