using System;
using System.Collections.Generic;

using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// MainApp.AddressManager: the project's DALI devices (A.XJ, listed by A.PP.MX) by their place
    /// in that list, as the room address panel names them.
    /// </summary>
    internal static class MainApp
    {
        public static readonly RoomAddressBook AddressManager = new RoomAddressBook();

        internal sealed class RoomAddressBook
        {
            public RoomAddress GetRoomAddressByIndex(int index)
            {
                List<XJ> devices = PP.JM.MX();
                return index >= 0 && index < devices.Count ? new RoomAddress(devices[index]) : null;
            }

            public void SetRoomAddressZ(int index, float value)
            {
                RoomAddress address = GetRoomAddressByIndex(index);
                if (address != null)
                {
                    address.Z = value;
                }
            }

            public void SetRoomAddressAngle(int index, float value)
            {
                RoomAddress address = GetRoomAddressByIndex(index);
                if (address != null)
                {
                    address.Z_angle = value;
                }
            }
        }
    }

    /// <summary>
    /// A DALI device under the room address panel's names: X its short address, UseBlockInsert
    /// its on/off state, Z its fade time, Z_angle its fade rate.
    /// </summary>
    internal sealed class RoomAddress
    {
        private readonly XJ device;

        public RoomAddress(XJ device)
        {
            this.device = device;
        }

        public int X { get { return device.Address; } set { device.Address = value; } }
        public bool UseBlockInsert { get { return device.bOnOff; } set { device.bOnOff = value; } }
        public float Z { get { return device.FadeTime; } set { device.FadeTime = value; } }
        public float Z_angle { get { return device.FadeRate; } set { device.FadeRate = value; } }
    }

    /// <summary>Globals.SelectEditorText: selects an editor's text when it gets the focus.</summary>
    internal static class Globals
    {
        public static void SelectEditorText(object sender, EventArgs e)
        {
            SelbeZo.BL.ControlHelper.SelectAllOnFocus(sender, e);
        }
    }
}
