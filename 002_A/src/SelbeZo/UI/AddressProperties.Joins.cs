using System;
using System.Collections.Generic;
using System.Windows.Forms;

using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>A property panel that is filled for a node and redrawn on request.</summary>
    public interface IPropertyPanel
    {
        void SetPropertyPanel(int ID);
        void RefreshPropertyPanel();
    }
}

namespace SelbeZo
{
    /// <summary>
    /// MethodClass.WorkBook: the luminaires' DMX/DALI addresses as the address panel names them,
    /// handed on to the node tables (A.PP) and the luminaire (A.MJ: FM its address rows A.BL, each
    /// with its channels A.XJ).
    /// </summary>
    internal static class MethodClass
    {
        public static readonly AddressBook WorkBook = new AddressBook();

        public static void TextBoxSelectALL(object sender, EventArgs e)
        {
            SelbeZo.BL.ControlHelper.SelectAllOnFocus(sender, e);
        }

        public static void ClearAndSetCultureAndState(Control control)
        {
            JS.LocalizeControl(control);
        }

        internal sealed class AddressBook
        {
            public NodeType GetNodeType(int id) { return PP.JM.LM(id); }

            public LuminaireInfo GetLuminaireInfo(int id) { return new LuminaireInfo(PP.JM.TM(id)); }

            /// <summary>Adds or removes address rows (A.PP.ZC): a new row's channels take the lowest free addresses.</summary>
            public void SetLuminaireAddressCount(int id, int count) { PP.JM.ZC(id, count); }
        }
    }

    /// <summary>A luminaire's type, address rows and patch-out channel count (A.MJ).</summary>
    internal sealed class LuminaireInfo
    {
        private readonly MJ luminaire;

        public LuminaireInfo(MJ luminaire)
        {
            this.luminaire = luminaire;
        }

        public LuminaireType Type { get { return luminaire != null ? luminaire.WJ : LuminaireType.None; } }

        public List<LuminaireAddress> AddressS
        {
            get
            {
                List<LuminaireAddress> rows = new List<LuminaireAddress>();
                if (luminaire != null)
                {
                    foreach (A.BL row in luminaire.FM)
                    {
                        rows.Add(new LuminaireAddress(row));
                    }
                }
                return rows;
            }
        }

        public int PatchOutChannels
        {
            get { return luminaire != null ? luminaire.UJ : 0; }
            set { if (luminaire != null) luminaire.UJ = value; }
        }
    }

    /// <summary>An address row (A.BL) and its channels.</summary>
    internal sealed class LuminaireAddress
    {
        private readonly A.BL row;

        public LuminaireAddress(A.BL row)
        {
            this.row = row;
        }

        public List<AddressChannel> ValueS
        {
            get { return row.P.ConvertAll(channel => new AddressChannel(channel)); }
        }
    }

    /// <summary>A channel's address (A.XJ.Address).</summary>
    internal sealed class AddressChannel
    {
        private readonly XJ channel;

        public AddressChannel(XJ channel)
        {
            this.channel = channel;
        }

        public byte Value
        {
            get { return (byte)channel.Address; }
            set { channel.Address = value; }
        }
    }
}
