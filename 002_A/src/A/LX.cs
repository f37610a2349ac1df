/*
 * Saves an in-memory project tree, the window settings and the application settings as XML in one
 * XmlDocument, and reads them back into the same objects. Callers fill the document with L and
 * then apply it with AJ, RJ or TJ, or build it with C, S or T and then write it with D. Save
 * methods return child elements made from the shared document and use Write helpers that leave out
 * empty strings and default numbers. Load methods find each element by name and fall back to
 * defaults through the Read helpers, so a left-out element usually loads as the value it stood
 * for. RX and the TX overloads move one track's program steps in and out of a small standalone
 * document.
 */
using System.Collections.Generic;
using System.Globalization;

namespace A
{
    /// <summary>
    /// One instance wraps one XmlDocument. L fills it, C, S or T build into it, D writes it out,
    /// and RX and TX(string) replace it with a new document.
    /// </summary>
    internal sealed class LX
    {
#region Declarations
        /// <summary>
        /// Set by the constructor. L() and D() without a stream read and write this path.
        /// ToRelativePath and ToAbsolutePath resolve file references against its folder, and leave
        /// paths unchanged when it is null or empty.
        /// </summary>
        private string filePath;

        // Set when a loaded file lacked a section that had to be filled with defaults.
        private bool needsSave;

        /// <summary>
        /// XmlResolver is null, so loading does not fetch external resources that the file refers
        /// to. RX and TX(string) replace this field, and after that D writes whichever document is
        /// current.
        /// </summary>
        private System.Xml.XmlDocument document = new System.Xml.XmlDocument { XmlResolver = null };
#endregion Declarations

        /// <summary>
        /// Only stores the path. Nothing is read or written until L or D is called.
        /// </summary>
        public LX(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// Parses the file at filePath into document. This must run before AJ, RJ or TJ, which all
        /// take document.FirstChild as the root element.
        /// </summary>
        public void L()
        {
            document.Load(filePath);
        }

        /// <summary>
        /// Works like L() but reads from a stream. filePath is still used afterwards to turn stored
        /// relative file references into absolute ones.
        /// </summary>
        public void L(System.IO.Stream stream)
        {
            document.Load(stream);
        }

        /// <summary>
        /// Writes the current document to filePath, so C, S or T must have built it first.
        /// </summary>
        public void D()
        {
            document.Save(filePath);
        }

        /// <summary>
        /// Writes the current document to the stream and leaves filePath unused.
        /// </summary>
        public void D(System.IO.Stream stream)
        {
            document.Save(stream);
        }

#region Save XML data

        /// <summary>
        /// Builds the project document: a root element with one attribute and the next free node
        /// id, then a nodes container holding the tree from the KL that A.PP.JM.XM returns for
        /// KL.F. An XmlDocument takes only one document element, so calling a second of C, S or T
        /// on the same instance throws InvalidOperationException.
        /// </summary>
        public void C()
        {
            System.Xml.XmlElement root = document.CreateElement(CA.P(48562));
            root.SetAttribute(CA.P(48577), CA.P(48592));
            document.AppendChild(root);

            // The id counter uses WriteInt's default of 0. A counter of 0 leaves no element, and
            // AJ then starts from 0 before it scans the node ids.
            WriteInt(root, CA.P(48599), A.PP.JM.FM);

            // AJ finds the tree through the path formed by this container name and the node
            // element name, so these two names must stay in step with AJ.
            System.Xml.XmlElement nodes = document.CreateElement(CA.P(9263));
            root.AppendChild(nodes);

            // SaveNode recurses through the children, so the whole tree hangs under this one call.
            KL rootNode = A.PP.JM.XM(KL.F);
            nodes.AppendChild(SaveNode(rootNode));
        }

        /// <summary>
        /// Builds the window-settings document. The four integers are left out when they equal -1,
        /// while RJ falls back to 50, 50, 900 and 600 when an element is absent. A -1 here
        /// therefore loads back as RJ's default for that field.
        /// </summary>
        public void S()
        {
            System.Xml.XmlElement root = document.CreateElement(CA.P(48612));
            root.SetAttribute(CA.P(48577), CA.P(48629));
            document.AppendChild(root);

            // Reads from the shared settings object HD.W.H. RJ writes into the same object when
            // loading.
            GC settings = HD.W.H;
            WriteInt(root, CA.P(48636), settings.SL, -1);
            WriteInt(root, CA.P(48651), settings.IL, -1);
            WriteInt(root, CA.P(48666), settings.AL, -1);
            WriteInt(root, CA.P(48689), settings.RL, -1);
            // The window state is stored by its enum name, and RJ parses it back with Enum.Parse.
            WriteString(root, CA.P(48714), settings.TL.ToString());
        }

        /// <summary>
        /// Builds the application-settings document from HD.W.H. Enums are stored by name with
        /// ToString and read back with Enum.Parse, so renaming an enum member makes older files
        /// fail in TJ. Some elements are written only under a condition, and TJ either checks the
        /// same condition or supplies a default.
        /// </summary>
        public void T()
        {
            System.Xml.XmlElement root = document.CreateElement(CA.P(48612));
            root.SetAttribute(CA.P(48577), CA.P(48592));
            document.AppendChild(root);

            GC settings = HD.W.H;
            WriteString(root, CA.P(48737), settings.CX.ToString());
            // RX is written only when true. TJ reads it with a false default, so leaving it out
            // keeps the same value.
            if (settings.RX)
            {
                WriteBool(root, CA.P(48762), settings.RX);
            }
            WriteString(root, CA.P(48783), settings.DX.ToString());
            WriteString(root, CA.P(48800), settings.PM.ToString());
            // MM is written only in User mode, and TJ reads it only in that mode.
            if (settings.PM == SelbeZo.Data.DisplayMode.User)
            {
                WriteString(root, CA.P(48823), settings.MM);
            }
            WriteString(root, CA.P(48854), settings.XM.ToString());
            WriteString(root, CA.P(48875), settings.LM.ToString());
            WriteString(root, CA.P(48904), settings.DM);
            WriteString(root, CA.P(48927), settings.CM.ToString());
            WriteString(root, CA.P(48944), settings.SM);
            // SaveContact takes the element name, so the project contacts reuse this layout under
            // other names.
            root.AppendChild(SaveContact(settings.IM, CA.P(48977)));
            WriteString(root, CA.P(49004), settings.AM.ToString());
            WriteBool(root, CA.P(49043), settings.XX);
            WriteBool(root, CA.P(49094), settings.RM);
            WriteString(root, CA.P(49143), settings.TM.ToString());
            WriteString(root, CA.P(49182), settings.WM.ToString());
            WriteFloat(root, CA.P(49217), settings.QM);
            // The level list goes into its own container element. TJ passes the root to
            // LoadLevelEntries, which finds that container by name.
            root.AppendChild(SaveLevelEntries(settings.LL));
            WriteFloat(root, CA.P(49252), settings.CL);
            WriteString(root, CA.P(49281), settings.HM);
            WriteInt(root, CA.P(49298), settings.VM);
            // Writes a fixed CA.P value rather than a field of the settings.
            WriteString(root, CA.P(49343), CA.P(49380));
            WriteFloat(root, CA.P(49385), settings.EM);
            WriteInt(root, CA.P(49416), settings.KX);
            WriteString(root, CA.P(49449), settings.GM);

            // Each timeline is written before its timing block. Each timing receives the
            // timeline's definition, which decides whether start and end times are written, and
            // the timeline itself, whose T and W are repeated inside the timing element.
            root.AppendChild(SaveTimeline(false, settings.ZM));
            root.AppendChild(SaveTiming(false, settings.YM, settings.ZM.C, settings.ZM));
            root.AppendChild(SaveTimeline(true, settings.KM));
            root.AppendChild(SaveTiming(true, settings.OM, settings.KM.C, settings.KM));

            // BM is stored by name. TJ has no default for it, so this element must be present when
            // the file is read back.
            WriteString(root, CA.P(49466), settings.BM.ToString());
            WriteInt(root, CA.P(49487), settings.NM);
            WriteString(root, CA.P(49506), settings.UM);
            WriteString(root, CA.P(49529), settings.FX);
            WriteString(root, CA.P(49554), settings.PX);
            WriteInt(root, CA.P(49583), settings.JX);
            WriteBool(root, CA.P(49624), settings.IX);
            WriteBool(root, CA.P(49659), settings.AX);
            WriteString(root, CA.P(49694), settings.BX);
            WriteString(root, CA.P(49739), settings.NX);
            WriteString(root, CA.P(49768), settings.UX);
            WriteString(root, CA.P(49791), settings.FL);
            WriteBool(root, CA.P(49822), settings.PL);
            // JL is written only when PL is set. When PL is clear, TJ computes EM from the
            // location strings instead.
            if (settings.PL)
            {
                WriteFloat(root, CA.P(49875), (float)settings.JL);
            }

            // The template container is created only when there is at least one template. TJ
            // clears MX first in any case, so an empty list loads back empty.
            if (settings.MX.Count > 0)
            {
                System.Xml.XmlElement templates = document.CreateElement(CA.P(49924));
                root.AppendChild(templates);
                foreach (string template in settings.MX)
                {
                    WriteString(templates, CA.P(1399), template);
                }
            }

            // WX is written with a default of 0, while TJ reads it with 95, so a stored 0 loads as
            // 95.
            WriteInt(root, CA.P(49953), settings.WX);
            WriteBool(root, CA.P(49978), settings.LX);
            WriteBool(root, CA.P(50013), settings.ZX);

            // Presets are written inside a container even when the list is empty. TJ uses
            // HD.W.IP() when it finds no preset.
            System.Xml.XmlElement presets = document.CreateElement(CA.P(50062));
            root.AppendChild(presets);
            // Each preset stores an integer, a name and a float. TJ later matches the integer
            // against VM to choose EM.
            foreach (EC preset in settings.JM)
            {
                System.Xml.XmlElement presetElement = document.CreateElement(CA.P(50087));
                presets.AppendChild(presetElement);
                WriteInt(presetElement, CA.P(50116), preset.L);
                WriteString(presetElement, CA.P(50135), preset.D);
                WriteFloat(presetElement, CA.P(50158), preset.C);
            }

            WriteBool(root, CA.P(49659), false);
            WriteBool(root, CA.P(50189), settings.QX);
            WriteTimeSpan(root, CA.P(50224), settings.HX);
            // Colors are stored as 32-bit ARGB integers and rebuilt with Color.FromArgb. An ARGB
            // of 0, which is fully transparent black, is left out by WriteInt and loads as TJ's
            // default of White.
            WriteInt(root, CA.P(50261), settings.VX.ToArgb());
            WriteInt(root, CA.P(50300), settings.EX);
            WriteInt(root, CA.P(50337), settings.GX.ToArgb());
            WriteInt(root, CA.P(50376), settings.YX);
            WriteBool(root, CA.P(50421), settings.OX);
            WriteBool(root, CA.P(50454), settings.ML);
            WriteInt(root, CA.P(50487), settings.XL);
            WriteString(root, CA.P(50522), settings.HL.ToString());
            // VL is left out when it is 0, and TJ then reads its default of 50.
            WriteInt(root, CA.P(50561), settings.VL);
        }

        /// <summary>
        /// Wraps each QC in an entry element inside one list element, in list order.
        /// LoadLevelEntries rebuilds the list in the same order.
        /// </summary>
        private System.Xml.XmlElement SaveLevelEntries(List<QC> entries)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(50638));
            foreach (QC entry in entries)
            {
                element.AppendChild(SaveLevelEntry(entry));
            }
            return element;
        }

        /// <summary>
        /// Writes the level, the start and end times, an integer and the day set as the integer of
        /// its enum. A day set of 0 is left out by WriteInt, and LoadLevelEntries uses 31 when the
        /// element is absent.
        /// </summary>
        private System.Xml.XmlElement SaveLevelEntry(QC entry)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(50655));
            WriteFloat(element, CA.P(50670), entry.W);
            WriteTimeSpan(element, CA.P(50679), entry.H);
            WriteTimeSpan(element, CA.P(50690), entry.O);
            WriteInt(element, CA.P(50697), entry.K);
            WriteInt(element, CA.P(50714), (int)entry.Q);
            return element;
        }

        /// <summary>
        /// Saves one tree node: its id and type as attributes, its name, text and an index, then
        /// one child element for each kind of data that A.PP.JM returns for this id, then its
        /// children. The lookups are independent, so one node can carry several blocks, and
        /// LoadNode finds each block under the same name. Children come last, depth first, so
        /// LoadNode rebuilds each parent before its children.
        /// </summary>
        private System.Xml.XmlElement SaveNode(KL node)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(8837));
            // Id and type are attributes rather than child elements. AJ scans every node id
            // through this attribute to find the next free id.
            element.SetAttribute(CA.P(1408), node.W.ToString());
            element.SetAttribute(CA.P(8801), node.H.ToString());
            WriteString(element, CA.P(50731), node.O);
            WriteString(element, CA.P(50740), node.K);
            // N is left out when it is -1, which matches LoadNode's default of -1.
            WriteInt(element, CA.P(50763), node.N, -1);

            // Only the project node carries the project block. Its data comes from A.PP.JM.IM, not
            // from a lookup by id.
            if (node.H == SelbeZo.Data.NodeType.Project)
            {
                element.AppendChild(SaveProject(A.PP.JM.IM));
            }

            // Each lookup below returns null when A.PP.JM holds no such object for this id, and
            // then no element is written for it.
            W room = A.PP.JM.AM(node.W);
            if (room != null)
            {
                element.AppendChild(SaveRoom(room));
            }

            RI photometry = A.PP.JM.WM(node.W);
            if (photometry != null)
            {
                element.AppendChild(SavePhotometry(photometry));
            }

            MJ luminaire = A.PP.JM.TM(node.W);
            if (luminaire != null)
            {
                element.AppendChild(SaveLuminaire(luminaire));
            }

            YC sequence = A.PP.JM.YM(node.W);
            if (sequence != null)
            {
                element.AppendChild(SaveSequence(sequence));
            }

            RD group = A.PP.JM.ZM(node.W);
            if (group != null)
            {
                // The object is tested as TD with the as operator. The two kinds are saved under
                // different element names, and LoadNode uses the same test to choose the loader.
                TD typedGroup = group as TD;
                System.Xml.XmlElement groupElement;
                if (typedGroup != null)
                {
                    groupElement = SaveTypedGroup(typedGroup);
                }
                else
                {
                    groupElement = SaveGroup(group);
                }
                element.AppendChild(groupElement);
            }

            UC scene = A.PP.JM.KM(node.W);
            if (scene != null)
            {
                element.AppendChild(SaveScene(scene));
            }

            XS program = A.PP.JM.BM(node.W);
            if (program != null)
            {
                // The program's timing is written with the timeline definition of the room that
                // A.PP.JM.CM finds for this node, so whether start and end fields appear depends
                // on that room. LoadNode makes the same lookup, and the two agree as long as the
                // room's definition is the same when saving and loading.
                W parentRoom = A.PP.JM.AM(A.PP.JM.CM(node.W, SelbeZo.Data.NodeType.Room));
                element.AppendChild(SaveProgram(program, parentRoom.XJ.C));
            }

            LS sensor = A.PP.JM.NM(node.W);
            if (sensor != null)
            {
                element.AppendChild(SaveSensor(sensor));
            }

            // Children are written only when there is at least one. They go inside a container
            // that LoadNode searches with a container/node path.
            List<KL> children = A.PP.JM.DM(node.W);
            if (children.Count > 0)
            {
                System.Xml.XmlElement childrenElement = document.CreateElement(CA.P(50778));
                element.AppendChild(childrenElement);
                foreach (KL child in children)
                {
                    childrenElement.AppendChild(SaveNode(child));
                }
            }

            return element;
        }

        /// <summary>
        /// Writes project metadata, including the current format marker UJ. LoadProject reads UJ
        /// back before the luminaires below it choose a bank layout.
        /// </summary>
        private System.Xml.XmlElement SaveProject(ZL project)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(48562));
            WriteString(element, CA.P(50795), A.PP.JM.UJ.ToString());
            // WriteDateTime leaves out DateTime.MinValue, and LoadProject reads MinValue when the
            // element is absent.
            WriteDateTime(element, CA.P(50818), project.PP);
            element.AppendChild(SaveContact(project.JP, CA.P(50827)));
            element.AppendChild(SaveContact(project.MP, CA.P(50840)));
            WriteInt(element, CA.P(50853), project.XP);
            WriteInt(element, CA.P(50882), project.LP);
            WriteString(element, CA.P(50923), project.DP);
            WriteString(element, CA.P(50952), project.CP);
            WriteBool(element, CA.P(50983), project.SP);
            // Location, level settings and records are nested blocks. LoadProject checks for each
            // one and uses a fallback when it is absent.
            element.AppendChild(SaveLocation(project.IP));
            element.AppendChild(SaveLevelSettings(project.RP));
            element.AppendChild(SaveRecords(project.TP));
            WriteBool(element, CA.P(51024), project.WP);
            WriteBool(element, CA.P(51061), project.QP);
            WriteBool(element, CA.P(51104), project.HP);
            WriteString(element, CA.P(49449), project.VP);
            return element;
        }

        /// <summary>
        /// Each record gets its seven strings and a dates container, which is written even when it
        /// is empty. Dates use the invariant culture, so LoadRecords can parse them with the same
        /// culture on any system.
        /// </summary>
        private System.Xml.XmlElement SaveRecords(S records)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(51163));
            foreach (C record in records.P)
            {
                System.Xml.XmlElement recordElement = document.CreateElement(CA.P(51192));
                WriteString(recordElement, CA.P(51223), record.W);
                WriteString(recordElement, CA.P(51246), record.Q);
                WriteString(recordElement, CA.P(51283), record.H);
                WriteString(recordElement, CA.P(51320), record.O);
                WriteString(recordElement, CA.P(51335), record.K);
                WriteString(recordElement, CA.P(51364), record.N);
                WriteString(recordElement, CA.P(51393), record.U);

                System.Xml.XmlElement datesElement = document.CreateElement(CA.P(51418));
                foreach (System.DateTime date in record.FP)
                {
                    WriteDateTime(datesElement, CA.P(50818), date);
                }
                recordElement.AppendChild(datesElement);
                element.AppendChild(recordElement);
            }
            return element;
        }

        /// <summary>
        /// The caller chooses the element name, so one layout serves the settings contact and the
        /// two project contacts. Empty strings are not written, and LoadContact reads them back as
        /// empty strings.
        /// </summary>
        private System.Xml.XmlElement SaveContact(GJ contact, string name)
        {
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(50731), contact.S);
            WriteString(element, CA.P(51429), contact.T);
            WriteString(element, CA.P(51440), contact.W);
            WriteString(element, CA.P(51447), contact.Q);
            WriteString(element, CA.P(51458), contact.H);
            WriteString(element, CA.P(51473), contact.O);
            return element;
        }

        /// <summary>
        /// Writes the room's values, its region, the counters for each node type, its settings, its
        /// timeline and two flags. LoadRoom finds each child by name, but it must read the size
        /// before the region, because the size gives the region's fallback bounds.
        /// </summary>
        private System.Xml.XmlElement SaveRoom(W room)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(51488));
            WriteBool(element, CA.P(51497), room.HP);
            element.AppendChild(SaveRegion(room.EP, CA.P(51514)));
            WriteDouble(element, CA.P(51539), room.GP);
            WriteFloat(element, CA.P(51548), room.YP);
            WriteInt(element, CA.P(51473), room.ZP);
            WriteBool(element, CA.P(51581), room.KP);
            WriteString(element, CA.P(51606), room.BP.ToString());
            WriteString(element, CA.P(48904), room.NP);
            // WriteSize stores both parts even when they are 0, so LoadRoom can always rebuild the
            // size from this element.
            WriteSize(element, CA.P(51625), room.UP);
            WriteBool(element, CA.P(51644), room.TJ);
            WriteBool(element, CA.P(51679), room.WJ);
            WriteInt(element, CA.P(51710), room.AJ);
            WriteInt(element, CA.P(51731), room.RJ);
            WriteString(element, CA.P(51754), room.QJ.ToString());
            WriteFloat(element, CA.P(51781), room.LJ);
            WriteFloat(element, CA.P(51812), room.DJ);
            WriteString(element, CA.P(51839), room.IJ.ToString());
            WriteString(element, CA.P(51876), room.SJ.ToString());

            // Counters are written as item elements. The attribute holds the node type name and
            // the text holds the count. The container is left out when there are no counters.
            if (room.PJ.Count > 0)
            {
                System.Xml.XmlElement countersElement = document.CreateElement(CA.P(51913));
                foreach (KeyValuePair<SelbeZo.Data.NodeType, int> counter in room.PJ)
                {
                    System.Xml.XmlElement counterElement = document.CreateElement(CA.P(1399));
                    counterElement.SetAttribute(CA.P(41101), counter.Key.ToString());
                    counterElement.InnerText = counter.Value.ToString();
                    countersElement.AppendChild(counterElement);
                }
                element.AppendChild(countersElement);
            }

            // The settings and the timeline are nested elements. LoadRoom uses defaults and sets
            // needsSave when the settings are absent.
            element.AppendChild(SaveRoomSettings(room.HJ));
            element.AppendChild(SaveTimeline(false, room.XJ));
            WriteBool(element, CA.P(51944), room.VJ);
            WriteBool(element, CA.P(51993), room.EJ);
            return element;
        }

        /// <summary>
        /// Writes the mode, then either the rectangle or the point list. LoadRegion turns a stored
        /// rectangle into a four-point polygon and sets the mode to Polygon, so a region read from
        /// a file is saved as points the next time.
        /// </summary>
        private System.Xml.XmlElement SaveRegion(IM region, string name)
        {
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(52048), region.L.ToString());
            if (region.L == SelbeZo.Data.RegionMode.Rectangle)
            {
                // WriteRectangle leaves out Rectangle.Empty, so only the mode remains. LoadRegion
                // then uses the caller's bounds.
                WriteRectangle(element, CA.P(52057), region.D);
            }
            else
            {
                System.Xml.XmlElement pointsElement = document.CreateElement(CA.P(52076));
                // Points are written in list order, and LoadRegion adds them back in document
                // order, so the polygon keeps its winding.
                foreach (System.Drawing.Point point in region.C)
                {
                    WritePoint(pointsElement, CA.P(1399), point);
                }
                element.AppendChild(pointsElement);
            }
            return element;
        }

        /// <summary>
        /// Writes the luminaire block. Which parts appear depends on the luminaire type, the format
        /// marker UJ and whether the object is a DC or an OS, and LoadLuminaire checks the same
        /// conditions. For an OS, LoadLuminaire reads only ZJ, KJ, BJ, SM and the OS fields, so the
        /// other values written here are not read back for that type.
        /// </summary>
        private System.Xml.XmlElement SaveLuminaire(MJ luminaire)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(52091));
            WriteBool(element, CA.P(52110), luminaire.ZJ);
            WriteFloat(element, CA.P(52125), luminaire.RJ);
            WriteFloat(element, CA.P(52136), luminaire.TJ);

            // The file list is written only when it is not empty. Each reference stores its path
            // relative to the project file where possible.
            if (luminaire.NJ.Count > 0)
            {
                System.Xml.XmlElement filesElement = document.CreateElement(CA.P(52161));
                foreach (LI file in luminaire.NJ)
                {
                    filesElement.AppendChild(SaveFileReference(file));
                }
                element.AppendChild(filesElement);
            }

            WriteBool(element, CA.P(52174), luminaire.KJ);
            // BJ is written only when KJ is set. LoadLuminaire reads BJ in every case and gets
            // DateTime.MinValue when it is absent.
            if (luminaire.KJ)
            {
                WriteDateTime(element, CA.P(52191), luminaire.BJ);
            }
            WriteString(element, CA.P(8801), luminaire.WJ.ToString());
            WriteString(element, CA.P(52208), luminaire.JM.ToString());
            // The two integer limits apply only to TunableWhite. LoadLuminaire reads them only for
            // that type, with defaults of 2700 and 6500.
            if (luminaire.WJ == SelbeZo.Data.LuminaireType.TunableWhite)
            {
                WriteInt(element, CA.P(52235), luminaire.GJ);
                WriteInt(element, CA.P(52274), luminaire.YJ);
            }
            // Three states are kept apart. No OJ writes nothing, an OJ whose S is 0 writes an
            // empty element, and any other S writes the number. LoadLuminaire creates an OJ only
            // when the element exists and maps empty text back to 0, so a zero-valued OJ loads
            // back as it was saved.
            if (luminaire.OJ != null)
            {
                if (luminaire.OJ.S == 0)
                {
                    element.AppendChild(document.CreateElement(CA.P(52313)));
                }
                else
                {
                    WriteInt(element, CA.P(52313), luminaire.OJ.S);
                }
            }

            // Each TS channel becomes its own element, in list order. Zero floats are left out by
            // WriteFloat and read back as 0.
            foreach (TS channel in luminaire.EJ)
            {
                System.Xml.XmlElement channelElement = document.CreateElement(CA.P(52346));
                WriteFloat(channelElement, CA.P(52367), channel.SP);
                WriteFloat(channelElement, CA.P(52370), channel.IP);
                WriteFloat(channelElement, CA.P(52373), channel.AP);
                WriteFloat(channelElement, CA.P(52376), channel.MP);
                WriteFloat(channelElement, CA.P(52395), channel.LP);
                WriteFloat(channelElement, CA.P(52420), channel.XP);
                WriteFloat(channelElement, CA.P(52445), channel.RP);
                WriteFloat(channelElement, CA.P(52454), channel.TP);
                WriteFloat(channelElement, CA.P(52463), channel.WP);
                WriteFloat(channelElement, CA.P(52472), channel.QP);
                WriteFloat(channelElement, CA.P(52481), channel.HP);
                WriteFloat(channelElement, CA.P(52490), channel.VP);
                WriteInt(channelElement, CA.P(52499), channel.DP);
                element.AppendChild(channelElement);
            }

            // HJ and QJ are saved as they are. LoadLuminaire may replace one stored HJ value and
            // clear QJ when reading.
            WriteString(element, CA.P(52506), luminaire.HJ);
            WriteBool(element, CA.P(52521), luminaire.QJ);
            WriteFloat(element, CA.P(52538), luminaire.VJ);
            WriteInt(element, CA.P(52553), luminaire.UJ);

            if (luminaire.FM.Count > 0)
            {
                System.Xml.XmlElement banksElement = document.CreateElement(CA.P(52578));
                foreach (BL bank in luminaire.FM)
                {
                    System.Xml.XmlElement bankElement = document.CreateElement(CA.P(52597));
                    foreach (XJ channel in bank.P)
                    {
                        // Banks are stored in one of two layouts, chosen by the project format UJ.
                        // Legacy keeps only each channel's RP as text, and LxProject nests a full
                        // SaveChannel element. For any other format the bank element is written
                        // empty.
                        if (A.PP.JM.UJ == A.H.Legacy)
                        {
                            WriteString(bankElement, CA.P(52630), channel.RP.ToString());
                        }
                        else if (A.PP.JM.UJ == A.H.LxProject)
                        {
                            bankElement.AppendChild(SaveChannel(channel));
                        }
                    }
                    banksElement.AppendChild(bankElement);
                }
                element.AppendChild(banksElement);
            }

            // Luminaire settings use the element name shared with the room and scene settings.
            // LoadLuminaire finds them only under this luminaire element.
            element.AppendChild(SaveLuminaireSettings(luminaire.XM));
            WriteBool(element, CA.P(52645), luminaire.SM);

            // DC and OS are tested separately, so an object that is both writes both sets of
            // fields.
            if (luminaire is DC)
            {
                DC dimmable = (DC)luminaire;
                WriteDouble(element, CA.P(52658), dimmable.RM);
                WriteInt(element, CA.P(52693), dimmable.IM);
                WriteInt(element, CA.P(52718), dimmable.AM);
            }
            if (luminaire is OS)
            {
                OS measured = (OS)luminaire;
                WriteDouble(element, CA.P(52743), measured.XX);
                WriteDouble(element, CA.P(52764), measured.DX);
                WriteFloat(element, CA.P(52785), measured.CX);
                WriteInt(element, CA.P(52802), measured.TX);
                // These eight values use the same element names as the block in SavePhotometry.
                // Both loaders therefore read them with the same defaults.
                WriteDouble(element, CA.P(52883), measured.OM.N);
                WriteDouble(element, CA.P(52892), measured.OM.U);
                WriteDouble(element, CA.P(52901), measured.OM.FP);
                WriteDouble(element, CA.P(52926), measured.OM.PP);
                WriteDouble(element, CA.P(52959), measured.OM.JP);
                WriteDouble(element, CA.P(52968), measured.OM.MP);
                WriteBool(element, CA.P(52985), measured.OM.LP);
                WriteBool(element, CA.P(53024), measured.OM.DP);
                element.AppendChild(document.CreateElement(CA.P(53045)));
            }
            return element;
        }

        /// <summary>
        /// Writes the photometry values, then the LDT data. JoinDoubles joins each of the three
        /// angle and intensity lists into one string, and the descriptive values go into a nested
        /// data element. LoadPhotometry splits the lists back with ParseDoubleList and calls
        /// CheckAnglesSpacing again.
        /// </summary>
        private System.Xml.XmlElement SavePhotometry(RI photometry)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(53062));
            WriteDouble(element, CA.P(52883), photometry.JP.N);
            WriteDouble(element, CA.P(52892), photometry.JP.U);
            WriteDouble(element, CA.P(52901), photometry.JP.FP);
            WriteDouble(element, CA.P(52926), photometry.JP.PP);
            WriteDouble(element, CA.P(52959), photometry.JP.JP);
            WriteDouble(element, CA.P(52968), photometry.JP.MP);
            WriteBool(element, CA.P(52985), photometry.JP.LP);
            WriteBool(element, CA.P(53024), photometry.JP.DP);
            WriteInt(element, CA.P(53105), photometry.C);

            EULumdatReader.LDTFile ldt = photometry.JP.XP;
            System.Xml.XmlElement ldtElement = document.CreateElement(CA.P(53045));
            WriteString(ldtElement, CA.P(53162), ldt.Filepath);
            // Each list becomes a single text element, so its length is not stored separately. It
            // is restored by the number of parts the text splits into.
            WriteString(ldtElement, CA.P(53179), JoinDoubles(ldt.AnglesC));
            WriteString(ldtElement, CA.P(53194), JoinDoubles(ldt.AnglesG));
            WriteString(ldtElement, CA.P(53209), JoinDoubles(ldt.Intensities));

            System.Xml.XmlElement dataElement = document.CreateElement(CA.P(53232));
            WriteString(dataElement, CA.P(53241), ldt.Data.LuminaireName);
            WriteString(dataElement, CA.P(53268), ldt.Data.Manufacturer);
            WriteDouble(dataElement, CA.P(53293), ldt.Data.LuminaireHeight);
            WriteDouble(dataElement, CA.P(53324), ldt.Data.LuminaireLength);
            WriteDouble(dataElement, CA.P(53355), ldt.Data.LuminaireWidth);
            WriteDouble(dataElement, CA.P(53384), ldt.Data.LuminousAreaLengthOrDiameter);
            WriteDouble(dataElement, CA.P(52125), ldt.Data.Power);
            WriteDouble(dataElement, CA.P(52136), ldt.Data.StandbyPower);
            WriteString(dataElement, CA.P(52313), ldt.Data.ColorTemperature);
            WriteBool(dataElement, CA.P(53441), ldt.Data.IsDimmable);
            WriteDouble(dataElement, CA.P(53462), ldt.Data.MinDimmingRange);
            WriteDouble(dataElement, CA.P(53493), ldt.Data.MaxDimmingRange);
            WriteString(dataElement, CA.P(53524), ldt.Data.TypeDIMC);
            WriteDouble(dataElement, CA.P(53541), ldt.Data.TotalLuminousFlux);
            // Isym and Ityp are stored as integers and cast back to byte on load.
            WriteInt(dataElement, CA.P(53576), (int)ldt.Data.Isym);
            WriteInt(dataElement, CA.P(53585), (int)ldt.Data.Ityp);

            ldtElement.AppendChild(dataElement);
            element.AppendChild(ldtElement);
            return element;
        }

        /// <summary>
        /// Writes one bank channel. RP is left out when it is -1, to match LoadChannel's default.
        /// The CM array becomes one element per index, named by the CA.P prefix followed by the
        /// index, so index 0 and 1 give the prefix plus 0 and plus 1. LoadChannel reads the same
        /// names for as many slots as the target channel's CM has.
        /// </summary>
        private System.Xml.XmlElement SaveChannel(XJ channel)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(53594));
            WriteInt(element, CA.P(53611), channel.RP, -1);
            WriteBool(element, CA.P(53636), channel.SJ);
            WriteInt(element, CA.P(53651), channel.IJ);
            WriteInt(element, CA.P(53668), channel.TJ);
            WriteInt(element, CA.P(53685), channel.WJ);
            WriteInt(element, CA.P(53702), channel.HJ);
            WriteInt(element, CA.P(53727), channel.QJ);
            WriteFloat(element, CA.P(53752), channel.VJ);
            WriteFloat(element, CA.P(53769), channel.EJ);
            // LJ() and DJ() are read through method calls here, and LoadChannel sets them back
            // through MJ and cw.
            WriteInt(element, CA.P(53786), channel.LJ());
            WriteInt(element, CA.P(53807), channel.DJ());
            for (int index = 0; index < channel.CM.Length; index++)
            {
                WriteInt(element, CA.P(53830) + index.ToString(), channel.CM[index]);
            }
            return element;
        }

        /// <summary>
        /// Stores the id as an attribute, and the path relative to the project file's folder when
        /// the file lies inside that folder. LoadFileReference reverses this with ToAbsolutePath.
        /// </summary>
        private System.Xml.XmlElement SaveFileReference(LI file)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(53843));
            element.SetAttribute(CA.P(1408), file.C.ToString());
            WriteString(element, CA.P(53854), ToRelativePath(file.S));
            return element;
        }

        /// <summary>
        /// Writes the two times and, when there are any, the item list. This element has the same
        /// name as a luminaire flag written in SaveLuminaire, but the two sit under different
        /// parents.
        /// </summary>
        private System.Xml.XmlElement SaveSequence(YC sequence)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(52174));
            WriteTimeSpan(element, CA.P(53863), sequence.S);
            WriteTimeSpan(element, CA.P(53882), sequence.T);
            if (sequence.C.Count > 0)
            {
                System.Xml.XmlElement itemsElement = document.CreateElement(CA.P(53897));
                foreach (DI item in sequence.C)
                {
                    itemsElement.AppendChild(SaveSequenceItem(item));
                }
                element.AppendChild(itemsElement);
            }
            return element;
        }

        /// <summary>
        /// Each item stores its id as an attribute, its text, any file references and a time.
        /// LoadSequenceItem reads them in the same shape.
        /// </summary>
        private System.Xml.XmlElement SaveSequenceItem(DI item)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(53914));
            element.SetAttribute(CA.P(1408), item.D.ToString());
            WriteString(element, CA.P(50740), item.C);
            if (item.S.Count > 0)
            {
                System.Xml.XmlElement filesElement = document.CreateElement(CA.P(52161));
                foreach (LI file in item.S)
                {
                    filesElement.AppendChild(SaveFileReference(file));
                }
                element.AppendChild(filesElement);
            }
            WriteTimeSpan(element, CA.P(53929), item.T);
            return element;
        }

        /// <summary>
        /// Writes the member ids, the luminaire type, an integer and a flag. SaveTypedGroup writes
        /// the same fields under another element name, so LoadNode can send each kind to its own
        /// loader.
        /// </summary>
        private System.Xml.XmlElement SaveGroup(RD group)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(10769));
            if (group.D.Count > 0)
            {
                System.Xml.XmlElement membersElement = document.CreateElement(CA.P(53938));
                foreach (int member in group.D)
                {
                    WriteInt(membersElement, CA.P(1399), member);
                }
                element.AppendChild(membersElement);
            }
            WriteString(element, CA.P(8801), group.S.ToString());
            WriteInt(element, CA.P(53953), group.T);
            WriteBool(element, CA.P(52645), group.W);
            return element;
        }

        /// <summary>
        /// Uses the same layout as SaveGroup, under the typed-group element name that LoadNode
        /// looks for when the object is a TD.
        /// </summary>
        private System.Xml.XmlElement SaveTypedGroup(TD group)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(53986));
            if (group.D.Count > 0)
            {
                System.Xml.XmlElement membersElement = document.CreateElement(CA.P(53938));
                foreach (int member in group.D)
                {
                    WriteInt(membersElement, CA.P(1399), member);
                }
                element.AppendChild(membersElement);
            }
            WriteString(element, CA.P(8801), group.S.ToString());
            WriteInt(element, CA.P(53953), group.T);
            WriteBool(element, CA.P(52645), group.W);
            return element;
        }

        /// <summary>
        /// Writes a scene with its items and rendering values. Some fields depend on others: the
        /// four values after CP appear only when CP is not 0, one of two tone-mapping floats is
        /// written depending on whether TP is Gamma, and the VP branch appears only when A.ZM.VJ.DM
        /// accepts TP. LoadScene reads each of these with a default, so a value left out here loads
        /// as that default.
        /// </summary>
        private System.Xml.XmlElement SaveScene(UC scene)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(54009));
            // DP is left out when it is -1, which matches LoadScene's default.
            WriteInt(element, CA.P(54020), scene.DP, -1);
            if (scene.LP.Count > 0)
            {
                System.Xml.XmlElement itemsElement = document.CreateElement(CA.P(54045));
                foreach (PJ item in scene.LP)
                {
                    itemsElement.AppendChild(SaveSceneItem(item));
                }
                element.AppendChild(itemsElement);
            }
            WriteInt(element, CA.P(54062), scene.CP);
            if (scene.CP != 0)
            {
                WriteInt(element, CA.P(54099), scene.SP);
                WriteInt(element, CA.P(54134), scene.IP);
                WriteBool(element, CA.P(54175), scene.RP);
                WriteFloat(element, CA.P(54206), scene.AP);
            }
            WriteString(element, CA.P(54257), scene.TP.ToString());
            // Only the value for the chosen mapping is written. LoadScene reads both, and the
            // other one gets its default of 1.36 or 0.18.
            if (scene.TP == SelbeZo.Data.ToneMapping.Gamma)
            {
                WriteFloat(element, CA.P(54280), scene.QP);
            }
            else
            {
                WriteFloat(element, CA.P(54301), scene.WP);
            }
            WriteFloat(element, CA.P(54334), scene.HP);
            if (A.ZM.VJ.DM(scene.TP))
            {
                WriteBool(element, CA.P(54351), scene.VP);
                // GP and YP are written only when VP is false. When VP is true, LoadScene gives
                // them 0.001 and 500.
                if (!scene.VP)
                {
                    WriteFloat(element, CA.P(54376), scene.GP);
                    WriteFloat(element, CA.P(54411), scene.YP);
                }
            }
            WriteInt(element, CA.P(54446), scene.ZP);
            WriteFloat(element, CA.P(54469), scene.KP);
            // Scene settings are a nested block. LoadScene sets needsSave when the block is
            // absent.
            element.AppendChild(SaveSceneSettings(scene.BP));
            WriteBool(element, CA.P(52645), scene.NP);
            return element;
        }

        /// <summary>
        /// Writes the item fields they all share, then a kind marker that CreateSceneItem reads to
        /// choose the subclass. AD, ZC and OC each get their own CA.P value, and a plain PJ gets
        /// none. AD also writes two doubles and its float list joined by JoinFloats.
        /// </summary>
        private System.Xml.XmlElement SaveSceneItem(PJ item)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(54500));
            element.SetAttribute(CA.P(1408), item.QP.ToString());
            WriteBool(element, CA.P(53636), item.DP);
            // WriteFloatArray leaves out an empty array. LoadSceneItem fills the existing CP array
            // by index.
            WriteFloatArray(element, CA.P(54515), item.CP);
            WriteFloat(element, CA.P(54526), item.IP);
            WriteFloat(element, CA.P(54446), item.AP);
            if (item.HP.Count > 0)
            {
                System.Xml.XmlElement valuesElement = document.CreateElement(CA.P(54545));
                foreach (float value in item.HP)
                {
                    // HP values are written with the invariant culture, matching the invariant
                    // float.Parse in LoadSceneItem.
                    WriteString(valuesElement, CA.P(1399), value.ToString(CultureInfo.InvariantCulture));
                }
                element.AppendChild(valuesElement);
            }
            WriteBool(element, CA.P(54556), item.VP);
            if (item is AD)
            {
                AD curveItem = (AD)item;
                WriteString(element, CA.P(54573), CA.P(54596));
                WriteDouble(element, CA.P(54629), curveItem.KP);
                WriteDouble(element, CA.P(54660), curveItem.ZP);
                WriteString(element, CA.P(54691), JoinFloats(curveItem.BP));
            }
            if (item is ZC)
            {
                WriteString(element, CA.P(54573), CA.P(54722));
            }
            else if (item is OC)
            {
                WriteString(element, CA.P(54573), CA.P(54759));
            }
            return element;
        }

        /// <summary>
        /// Writes the program's timing with the room's timeline definition and no timeline, then
        /// its tracks, ids, a time, its marks and a flag. Each mark stores its time as text and a
        /// boolean attribute that takes one of two CA.P values.
        /// </summary>
        private System.Xml.XmlElement SaveProgram(XS program, SelbeZo.Data.TimelineDefinition definition)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(54790));
            element.AppendChild(SaveTiming(false, program.W, definition, null));

            if (program.Q.Count > 0)
            {
                System.Xml.XmlElement tracksElement = document.CreateElement(CA.P(54807));
                foreach (MI track in program.Q)
                {
                    tracksElement.AppendChild(SaveProgramTrack(track));
                }
                element.AppendChild(tracksElement);
            }

            if (program.H.Count > 0)
            {
                System.Xml.XmlElement idsElement = document.CreateElement(CA.P(54826));
                foreach (int id in program.H)
                {
                    WriteInt(idsElement, CA.P(1399), id);
                }
                element.AppendChild(idsElement);
            }

            WriteTimeSpan(element, CA.P(53929), program.O);

            if (program.U.Count > 0)
            {
                System.Xml.XmlElement marksElement = document.CreateElement(CA.P(54859));
                foreach (XS.MS mark in program.U)
                {
                    System.Xml.XmlElement markElement = document.CreateElement(CA.P(54900));
                    markElement.InnerText = mark.F.ToString();
                    // LoadProgram treats any attribute text other than CA.P(11728) as false, so
                    // only the first of these two values loads as true.
                    markElement.SetAttribute(CA.P(54911), mark.P ? CA.P(11728) : CA.P(3289));
                    marksElement.AppendChild(markElement);
                }
                element.AppendChild(marksElement);
            }

            WriteBool(element, CA.P(54924), program.FP);
            return element;
        }

        /// <summary>
        /// The alternate flag changes only the element name. Q is written only for a Duration
        /// definition, and LoadTimeline reads it under the same condition.
        /// </summary>
        private System.Xml.XmlElement SaveTimeline(bool alternate, FS timeline)
        {
            string name = alternate ? CA.P(55002) : CA.P(54969);
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(55039), timeline.C.ToString());
            if (timeline.C == SelbeZo.Data.TimelineDefinition.Duration)
            {
                WriteTimeSpan(element, CA.P(47993), timeline.Q);
            }
            WriteTimeSpan(element, CA.P(55060), timeline.T);
            WriteTimeSpan(element, CA.P(55083), timeline.W);
            // The day set is stored as its integer and cast back to CM on load.
            WriteInt(element, CA.P(55102), (int)timeline.S);
            return element;
        }

        /// <summary>
        /// Writes a timing block, named by the alternate flag. The definition is written first and
        /// decides whether JP and MP appear. LoadTiming takes the definition from its caller, not
        /// from this element, so both sides must use the same definition for the start and end
        /// fields to match.
        /// </summary>
        private System.Xml.XmlElement SaveTiming(bool alternate, AI timing, SelbeZo.Data.TimelineDefinition definition, FS timeline)
        {
            string name = alternate ? CA.P(31349) : CA.P(31316);
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(55039), definition.ToString());
            if (definition == SelbeZo.Data.TimelineDefinition.StartEnd)
            {
                WriteTimeSpan(element, CA.P(55125), timing.JP);
                WriteTimeSpan(element, CA.P(55144), timing.MP);
            }
            WriteBool(element, CA.P(55159), timing.XP);
            WriteBool(element, CA.P(55176), timing.LP);
            // Settings pass their timeline here, so its T and W are repeated in the timing block.
            // Programs pass null and get neither.
            if (timeline != null)
            {
                WriteTimeSpan(element, CA.P(55060), timeline.T);
                WriteTimeSpan(element, CA.P(55083), timeline.W);
            }
            WriteInt(element, CA.P(55205), timing.SP);
            WriteTimeSpan(element, CA.P(55246), timing.DP);
            WriteInt(element, CA.P(55285), timing.IP);
            WriteTimeSpan(element, CA.P(55320), timing.CP);
            WriteInt(element, CA.P(55353), timing.AP);
            WriteInt(element, CA.P(55366), timing.RP);
            WriteTimeSpan(element, CA.P(55375), timing.WP);
            WriteTimeSpan(element, CA.P(55410), timing.QP);
            WriteTimeSpan(element, CA.P(55441), timing.TP);
            WriteTimeSpan(element, CA.P(55470), timing.HP);
            WriteTimeSpan(element, CA.P(55491), timing.VP);
            WriteTimeSpan(element, CA.P(55514), timing.EP);
            WriteTimeSpan(element, CA.P(55543), timing.GP);
            return element;
        }

        /// <summary>
        /// Stores the track id as an attribute, its steps in a container only when there are any,
        /// and a flag.
        /// </summary>
        private System.Xml.XmlElement SaveProgramTrack(MI track)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(1245));
            element.SetAttribute(CA.P(1408), track.C.ToString());
            if (track.S.Count > 0)
            {
                System.Xml.XmlElement stepsElement = document.CreateElement(CA.P(55574));
                foreach (JJ step in track.S)
                {
                    stepsElement.AppendChild(SaveProgramStep(step));
                }
                element.AppendChild(stepsElement);
            }
            WriteBool(element, CA.P(55587), track.T);
            return element;
        }

        /// <summary>
        /// Writes one step. SaveProgramTrack and the exchange document built in RX both use it.
        /// Values are stored as they are, and LoadProgramStep later snaps CP, IP and HP to 0 or 1
        /// near the ends of the unit range.
        /// </summary>
        private System.Xml.XmlElement SaveProgramStep(JJ step)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(54900));
            element.SetAttribute(CA.P(1408), step.QP.ToString());
            WriteTimeSpan(element, CA.P(53929), step.EP);
            WriteFloatArray(element, CA.P(54515), step.CP);
            WriteFloat(element, CA.P(54526), step.IP);
            // AP is left out when it is 0, and LoadProgramStep then reads its default of 6500.
            WriteInt(element, CA.P(54446), step.AP);
            WriteBool(element, CA.P(55606), step.GP);
            if (step.HP.Count > 0)
            {
                System.Xml.XmlElement valuesElement = document.CreateElement(CA.P(54545));
                foreach (float value in step.HP)
                {
                    WriteString(valuesElement, CA.P(1399), value.ToString(CultureInfo.InvariantCulture));
                }
                element.AppendChild(valuesElement);
            }
            return element;
        }

        /// <summary>
        /// Writes the sensor flag, its region through SaveRegion under the sensor's own element
        /// name, and seven integers that are left out when they are 0.
        /// </summary>
        private System.Xml.XmlElement SaveSensor(LS sensor)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55619));
            WriteBool(element, CA.P(55630), sensor.U);
            element.AppendChild(SaveRegion(sensor.FP, CA.P(55649)));
            WriteInt(element, CA.P(55660), sensor.PP);
            WriteInt(element, CA.P(55683), sensor.XP);
            WriteInt(element, CA.P(55720), sensor.LP);
            WriteInt(element, CA.P(55757), sensor.DP);
            WriteInt(element, CA.P(55794), sensor.CP);
            WriteInt(element, CA.P(55831), sensor.SP);
            WriteInt(element, CA.P(55868), sensor.IP);
            return element;
        }

        /// <summary>
        /// The level list is nested under this element, so LoadLevelSettings can pass this element
        /// on to LoadLevelEntries.
        /// </summary>
        private System.Xml.XmlElement SaveLevelSettings(ZI levels)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55905));
            element.AppendChild(SaveLevelEntries(levels.J));
            WriteFloat(element, CA.P(55926), levels.D);
            return element;
        }

        /// <summary>
        /// Writes the location fields. LoadProject treats a missing location element as the signal
        /// to fill the location from the application settings and set needsSave.
        /// </summary>
        private System.Xml.XmlElement SaveLocation(AJ location)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55955));
            WriteString(element, CA.P(55978), location.T);
            WriteFloat(element, CA.P(55997), location.Q);
            WriteString(element, CA.P(56020), location.S);
            WriteString(element, CA.P(56053), location.W);
            WriteString(element, CA.P(56110), location.O);
            WriteBool(element, CA.P(56135), location.H);
            return element;
        }

        /// <summary>
        /// Room settings, luminaire settings, scene settings and the project location all use the
        /// same element name. Each loader looks for it only under its own parent, so the blocks do
        /// not collide.
        /// </summary>
        private System.Xml.XmlElement SaveRoomSettings(RJ roomSettings)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55955));
            WriteFloat(element, CA.P(56188), roomSettings.Q);
            WriteFloat(element, CA.P(56201), roomSettings.PP);
            WriteFloat(element, CA.P(56242), roomSettings.U);
            WriteFloat(element, CA.P(56271), roomSettings.H);
            WriteFloat(element, CA.P(56282), roomSettings.N);
            WriteFloat(element, CA.P(56319), roomSettings.K);
            WriteString(element, CA.P(56332), roomSettings.JP);
            element.AppendChild(SaveMapping(roomSettings.MP));
            return element;
        }

        private System.Xml.XmlElement SaveLuminaireSettings(TJ luminaireSettings)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55955));
            WriteString(element, CA.P(56349), luminaireSettings.CP);
            WriteFloat(element, CA.P(56400), luminaireSettings.YP);
            WriteString(element, CA.P(56415), luminaireSettings.SP);
            WriteFloat(element, CA.P(56480), luminaireSettings.GP);
            WriteFloat(element, CA.P(56495), luminaireSettings.MP);
            WriteFloat(element, CA.P(56538), luminaireSettings.XP);
            WriteString(element, CA.P(56563), luminaireSettings.DP);
            WriteFloat(element, CA.P(56594), luminaireSettings.ZP);
            WriteBool(element, CA.P(56609), luminaireSettings.VP);
            WriteBool(element, CA.P(56640), luminaireSettings.EP);
            return element;
        }

        private System.Xml.XmlElement SaveSceneSettings(WJ sceneSettings)
        {
            System.Xml.XmlElement element = document.CreateElement(CA.P(55955));
            WriteBool(element, CA.P(56675), sceneSettings.T);
            WriteBool(element, CA.P(56700), sceneSettings.D);
            WriteBool(element, CA.P(56719), sceneSettings.C);
            element.AppendChild(SaveMapping(sceneSettings.S));
            return element;
        }

        private System.Xml.XmlElement SaveMapping(HJ mapping)
        {
            return document.CreateElement(CA.P(56740));
        }

#endregion Save XML data

#region Write helpers

        /// <summary>
        /// All simple values pass through this method, and a null or empty string writes nothing.
        /// An empty value and a missing element therefore look the same in the file, and ReadString
        /// returns the empty string for both.
        /// </summary>
        private void WriteString(System.Xml.XmlElement parent, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                System.Xml.XmlElement element = document.CreateElement(name);
                element.InnerText = value;
                parent.AppendChild(element);
            }
        }

        /// <summary>
        /// bool.ToString gives True or False, which is never empty, so a bool element is always
        /// written. ReadBool compares the text with bool.TrueString.
        /// </summary>
        private void WriteBool(System.Xml.XmlElement parent, string name, bool value)
        {
            WriteString(parent, name, value.ToString());
        }

        /// <summary>
        /// Uses 0 as the default, so a zero integer is left out and reads back as whatever default
        /// the reader passes.
        /// </summary>
        private void WriteInt(System.Xml.XmlElement parent, string name, int value)
        {
            WriteInt(parent, name, value, 0);
        }

        /// <summary>
        /// Writes the number only when it differs from defaultValue. For example, WriteInt with a
        /// value of -1 and a default of -1 writes nothing, while a value of 5 writes 5.
        /// </summary>
        private void WriteInt(System.Xml.XmlElement parent, string name, int value, int defaultValue)
        {
            if (value != defaultValue)
            {
                WriteString(parent, name, value.ToString());
            }
        }

        /// <summary>
        /// Zero is left out. Other values use the invariant culture, so 0.5 is stored as 0.5 under
        /// any system locale, which matches ReadFloat's invariant parse.
        /// </summary>
        private void WriteFloat(System.Xml.XmlElement parent, string name, float value)
        {
            if (value != 0f)
            {
                WriteString(parent, name, value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Follows the same rule as WriteFloat for doubles: zero is left out, and any other value
        /// is stored as invariant-culture text.
        /// </summary>
        private void WriteDouble(System.Xml.XmlElement parent, string name, double value)
        {
            if (value != 0d)
            {
                WriteString(parent, name, value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// TimeSpan.ToString uses the constant format, which is never empty, so a time is always
        /// written, even zero as 00:00:00. ReadTimeSpan parses it back with TimeSpan.Parse.
        /// </summary>
        private void WriteTimeSpan(System.Xml.XmlElement parent, string name, System.TimeSpan value)
        {
            WriteString(parent, name, value.ToString());
        }

        /// <summary>
        /// DateTime.MinValue stands for no date and is left out. Other values use the invariant
        /// culture, and ReadDateTime parses them with the same culture.
        /// </summary>
        private void WriteDateTime(System.Xml.XmlElement parent, string name, System.DateTime value)
        {
            if (value != System.DateTime.MinValue)
            {
                WriteString(parent, name, value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Unlike WriteRectangle, this writes a size even when it is empty. Each part goes through
        /// WriteString directly, so a width or height of 0 is still stored as 0.
        /// </summary>
        private void WriteSize(System.Xml.XmlElement parent, string name, System.Drawing.Size value)
        {
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(56767), value.Width.ToString());
            WriteString(element, CA.P(55353), value.Height.ToString());
            parent.AppendChild(element);
        }

        /// <summary>
        /// Writes X and Y as children, zeros included, so a point at the origin keeps both
        /// coordinates in the file.
        /// </summary>
        private void WritePoint(System.Xml.XmlElement parent, string name, System.Drawing.Point value)
        {
            System.Xml.XmlElement element = document.CreateElement(name);
            WriteString(element, CA.P(14929), value.X.ToString());
            WriteString(element, CA.P(56778), value.Y.ToString());
            parent.AppendChild(element);
        }

        /// <summary>
        /// Rectangle.Empty is left out entirely. Any other rectangle stores left, top, width and
        /// height under the child names ReadRectangle reads.
        /// </summary>
        private void WriteRectangle(System.Xml.XmlElement parent, string name, System.Drawing.Rectangle value)
        {
            if (value != System.Drawing.Rectangle.Empty)
            {
                System.Xml.XmlElement element = document.CreateElement(name);
                WriteString(element, CA.P(14929), value.Left.ToString());
                WriteString(element, CA.P(56778), value.Top.ToString());
                WriteString(element, CA.P(56767), value.Width.ToString());
                WriteString(element, CA.P(55353), value.Height.ToString());
                parent.AppendChild(element);
            }
        }

        /// <summary>
        /// Writes one item element per value inside a container, and leaves out the container when
        /// the array is empty.
        /// </summary>
        private void WriteIntArray(System.Xml.XmlElement parent, string name, int[] values)
        {
            if (values.Length > 0)
            {
                System.Xml.XmlElement element = document.CreateElement(name);
                foreach (int value in values)
                {
                    WriteString(element, CA.P(1399), value.ToString());
                }
                parent.AppendChild(element);
            }
        }

        /// <summary>
        /// Has the same shape as WriteIntArray, for floats, with invariant-culture text. Each value
        /// is written, zeros included, so ReadFloatArray gets one item per slot.
        /// </summary>
        private void WriteFloatArray(System.Xml.XmlElement parent, string name, float[] values)
        {
            if (values.Length > 0)
            {
                System.Xml.XmlElement element = document.CreateElement(name);
                foreach (float value in values)
                {
                    WriteString(element, CA.P(1399), value.ToString(CultureInfo.InvariantCulture));
                }
                parent.AppendChild(element);
            }
        }

#endregion Write helpers

#region Load XML data

        /// <summary>
        /// Loads the project tree from document and returns whether any section had to be filled
        /// with defaults. The next free id is the larger of the stored counter and one more than
        /// the highest node id in the file. For example, a stored 10 and node ids 3 and 14 give 15.
        /// The first node in the nodes container is then loaded as the root with parent id 0, and
        /// the load recurses from there.
        /// </summary>
        public bool AJ()
        {
            // Reset here because the load helpers only ever set it to true.
            needsSave = false;
            A.PP.JM.GX();
            // Expects the root element to be the document's first child, as C builds it.
            System.Xml.XmlElement root = (System.Xml.XmlElement)document.FirstChild;
            int nextId = ReadInt(root, CA.P(48599));
            foreach (System.Xml.XmlNode node in document.SelectNodes("//" + CA.P(8837)))
            {
                // Every node at any depth is scanned. int.Parse throws on an id attribute that is
                // not a number, and that stops the load.
                nextId = System.Math.Max(int.Parse(node.Attributes[CA.P(1408)].Value) + 1, nextId);
            }
            A.PP.JM.FM = nextId;
            // Only the first node under the nodes container is taken as the root. C writes exactly
            // one node there.
            System.Xml.XmlNode rootNode = root.SelectSingleNode(CA.P(9263) + "/" + CA.P(8837));
            LoadNode((System.Xml.XmlElement)rootNode, 0);
            return needsSave;
        }

        /// <summary>
        /// Applies the window-settings document to HD.W.H, with fixed defaults for missing values.
        /// The window state keeps its current value when absent, and otherwise it must name a
        /// FormWindowState member or Enum.Parse throws.
        /// </summary>
        public void RJ()
        {
            System.Xml.XmlElement root = (System.Xml.XmlElement)document.FirstChild;
            GC settings = HD.W.H;
            settings.SL = ReadInt(root, CA.P(48636), 50);
            settings.IL = ReadInt(root, CA.P(48651), 50);
            settings.AL = ReadInt(root, CA.P(48666), 900);
            settings.RL = ReadInt(root, CA.P(48689), 600);
            settings.TL = (System.Windows.Forms.FormWindowState)System.Enum.Parse(typeof(System.Windows.Forms.FormWindowState), ReadString(root, CA.P(48714), settings.TL.ToString()));
        }

        /// <summary>
        /// Applies the application-settings document to HD.W.H. Many fields go through Enum.Parse
        /// on text whose default is the empty string, so those elements must be present and valid
        /// or the call throws. Some values depend on values read earlier, so the order of reads
        /// here matters.
        /// </summary>
        public void TJ()
        {
            System.Xml.XmlElement root = (System.Xml.XmlElement)document.FirstChild;
            GC settings = HD.W.H;
            settings.RX = ReadBool(root, CA.P(48762), false);
            settings.CX = ReadString(root, CA.P(48737), "");
            // DX starts from its stored value or a CA.P default. One stored value is then remapped
            // to that default, and a non-empty CX that differs replaces it. As a result, whenever
            // CX is not empty, DX ends equal to CX.
            settings.DX = ReadString(root, CA.P(48783), CA.P(56836));
            if (settings.DX.Equals(CA.P(56847)))
            {
                settings.DX = CA.P(56836);
            }
            if (settings.CX.Length > 0 && settings.CX != settings.DX)
            {
                settings.DX = settings.CX;
            }
            // PM has no default, so a missing element makes Enum.Parse throw on the empty string.
            settings.PM = (SelbeZo.Data.DisplayMode)System.Enum.Parse(typeof(SelbeZo.Data.DisplayMode), ReadString(root, CA.P(48800)));
            if (settings.PM == SelbeZo.Data.DisplayMode.User)
            {
                settings.MM = ReadString(root, CA.P(48823));
            }
            settings.XM = (SelbeZo.Data.LccRange)System.Enum.Parse(typeof(SelbeZo.Data.LccRange), ReadString(root, CA.P(48854)));
            settings.LM = (SelbeZo.Data.LccRange)System.Enum.Parse(typeof(SelbeZo.Data.LccRange), ReadString(root, CA.P(48875)));
            settings.DM = ReadString(root, CA.P(48904));
            settings.CM = (SelbeZo.Data.CopyMode)System.Enum.Parse(typeof(SelbeZo.Data.CopyMode), ReadString(root, CA.P(48927)));
            settings.SM = ReadString(root, CA.P(48944));
            // The contact is loaded into the existing settings.IM object only when its element
            // exists. Otherwise IM keeps its current values.
            System.Xml.XmlNode contactNode = root.SelectSingleNode(CA.P(48977));
            if (contactNode != null)
            {
                LoadContact((System.Xml.XmlElement)contactNode, settings.IM);
            }
            settings.AM = (SelbeZo.Data.InformationSettings)System.Enum.Parse(typeof(SelbeZo.Data.InformationSettings), ReadString(root, CA.P(49004)));
            settings.XX = ReadBool(root, CA.P(49043));
            settings.RM = ReadBool(root, CA.P(49094));
            settings.TM = (SelbeZo.Data.LightingValueOption)System.Enum.Parse(typeof(SelbeZo.Data.LightingValueOption), ReadString(root, CA.P(49143)));
            settings.WM = (SelbeZo.Data.CalculationPlanes)System.Enum.Parse(typeof(SelbeZo.Data.CalculationPlanes), ReadString(root, CA.P(49182)));
            settings.QM = ReadFloat(root, CA.P(49217));
            // LoadLevelEntries leaves settings.LL unchanged when the list element is absent, and
            // calls A.PP.JM.OX() if the list ends up empty.
            LoadLevelEntries(root, settings.LL);
            settings.CL = ReadFloat(root, CA.P(49252));
            settings.HM = ReadString(root, CA.P(49281));
            // HM goes through two checks. One stored value is replaced by another, and then any
            // value not in the list from HD.W.DP() becomes that list's first entry.
            if (settings.HM == CA.P(56852))
            {
                settings.HM = CA.P(56855);
            }
            if (!HD.W.DP().Contains(settings.HM))
            {
                settings.HM = HD.W.DP()[0];
            }
            // A VM that is not a number is caught and becomes 0, so the load goes on.
            try
            {
                settings.VM = ReadInt(root, CA.P(49298), 0);
            }
            catch
            {
                settings.VM = 0;
            }
            settings.KX = ReadInt(root, CA.P(49416), 0);
            settings.EM = ReadFloat(root, CA.P(49385));

            // An empty or missing preset list is replaced by HD.W.IP(). JM is then cleared and
            // refilled, so presets do not pile up across loads.
            List<EC> presets = LoadPresets(root);
            if (presets.Count == 0)
            {
                presets = HD.W.IP();
            }
            settings.JM.Clear();
            settings.JM.AddRange(presets);
            // The first preset whose L equals VM sets EM, and the loop stops there. EM may still
            // be replaced further down when PL is clear.
            foreach (EC preset in presets)
            {
                if (preset.L == settings.VM)
                {
                    settings.EM = preset.C;
                    break;
                }
            }

            settings.GM = ReadString(root, CA.P(49449), CA.P(46745));

            // Both timelines are loaded before either timing block, because each timing block is
            // read using its own timeline's definition.
            System.Xml.XmlNode timelineNode = root.SelectSingleNode(CA.P(54969));
            if (timelineNode != null)
            {
                LoadTimeline((System.Xml.XmlElement)timelineNode, settings.ZM);
            }
            System.Xml.XmlNode alternateTimelineNode = root.SelectSingleNode(CA.P(55002));
            if (alternateTimelineNode != null)
            {
                LoadTimeline((System.Xml.XmlElement)alternateTimelineNode, settings.KM);
            }
            System.Xml.XmlNode alternateTimingNode = root.SelectSingleNode(CA.P(31349));
            if (alternateTimingNode != null)
            {
                LoadTiming((System.Xml.XmlElement)alternateTimingNode, settings.OM, settings.KM.C);
            }
            System.Xml.XmlNode timingNode = root.SelectSingleNode(CA.P(31316));
            if (timingNode != null)
            {
                LoadTiming((System.Xml.XmlElement)timingNode, settings.YM, settings.ZM.C);
            }

            // BM has no default, so its element must exist.
            settings.BM = (SelbeZo.Data.RenderMode)System.Enum.Parse(typeof(SelbeZo.Data.RenderMode), ReadString(root, CA.P(49466)));
            settings.NM = ReadInt(root, CA.P(49487), 25);
            settings.UM = ReadString(root, CA.P(49506), CA.P(17084));
            settings.FX = ReadString(root, CA.P(49529));
            settings.PX = ReadString(root, CA.P(49554), CA.P(56862));
            settings.JX = ReadInt(root, CA.P(49583));
            settings.IX = ReadBool(root, CA.P(49624));
            settings.AX = ReadBool(root, CA.P(49659));

            // MX is cleared even when there is no template container, so a file without templates
            // leaves the list empty.
            settings.MX.Clear();
            foreach (System.Xml.XmlNode templateNode in root.SelectNodes(CA.P(49924) + "/" + CA.P(1399)))
            {
                settings.MX.Add(templateNode.InnerText);
            }

            settings.WX = ReadInt(root, CA.P(49953), 95);
            settings.LX = ReadBool(root, CA.P(49978), false);
            settings.ZX = ReadBool(root, CA.P(50013), false);
            // NX and UX are read here, before the PL branch below passes them to A.AP.SJ.
            settings.NX = ReadString(root, CA.P(49739), CA.P(56912));
            settings.UX = ReadString(root, CA.P(49768), CA.P(56917));
            settings.BX = ReadString(root, CA.P(49694), CA.P(17214));
            settings.FL = ReadString(root, CA.P(49791), CA.P(17227));
            settings.PL = ReadBool(root, CA.P(49822), false);
            // When PL is clear, EM is computed from NX and UX, replacing any value taken from the
            // presets above. When PL is set, JL is read and EM keeps its preset value.
            if (settings.PL)
            {
                settings.JL = ReadFloat(root, CA.P(49875));
            }
            else
            {
                settings.EM = A.AP.SJ(settings.NX, settings.UX);
            }
            settings.QX = ReadBool(root, CA.P(50189), false);
            // A missing HX defaults to 15 minutes.
            settings.HX = ReadTimeSpan(root, CA.P(50224), new System.TimeSpan(0, 15, 0));
            // Colors fall back to the ARGB integers of White and Black.
            settings.VX = System.Drawing.Color.FromArgb(ReadInt(root, CA.P(50261), System.Drawing.Color.White.ToArgb()));
            settings.EX = ReadInt(root, CA.P(50300), 12);
            settings.GX = System.Drawing.Color.FromArgb(ReadInt(root, CA.P(50337), System.Drawing.Color.Black.ToArgb()));
            settings.YX = ReadInt(root, CA.P(50376), 50);
            settings.OX = ReadBool(root, CA.P(50421), true);
            settings.ML = ReadBool(root, CA.P(50454), true);
            settings.XL = ReadInt(root, CA.P(50487), 180);
            // A missing setup mode keeps the current value of HL.
            settings.HL = (SelbeZo.Data.InitialProjectSetupModes)System.Enum.Parse(typeof(SelbeZo.Data.InitialProjectSetupModes), ReadString(root, CA.P(50522), settings.HL.ToString()));
            settings.VL = ReadInt(root, CA.P(50561), 50);
        }

        /// <summary>
        /// Replaces entries with the list found under parent, and leaves them unchanged when there
        /// is no list element. Each entry's numbers default to 0 when absent, and the day set
        /// defaults to 31. If the list ends up empty, A.PP.JM.OX() is called.
        /// </summary>
        private void LoadLevelEntries(System.Xml.XmlElement parent, List<QC> entries)
        {
            System.Xml.XmlNode listNode = parent.SelectSingleNode(CA.P(50638));
            if (listNode != null)
            {
                entries.Clear();
                foreach (System.Xml.XmlElement entryElement in listNode.SelectNodes(CA.P(50655)))
                {
                    float level = ReadFloat(entryElement, CA.P(50670));
                    System.TimeSpan start = ReadTimeSpan(entryElement, CA.P(50679));
                    System.TimeSpan end = ReadTimeSpan(entryElement, CA.P(50690));
                    int value = ReadInt(entryElement, CA.P(50697));
                    // The stored integer is cast straight to CM, so it is not checked against the
                    // enum's defined members.
                    CM days = (CM)ReadInt(entryElement, CA.P(50714), 31);
                    // The QC constructor takes the day set before the two times, which is not the
                    // order of the elements.
                    entries.Add(new QC(level, days, start, end, value));
                }
            }
            if (entries.Count == 0)
            {
                A.PP.JM.OX();
            }
        }

        /// <summary>
        /// Returns a new list and does not touch the settings. A missing container gives an empty
        /// list, which TJ replaces with HD.W.IP().
        /// </summary>
        private List<EC> LoadPresets(System.Xml.XmlElement parent)
        {
            List<EC> presets = new List<EC>();
            System.Xml.XmlNode listNode = parent.SelectSingleNode(CA.P(50062));
            if (listNode != null)
            {
                foreach (System.Xml.XmlElement presetElement in listNode.SelectNodes(CA.P(50087)))
                {
                    int id = ReadInt(presetElement, CA.P(50116));
                    string name = ReadString(presetElement, CA.P(50135));
                    float value = ReadFloat(presetElement, CA.P(50158));
                    presets.Add(new EC(id, name, value));
                }
            }
            return presets;
        }

        /// <summary>
        /// Registers a node with A.PP.JM through PL, then reads each data block for which A.PP.JM
        /// holds an object for this id and the file has a child element, and finally recurses into
        /// the children with this id as their parent. A parent is fully loaded before its children,
        /// so a program can read its room's timeline definition, and luminaires below the project
        /// node see the format marker that LoadProject set. A block in the file with no matching
        /// object is skipped.
        /// </summary>
        private void LoadNode(System.Xml.XmlElement element, int parentId)
        {
            // The id and type attributes are required. int.Parse and Enum.Parse throw when either
            // is missing or not valid.
            int id = int.Parse(element.GetAttribute(CA.P(1408)));
            SelbeZo.Data.NodeType type = (SelbeZo.Data.NodeType)System.Enum.Parse(typeof(SelbeZo.Data.NodeType), element.GetAttribute(CA.P(8801)));
            string name = ReadString(element, CA.P(50731));
            A.PP.JM.PL(id, parentId, type, name, -1);
            // The node is fetched again after PL registers it, so its text and index can be set
            // from the file.
            KL node = A.PP.JM.XM(id);
            node.K = ReadString(element, CA.P(50740));
            node.N = ReadInt(element, CA.P(50763), -1);

            // Only a project node reads the project block, and it reads it into A.PP.JM.IM.
            if (type == SelbeZo.Data.NodeType.Project)
            {
                System.Xml.XmlNode projectNode = element.SelectSingleNode(CA.P(48562));
                if (projectNode != null)
                {
                    LoadProject((System.Xml.XmlElement)projectNode, A.PP.JM.IM);
                }
            }

            W room = A.PP.JM.AM(id);
            if (room != null)
            {
                System.Xml.XmlNode roomNode = element.SelectSingleNode(CA.P(51488));
                if (roomNode != null)
                {
                    LoadRoom((System.Xml.XmlElement)roomNode, room);
                }
            }

            // A luminaire is looked up through EM first and then TM. SaveNode looks only at TM.
            MJ luminaire = A.PP.JM.EM(id);
            if (luminaire == null)
            {
                luminaire = A.PP.JM.TM(id);
            }
            if (luminaire != null)
            {
                System.Xml.XmlNode luminaireNode = element.SelectSingleNode(CA.P(52091));
                if (luminaireNode != null)
                {
                    LoadLuminaire((System.Xml.XmlElement)luminaireNode, luminaire);
                }
            }

            RI photometry = A.PP.JM.WM(id);
            if (photometry != null)
            {
                System.Xml.XmlNode photometryNode = element.SelectSingleNode(CA.P(53062));
                if (photometryNode != null)
                {
                    LoadPhotometry((System.Xml.XmlElement)photometryNode, photometry);
                }
            }

            YC sequence = A.PP.JM.YM(node.W);
            if (sequence != null)
            {
                System.Xml.XmlNode sequenceNode = element.SelectSingleNode(CA.P(52174));
                if (sequenceNode != null)
                {
                    LoadSequence((System.Xml.XmlElement)sequenceNode, sequence);
                }
            }

            RD group = A.PP.JM.ZM(node.W);
            if (group != null)
            {
                // The as test matches the one in SaveNode, so each group kind finds the element
                // name it was saved under.
                TD typedGroup = group as TD;
                if (typedGroup != null)
                {
                    System.Xml.XmlNode typedGroupNode = element.SelectSingleNode(CA.P(53986));
                    if (typedGroupNode != null)
                    {
                        LoadTypedGroup((System.Xml.XmlElement)typedGroupNode, typedGroup);
                    }
                }
                else
                {
                    System.Xml.XmlNode groupNode = element.SelectSingleNode(CA.P(10769));
                    if (groupNode != null)
                    {
                        LoadGroup((System.Xml.XmlElement)groupNode, group);
                    }
                }
            }

            UC scene = A.PP.JM.KM(id);
            if (scene != null)
            {
                System.Xml.XmlNode sceneNode = element.SelectSingleNode(CA.P(54009));
                if (sceneNode != null)
                {
                    LoadScene((System.Xml.XmlElement)sceneNode, scene);
                }
            }

            XS program = A.PP.JM.BM(id);
            if (program != null)
            {
                // The room's XJ.C was read when that room's node was loaded earlier in the
                // recursion. The program's timing is read with the same definition it was written
                // with.
                W parentRoom = A.PP.JM.AM(A.PP.JM.CM(id, SelbeZo.Data.NodeType.Room));
                System.Xml.XmlNode programNode = element.SelectSingleNode(CA.P(54790));
                if (programNode != null)
                {
                    LoadProgram((System.Xml.XmlElement)programNode, program, parentRoom.XJ.C);
                }
            }

            LS sensor = A.PP.JM.NM(id);
            if (sensor != null)
            {
                System.Xml.XmlNode sensorNode = element.SelectSingleNode(CA.P(55619));
                if (sensorNode != null)
                {
                    LoadSensor((System.Xml.XmlElement)sensorNode, sensor);
                }
            }

            // Only children inside the container are visited, in document order, which is the
            // order SaveNode wrote them.
            foreach (System.Xml.XmlElement child in element.SelectNodes(CA.P(50778) + "/" + CA.P(8837)))
            {
                LoadNode(child, id);
            }
        }

        /// <summary>
        /// Reads project metadata, checks the file's version against the application's, fills in or
        /// checks the location, loads the level settings and records, and reads four trailing
        /// values. It throws WD to stop loading a file whose version number is higher than the
        /// running application's.
        /// </summary>
        private void LoadProject(System.Xml.XmlElement element, ZL project)
        {
            project.PP = ReadDateTime(element, CA.P(50818));
            // The project's format marker is read back, and a missing marker gives StandAlone.
            // Code that branches on UJ after this point sees the stored format.
            A.PP.JM.UJ = (A.H)System.Enum.Parse(typeof(A.H), ReadString(element, CA.P(50795), A.H.StandAlone.ToString()));

            System.Xml.XmlNode firstContactNode = element.SelectSingleNode(CA.P(50827));
            if (firstContactNode != null)
            {
                LoadContact((System.Xml.XmlElement)firstContactNode, project.JP);
            }
            System.Xml.XmlNode secondContactNode = element.SelectSingleNode(CA.P(50840));
            if (secondContactNode != null)
            {
                LoadContact((System.Xml.XmlElement)secondContactNode, project.MP);
            }

            // Both integers default to 0, and the string defaults to the same CA.P value that the
            // version check treats as no version.
            project.XP = ReadInt(element, CA.P(50853));
            project.LP = ReadInt(element, CA.P(50882));
            project.DP = ReadString(element, CA.P(50923), CA.P(56957));
            project.SP = ReadBool(element, CA.P(50983), false);

            // The version element defaults to a CA.P value. When the stored text equals that
            // value, no comparison is made.
            string fileVersion = ReadString(element, CA.P(50952), CA.P(56957));
            string appVersion = A.FX.P;
            if (!fileVersion.Equals(CA.P(56957)))
            {
                string[] fileParts = fileVersion.Split('.');
                string[] appParts = appVersion.Split('.');
                // Each dotted version is packed as major*10000 + minor*100 + patch, so 2.5.13
                // becomes 20513 and 2.6.0 becomes 20600. Each version needs at least three numeric
                // parts, or Convert or the array index throws.
                int fileNumber = System.Convert.ToInt32(fileParts[0]) * 10000 + System.Convert.ToInt32(fileParts[1]) * 100 + System.Convert.ToInt32(fileParts[2]);
                int appNumber = System.Convert.ToInt32(appParts[0]) * 10000 + System.Convert.ToInt32(appParts[1]) * 100 + System.Convert.ToInt32(appParts[2]);
                // A file from a higher version than the application stops the load with WD,
                // carrying the file's version text.
                if (appNumber < fileNumber)
                {
                    throw new WD(fileVersion);
                }
            }

            // A file without a location takes it from the application settings and sets needsSave.
            // Q comes from EM when H is set, and otherwise from A.AP.SJ on the settings' NX and
            // UX.
            System.Xml.XmlNode locationNode = element.SelectSingleNode(CA.P(55955));
            if (locationNode != null)
            {
                LoadLocation((System.Xml.XmlElement)locationNode, project.IP);
            }
            else
            {
                needsSave = true;
                A.PP.JM.IM.IP.S = HD.W.H.NX;
                A.PP.JM.IM.IP.T = HD.W.H.UX;
                A.PP.JM.IM.IP.O = HD.W.H.BX;
                A.PP.JM.IM.IP.H = HD.W.H.PL;
                if (A.PP.JM.IM.IP.H)
                {
                    A.PP.JM.IM.IP.Q = HD.W.H.EM;
                }
                else
                {
                    A.PP.JM.IM.IP.Q = A.AP.SJ(HD.W.H.NX, HD.W.H.UX);
                }
            }

            // Wherever the location came from, the country is then checked against the keys of
            // A.AP.IJ(). An unknown country is replaced by A.AP.RJ(city, NX), and the city must
            // then be a key of A.AP.AJ for that country, or it falls back to the settings' UX.
            string city = A.PP.JM.IM.IP.T;
            string country = A.PP.JM.IM.IP.S;
            Dictionary<string, string> countries = A.AP.IJ();
            bool countryKnown = false;
            foreach (string key in countries.Keys)
            {
                if (key.Equals(country))
                {
                    countryKnown = true;
                }
            }
            if (!countryKnown)
            {
                A.PP.JM.IM.IP.S = A.AP.RJ(city, HD.W.H.NX);
                country = A.PP.JM.IM.IP.S;
                Dictionary<string, string> cities = A.AP.AJ(country);
                bool cityKnown = false;
                foreach (string key in cities.Keys)
                {
                    if (key.Equals(city))
                    {
                        cityKnown = true;
                    }
                }
                if (!cityKnown)
                {
                    city = HD.W.H.UX;
                }
                A.PP.JM.IM.IP.T = city;
            }

            // Without level settings, A.PP.JM.OX() is called instead. A.AP.W.PJ() runs afterwards
            // in both cases.
            System.Xml.XmlNode levelSettingsNode = element.SelectSingleNode(CA.P(55905));
            if (levelSettingsNode != null)
            {
                LoadLevelSettings((System.Xml.XmlElement)levelSettingsNode, project.RP);
            }
            else
            {
                A.PP.JM.OX();
            }
            A.AP.W.PJ();

            System.Xml.XmlNode recordsNode = element.SelectSingleNode(CA.P(51163));
            if (recordsNode != null)
            {
                // Records are appended to project.TP. LoadRecords does not clear the list first.
                LoadRecords((System.Xml.XmlElement)recordsNode, project.TP);
            }

            // These three flags default to true when absent.
            project.WP = ReadBool(element, CA.P(51024), true);
            project.QP = ReadBool(element, CA.P(51061), true);
            project.HP = ReadBool(element, CA.P(51104), true);
            project.VP = ReadString(element, CA.P(49449), "");
        }

        /// <summary>
        /// Appends one C to records.P for each record element, without clearing the list. Two
        /// strings have CA.P defaults, and each date is parsed with the invariant culture, so a
        /// badly formed date throws.
        /// </summary>
        private void LoadRecords(System.Xml.XmlElement element, S records)
        {
            foreach (System.Xml.XmlElement recordElement in element.SelectNodes(CA.P(51192)))
            {
                C record = new C();
                record.W = ReadString(recordElement, CA.P(51223));
                record.H = ReadString(recordElement, CA.P(51283), CA.P(4511));
                record.Q = ReadString(recordElement, CA.P(51246));
                record.O = ReadString(recordElement, CA.P(51320));
                record.K = ReadString(recordElement, CA.P(51335));
                record.N = ReadString(recordElement, CA.P(51364));
                record.U = ReadString(recordElement, CA.P(51393), CA.P(56974));
                foreach (System.Xml.XmlElement dateElement in recordElement.SelectNodes(CA.P(51418) + "/" + CA.P(50818)))
                {
                    record.FP.Add(System.DateTime.Parse(dateElement.InnerText, CultureInfo.InvariantCulture));
                }
                records.P.Add(record);
            }
        }

        /// <summary>
        /// Overwrites all six strings. A missing element sets its field to the empty string.
        /// </summary>
        private void LoadContact(System.Xml.XmlElement element, GJ contact)
        {
            contact.S = ReadString(element, CA.P(50731));
            contact.T = ReadString(element, CA.P(51429));
            contact.W = ReadString(element, CA.P(51440));
            contact.Q = ReadString(element, CA.P(51447));
            contact.H = ReadString(element, CA.P(51458));
            contact.O = ReadString(element, CA.P(51473));
        }

        /// <summary>
        /// Reads a room back. The size must be read before the region and before AJ and RJ, because
        /// it gives the region's fallback bounds and their defaults.
        /// </summary>
        private void LoadRoom(System.Xml.XmlElement element, W room)
        {
            room.HP = ReadBool(element, CA.P(51497));
            room.GP = ReadDouble(element, CA.P(51539));
            room.YP = ReadFloat(element, CA.P(51548));
            room.ZP = ReadInt(element, CA.P(51473));
            room.KP = ReadBool(element, CA.P(51581));
            // BP has no default, so a missing element makes Enum.Parse throw.
            room.BP = (SelbeZo.Data.ImageMode)System.Enum.Parse(typeof(SelbeZo.Data.ImageMode), ReadString(element, CA.P(51606)));
            room.NP = ReadString(element, CA.P(48904));
            room.UP = ReadSize(element, CA.P(51625));
            System.Xml.XmlNode regionNode = element.SelectSingleNode(CA.P(51514));
            // The region is loaded even when its element is missing. LoadRegion then builds a
            // polygon from a rectangle at 0,0 with the room's size.
            LoadRegion((System.Xml.XmlElement)regionNode, room.EP, new System.Drawing.Rectangle(0, 0, room.UP.Width, room.UP.Height));
            room.TJ = ReadBool(element, CA.P(51644), true);
            room.WJ = ReadBool(element, CA.P(51679), true);
            room.AJ = ReadInt(element, CA.P(51710), room.UP.Width);
            room.RJ = ReadInt(element, CA.P(51731), room.UP.Height);
            // QJ keeps its current value when absent. The two lighting options default to
            // Luminance.
            room.QJ = (SelbeZo.Data.SizeMode)System.Enum.Parse(typeof(SelbeZo.Data.SizeMode), ReadString(element, CA.P(51754), room.QJ.ToString()));
            room.IJ = (SelbeZo.Data.LightingValueOption)System.Enum.Parse(typeof(SelbeZo.Data.LightingValueOption), ReadString(element, CA.P(51839), SelbeZo.Data.LightingValueOption.Luminance.ToString()));
            room.SJ = (SelbeZo.Data.LightingValueOption)System.Enum.Parse(typeof(SelbeZo.Data.LightingValueOption), ReadString(element, CA.P(51876), SelbeZo.Data.LightingValueOption.Luminance.ToString()));
            room.LJ = ReadFloat(element, CA.P(51781));
            room.DJ = ReadFloat(element, CA.P(51812));

            // Unless NP equals CA.P(6263), ignoring case, the size is rounded down to multiples of
            // 4 by clearing the two low bits, so 1023 x 801 becomes 1020 x 800. This happens after
            // AJ and RJ took their defaults, so they keep the values before rounding.
            if (!room.NP.Equals(CA.P(6263), System.StringComparison.InvariantCultureIgnoreCase)
                && (room.UP.Width % 4 != 0 || room.UP.Height % 4 != 0))
            {
                room.UP = new System.Drawing.Size(room.UP.Width & -4, room.UP.Height & -4);
            }

            // Counters are added, not replaced. Each one needs a valid type attribute and integer
            // text.
            foreach (System.Xml.XmlElement counterElement in element.SelectNodes(CA.P(51913) + "/" + CA.P(1399)))
            {
                SelbeZo.Data.NodeType type = (SelbeZo.Data.NodeType)System.Enum.Parse(typeof(SelbeZo.Data.NodeType), counterElement.GetAttribute(CA.P(41101)));
                int count = int.Parse(counterElement.InnerText);
                room.PJ.Add(type, count);
            }

            System.Xml.XmlNode settingsNode = element.SelectSingleNode(CA.P(55955));
            if (settingsNode != null)
            {
                LoadRoomSettings((System.Xml.XmlElement)settingsNode, room.HJ);
            }
            else
            {
                // Missing room settings set needsSave and take JP from the application settings'
                // FL.
                needsSave = true;
                room.HJ.JP = HD.W.H.FL;
            }

            System.Xml.XmlNode timelineNode = element.SelectSingleNode(CA.P(54969));
            if (timelineNode != null)
            {
                LoadTimeline((System.Xml.XmlElement)timelineNode, room.XJ);
                // When QP is set, the definition becomes Duration whatever was stored. Q is read
                // only for a stored Duration, so otherwise it keeps its previous value.
                if (room.QP)
                {
                    room.XJ.C = SelbeZo.Data.TimelineDefinition.Duration;
                }
            }
            else
            {
                // A room without a timeline copies all five timeline fields from the application's
                // main timeline ZM.
                room.XJ.C = HD.W.H.ZM.C;
                room.XJ.Q = HD.W.H.ZM.Q;
                room.XJ.T = HD.W.H.ZM.T;
                room.XJ.W = HD.W.H.ZM.W;
                room.XJ.S = HD.W.H.ZM.S;
            }

            room.VJ = ReadBool(element, CA.P(51944), true);
            room.EJ = ReadBool(element, CA.P(51993), true);
        }

        /// <summary>
        /// Overload for regions without fallback bounds. A missing element then becomes a polygon
        /// of four points, all at 0,0.
        /// </summary>
        private void LoadRegion(System.Xml.XmlElement element, IM region)
        {
            LoadRegion(element, region, default(System.Drawing.Rectangle));
        }

        /// <summary>
        /// A missing or rectangular region ends in Polygon mode with four corner points. A missing
        /// element uses bounds, and a stored rectangle is read with bounds as its fallback. Any
        /// other stored mode keeps that mode and reads its points one by one. Corners run top-left,
        /// top-right, bottom-right, bottom-left, so a 100 x 50 rectangle at 0,0 gives (0,0),
        /// (100,0), (100,50), (0,50).
        /// </summary>
        private void LoadRegion(System.Xml.XmlElement element, IM region, System.Drawing.Rectangle bounds)
        {
            if (element == null)
            {
                region.L = SelbeZo.Data.RegionMode.Polygon;
                region.D = bounds;
                region.C.Clear();
                region.C.Add(new System.Drawing.Point(region.D.X, region.D.Y));
                region.C.Add(new System.Drawing.Point(region.D.Right, region.D.Top));
                region.C.Add(new System.Drawing.Point(region.D.Right, region.D.Bottom));
                region.C.Add(new System.Drawing.Point(region.D.Left, region.D.Bottom));
                return;
            }

            // Only reached when the element exists. The mode element is then required, and empty
            // text makes Enum.Parse throw.
            region.L = (SelbeZo.Data.RegionMode)System.Enum.Parse(typeof(SelbeZo.Data.RegionMode), ReadString(element, CA.P(52048)));
            if (region.L == SelbeZo.Data.RegionMode.Rectangle)
            {
                region.D = ReadRectangle(element, CA.P(52057), bounds);
                // The mode switches to Polygon, so the next save writes the four points rather
                // than the rectangle.
                region.L = SelbeZo.Data.RegionMode.Polygon;
                region.C.Clear();
                region.C.Add(new System.Drawing.Point(region.D.X, region.D.Y));
                region.C.Add(new System.Drawing.Point(region.D.Right, region.D.Top));
                region.C.Add(new System.Drawing.Point(region.D.Right, region.D.Bottom));
                region.C.Add(new System.Drawing.Point(region.D.Left, region.D.Bottom));
                return;
            }

            region.C.Clear();
            // Points replace the old list. Missing coordinates read as 0.
            foreach (System.Xml.XmlElement pointElement in element.SelectNodes(CA.P(52076) + "/" + CA.P(1399)))
            {
                int x = ReadInt(pointElement, CA.P(14929));
                int y = ReadInt(pointElement, CA.P(56778));
                region.C.Add(new System.Drawing.Point(x, y));
            }
        }

        /// <summary>
        /// Reads a luminaire block. For an OS the general section is skipped, and only the flags,
        /// the date, SM and the OS fields are read. For other types, QJ must be read before the
        /// channels, because it decides whether XP and LP come from the file or are reset to 0 and
        /// 1.
        /// </summary>
        private void LoadLuminaire(System.Xml.XmlElement element, MJ luminaire)
        {
            luminaire.ZJ = ReadBool(element, CA.P(52110));
            luminaire.KJ = ReadBool(element, CA.P(52174), false);
            luminaire.BJ = ReadDateTime(element, CA.P(52191));

            if (!(luminaire is OS))
            {
                luminaire.RJ = ReadFloat(element, CA.P(52125));
                luminaire.TJ = ReadFloat(element, CA.P(52136));
                // File references are appended to NJ without clearing it. Each path is made
                // absolute against the project file's folder.
                foreach (System.Xml.XmlElement fileElement in element.SelectNodes(CA.P(52161) + "/" + CA.P(53843)))
                {
                    LI file = new LI();
                    LoadFileReference(fileElement, file);
                    luminaire.NJ.Add(file);
                }
                luminaire.WJ = (SelbeZo.Data.LuminaireType)System.Enum.Parse(typeof(SelbeZo.Data.LuminaireType), ReadString(element, CA.P(8801), luminaire.WJ.ToString()));
                // JM has no default, so its element must be present for a luminaire that is not an
                // OS.
                luminaire.JM = (SelbeZo.Data.LuminaireColorOption)System.Enum.Parse(typeof(SelbeZo.Data.LuminaireColorOption), ReadString(element, CA.P(52208)));
                if (luminaire.WJ == SelbeZo.Data.LuminaireType.TunableWhite)
                {
                    luminaire.GJ = ReadInt(element, CA.P(52235), 2700);
                    luminaire.YJ = ReadInt(element, CA.P(52274), 6500);
                }

                System.Xml.XmlNode temperatureNode = element.SelectSingleNode(CA.P(52313));
                if (temperatureNode != null)
                {
                    YJ temperature = new YJ();
                    // An empty element stands for a zero value, as SaveLuminaire writes it.
                    // Otherwise the number is parsed from the same element.
                    if (temperatureNode.InnerText == "")
                    {
                        temperature.S = 0;
                    }
                    else
                    {
                        temperature.S = ReadInt(element, CA.P(52313));
                    }
                    luminaire.OJ = temperature;
                }

                luminaire.HJ = ReadString(element, CA.P(52506));
                luminaire.QJ = ReadBool(element, CA.P(52521), true);

                // Channels replace the existing list.
                luminaire.EJ.Clear();
                foreach (System.Xml.XmlElement channelElement in element.SelectNodes(CA.P(52346)))
                {
                    TS channel = new TS();
                    channel.SP = ReadFloat(channelElement, CA.P(52367));
                    channel.IP = ReadFloat(channelElement, CA.P(52370));
                    channel.AP = ReadFloat(channelElement, CA.P(52373));
                    channel.RP = ReadFloat(channelElement, CA.P(52445));
                    channel.TP = ReadFloat(channelElement, CA.P(52454));
                    channel.WP = ReadFloat(channelElement, CA.P(52463));
                    channel.QP = ReadFloat(channelElement, CA.P(52472));
                    channel.HP = ReadFloat(channelElement, CA.P(52481));
                    channel.VP = ReadFloat(channelElement, CA.P(52490));
                    channel.MP = ReadFloat(channelElement, CA.P(52376));
                    // With QJ clear, XP and LP are set to 0 and 1 whatever the file holds.
                    if (!luminaire.QJ)
                    {
                        channel.XP = 0f;
                        channel.LP = 1f;
                    }
                    else
                    {
                        channel.XP = ReadFloat(channelElement, CA.P(52420));
                        channel.LP = ReadFloat(channelElement, CA.P(52395));
                    }
                    channel.DP = ReadInt(channelElement, CA.P(52499));
                    luminaire.EJ.Add(channel);
                }

                // A stored HJ equal to CA.P(46961) is swapped for CA.P(44619), and QJ is cleared.
                // This runs after the channels, so they were already read with the stored QJ.
                if (luminaire.HJ == CA.P(46961))
                {
                    luminaire.HJ = CA.P(44619);
                    luminaire.QJ = false;
                }
                luminaire.VJ = ReadFloat(element, CA.P(52538));
                luminaire.UJ = ReadInt(element, CA.P(52553));

                luminaire.FM.Clear();
                // Banks replace the existing list and are read in the layout chosen by UJ, which
                // LoadProject set from the file. For any other format each bank is added with no
                // channels.
                foreach (System.Xml.XmlNode bankNode in element.SelectNodes(CA.P(52578) + "/" + CA.P(52597)))
                {
                    BL bank = new BL();
                    if (A.PP.JM.UJ == A.H.Legacy)
                    {
                        foreach (System.Xml.XmlNode valueNode in bankNode.SelectNodes(CA.P(52630)))
                        {
                            // Each value is parsed as an int and cast to byte. In the default
                            // unchecked context, 300 becomes 44.
                            bank.P.Add(new XJ((byte)int.Parse(valueNode.InnerText)));
                        }
                    }
                    else if (A.PP.JM.UJ == A.H.LxProject)
                    {
                        foreach (System.Xml.XmlElement bankChannelElement in bankNode.SelectNodes(CA.P(53594)))
                        {
                            XJ bankChannel = new XJ();
                            LoadChannel(bankChannelElement, bankChannel);
                            bank.P.Add(bankChannel);
                        }
                    }
                    luminaire.FM.Add(bank);
                }

                System.Xml.XmlNode settingsNode = element.SelectSingleNode(CA.P(55955));
                if (settingsNode != null)
                {
                    LoadLuminaireSettings((System.Xml.XmlElement)settingsNode, luminaire.XM);
                }
                else
                {
                    // Missing luminaire settings only set needsSave.
                    needsSave = true;
                }
            }

            // SM defaults to true and is read for every luminaire type.
            luminaire.SM = ReadBool(element, CA.P(52645), true);

            if (luminaire is DC)
            {
                DC dimmable = (DC)luminaire;
                // Defaults when a DC value is absent: RM 0.001, IM 0 and AM -1.
                dimmable.RM = ReadDouble(element, CA.P(52658), 0.001);
                dimmable.IM = ReadInt(element, CA.P(52693), 0);
                dimmable.AM = ReadInt(element, CA.P(52718), -1);
            }
            if (luminaire is OS)
            {
                OS measured = (OS)luminaire;
                // OS values fall back to 0, apart from TX at -1, two doubles at 2 and one flag at
                // true.
                measured.XX = ReadDouble(element, CA.P(52743), 0d);
                measured.DX = ReadDouble(element, CA.P(52764), 0d);
                measured.CX = ReadFloat(element, CA.P(52785), 0f);
                measured.TX = ReadInt(element, CA.P(52802), -1);
                measured.OM.N = ReadDouble(element, CA.P(52883), 0d);
                measured.OM.U = ReadDouble(element, CA.P(52892), 0d);
                measured.OM.FP = ReadDouble(element, CA.P(52901), 2d);
                measured.OM.PP = ReadDouble(element, CA.P(52926), 0d);
                measured.OM.JP = ReadDouble(element, CA.P(52959), 0d);
                measured.OM.MP = ReadDouble(element, CA.P(52968), 2d);
                measured.OM.LP = ReadBool(element, CA.P(52985), true);
                measured.OM.DP = ReadBool(element, CA.P(53024), false);
            }
        }

        /// <summary>
        /// Reads the photometry values with defaults. Then, if the LDT element exists, it replaces
        /// JP.XP with a new LDTFile and fills it. All three lists are added before
        /// CheckAnglesSpacing is called.
        /// </summary>
        private void LoadPhotometry(System.Xml.XmlElement element, RI photometry)
        {
            photometry.JP.N = ReadDouble(element, CA.P(52883), 0d);
            photometry.JP.U = ReadDouble(element, CA.P(52892), 0d);
            photometry.JP.FP = ReadDouble(element, CA.P(52901), 2d);
            photometry.JP.PP = ReadDouble(element, CA.P(52926), 0d);
            photometry.JP.JP = ReadDouble(element, CA.P(52959), 0d);
            photometry.JP.MP = ReadDouble(element, CA.P(52968), 2d);
            photometry.JP.LP = ReadBool(element, CA.P(52985), true);
            photometry.JP.DP = ReadBool(element, CA.P(53024), false);
            // C defaults to -1 when absent, although SavePhotometry writes it with a default of 0.
            photometry.C = ReadInt(element, CA.P(53105), -1);

            System.Xml.XmlElement ldtElement = (System.Xml.XmlElement)element.SelectSingleNode(CA.P(53045));
            if (ldtElement != null)
            {
                EULumdatReader.LDTFile ldt = new EULumdatReader.LDTFile();
                // The new file object is attached before it is filled. The data element is
                // optional, and without it the LDTFile keeps its own initial data.
                photometry.JP.XP = ldt;
                ldt.Filepath = ReadString(ldtElement, CA.P(53162), "");
                ldt.AnglesC.AddRange(ParseDoubleList(ReadString(ldtElement, CA.P(53179), "")));
                ldt.AnglesG.AddRange(ParseDoubleList(ReadString(ldtElement, CA.P(53194), "")));
                ldt.Intensities.AddRange(ParseDoubleList(ReadString(ldtElement, CA.P(53209), "")));
                ldt.CheckAnglesSpacing();

                System.Xml.XmlElement dataElement = (System.Xml.XmlElement)ldtElement.SelectSingleNode(CA.P(53232));
                if (dataElement != null)
                {
                    ldt.Data.LuminaireName = ReadString(dataElement, CA.P(53241), "");
                    ldt.Data.Manufacturer = ReadString(dataElement, CA.P(53268), "");
                    ldt.Data.LuminaireHeight = ReadDouble(dataElement, CA.P(53293), 0d);
                    ldt.Data.LuminaireLength = ReadDouble(dataElement, CA.P(53324), 0d);
                    ldt.Data.LuminaireWidth = ReadDouble(dataElement, CA.P(53355), 0d);
                    ldt.Data.LuminousAreaLengthOrDiameter = ReadDouble(dataElement, CA.P(53384), 0d);
                    ldt.Data.Power = ReadDouble(dataElement, CA.P(52125), 0d);
                    ldt.Data.StandbyPower = ReadDouble(dataElement, CA.P(52136), 0d);
                    ldt.Data.ColorTemperature = ReadString(dataElement, CA.P(52313), "");
                    ldt.Data.IsDimmable = ReadBool(dataElement, CA.P(53441), true);
                    ldt.Data.MinDimmingRange = ReadDouble(dataElement, CA.P(53462), 0d);
                    // Most data values default to 0 or the empty string, but IsDimmable defaults
                    // to true and MaxDimmingRange to 100.
                    ldt.Data.MaxDimmingRange = ReadDouble(dataElement, CA.P(53493), 100d);
                    ldt.Data.TypeDIMC = ReadString(dataElement, CA.P(53524), "");
                    ldt.Data.TotalLuminousFlux = ReadDouble(dataElement, CA.P(53541), 0d);
                    ldt.Data.Isym = (byte)ReadInt(dataElement, CA.P(53576), 0);
                    ldt.Data.Ityp = (byte)ReadInt(dataElement, CA.P(53585), 0);
                }
            }
        }

        /// <summary>
        /// First turns CA.P(13236) into ';' and then splits on ';', so both work as separators.
        /// Commas inside each part become decimal points before parsing. A part that fails to parse
        /// adds 0 instead of being skipped, so "2;x" gives 2 and 0.
        /// </summary>
        private List<double> ParseDoubleList(string text)
        {
            List<double> values = new List<double>();
            foreach (string part in text.Replace(CA.P(13236), ";").Split(';'))
            {
                double value;
                double.TryParse(part.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Splits the text and falls back to 0 the same way as ParseDoubleList, for floats.
        /// </summary>
        private List<float> ParseFloatList(string text)
        {
            List<float> values = new List<float>();
            foreach (string part in text.Replace(CA.P(13236), ";").Split(';'))
            {
                float value;
                float.TryParse(part.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Joins the values with CA.P(13236), using each value's current-culture text, and then
        /// turns every comma into a point. A list written under a culture with a decimal comma
        /// still parses in ParseDoubleList.
        /// </summary>
        private string JoinDoubles(IEnumerable<double> values)
        {
            return string.Join<double>(CA.P(13236), values).Replace(',', '.');
        }

        private string JoinFloats(IEnumerable<float> values)
        {
            return string.Join<float>(CA.P(13236), values).Replace(',', '.');
        }

        /// <summary>
        /// Reads one bank channel written by SaveChannel. Integer values are narrowed with byte
        /// casts. VJ and EJ are read as floats and cut down through a byte cast, so 63.9 becomes
        /// 63.
        /// </summary>
        private void LoadChannel(System.Xml.XmlElement element, XJ channel)
        {
            channel.RP = ReadInt(element, CA.P(53611), -1);
            channel.SJ = ReadBool(element, CA.P(53636));
            channel.IJ = (byte)ReadInt(element, CA.P(53651));
            channel.TJ = (byte)ReadInt(element, CA.P(53668));
            channel.WJ = (byte)ReadInt(element, CA.P(53685));
            channel.HJ = (byte)ReadInt(element, CA.P(53702));
            channel.QJ = (byte)ReadInt(element, CA.P(53727));
            channel.VJ = (byte)ReadFloat(element, CA.P(53752));
            // A VJ of 0, including one that was absent, is replaced by 63.25.
            if (channel.VJ == 0f)
            {
                channel.VJ = 63.25f;
            }
            channel.EJ = (byte)ReadFloat(element, CA.P(53769));
            // MJ and cw receive the two values that SaveChannel wrote from LJ() and DJ().
            channel.MJ((byte)ReadInt(element, CA.P(53786)));
            channel.cw((byte)ReadInt(element, CA.P(53807)));
            // CM entries are read for as many slots as this channel's array has. A missing entry
            // becomes 0.
            for (int index = 0; index < channel.CM.Length; index++)
            {
                channel.CM[index] = (byte)ReadInt(element, CA.P(53830) + index.ToString());
            }
        }

        /// <summary>
        /// The id attribute is required. The stored path is made absolute against the project
        /// file's folder unless it is already rooted.
        /// </summary>
        private void LoadFileReference(System.Xml.XmlElement element, LI file)
        {
            file.C = int.Parse(element.GetAttribute(CA.P(1408)));
            file.S = ToAbsolutePath(ReadString(element, CA.P(53854)));
        }

        private void LoadSequence(System.Xml.XmlElement element, YC sequence)
        {
            sequence.S = ReadTimeSpan(element, CA.P(53863));
            sequence.T = ReadTimeSpan(element, CA.P(53882));
            // Items are appended to sequence.C without clearing it.
            foreach (System.Xml.XmlElement itemElement in element.SelectNodes(CA.P(53897) + "/" + CA.P(53914)))
            {
                DI item = new DI();
                LoadSequenceItem(itemElement, item);
                sequence.C.Add(item);
            }
        }

        private void LoadSequenceItem(System.Xml.XmlElement element, DI item)
        {
            item.D = int.Parse(element.GetAttribute(CA.P(1408)));
            item.C = ReadString(element, CA.P(50740));
            foreach (System.Xml.XmlElement fileElement in element.SelectNodes(CA.P(52161) + "/" + CA.P(53843)))
            {
                LI file = new LI();
                LoadFileReference(fileElement, file);
                item.S.Add(file);
            }
            item.T = ReadTimeSpan(element, CA.P(53929));
        }

        /// <summary>
        /// Appends the member ids, one int per item, and reads the other fields as LoadGroup does.
        /// </summary>
        private void LoadTypedGroup(System.Xml.XmlElement element, TD group)
        {
            foreach (System.Xml.XmlNode memberNode in element.SelectNodes(CA.P(53938) + "/" + CA.P(1399)))
            {
                group.D.Add(int.Parse(memberNode.InnerText));
            }
            // A missing type keeps the group's own type.
            group.S = (SelbeZo.Data.LuminaireType)System.Enum.Parse(typeof(SelbeZo.Data.LuminaireType), ReadString(element, CA.P(8801), group.S.ToString()));
            group.T = ReadInt(element, CA.P(53953));
            group.W = ReadBool(element, CA.P(52645), true);
        }

        /// <summary>
        /// Appends member ids without clearing the list, keeps the current type when none is
        /// stored, and defaults the flag to true.
        /// </summary>
        private void LoadGroup(System.Xml.XmlElement element, RD group)
        {
            foreach (System.Xml.XmlNode memberNode in element.SelectNodes(CA.P(53938) + "/" + CA.P(1399)))
            {
                group.D.Add(int.Parse(memberNode.InnerText));
            }
            group.S = (SelbeZo.Data.LuminaireType)System.Enum.Parse(typeof(SelbeZo.Data.LuminaireType), ReadString(element, CA.P(8801), group.S.ToString()));
            group.T = ReadInt(element, CA.P(53953));
            group.W = ReadBool(element, CA.P(52645), true);
        }

        /// <summary>
        /// Chooses the item class from the kind text that SaveSceneItem wrote. Each of three CA.P
        /// values maps to AD, OC or ZC, and anything else, including a missing kind, gives a plain
        /// PJ. The object must exist before LoadSceneItem runs, because that method fills AD fields
        /// only when the object is an AD.
        /// </summary>
        private PJ CreateSceneItem(System.Xml.XmlElement element)
        {
            string kind = ReadString(element, CA.P(54573));
            if (kind == CA.P(54596))
            {
                return new AD();
            }
            if (kind == CA.P(54759))
            {
                return new OC();
            }
            if (kind == CA.P(54722))
            {
                return new ZC();
            }
            return new PJ();
        }

        /// <summary>
        /// Fills a scene from its element. Items are created by kind and appended, the values that
        /// depend on CP are read only when CP is not 0, and the rest fall back to fixed defaults.
        /// TP has no default and must be present for Enum.Parse.
        /// </summary>
        private void LoadScene(System.Xml.XmlElement element, UC scene)
        {
            scene.DP = ReadInt(element, CA.P(54020), -1);
            foreach (System.Xml.XmlElement itemElement in element.SelectNodes(CA.P(54045) + "/" + CA.P(54500)))
            {
                PJ item = CreateSceneItem(itemElement);
                LoadSceneItem(itemElement, item);
                scene.LP.Add(item);
            }
            scene.CP = ReadInt(element, CA.P(54062));
            if (scene.CP != 0)
            {
                scene.SP = ReadInt(element, CA.P(54099));
                scene.IP = ReadInt(element, CA.P(54134));
                scene.AP = ReadFloat(element, CA.P(54206));
                scene.RP = ReadBool(element, CA.P(54175));
            }
            scene.TP = (SelbeZo.Data.ToneMapping)System.Enum.Parse(typeof(SelbeZo.Data.ToneMapping), ReadString(element, CA.P(54257)));
            // Both tone-mapping values are read, whichever was saved. The one left out gets 1.36
            // or 0.18.
            scene.QP = ReadFloat(element, CA.P(54280), 1.36f);
            scene.WP = ReadFloat(element, CA.P(54301), 0.18f);
            scene.HP = ReadFloat(element, CA.P(54334), 20f);
            scene.VP = ReadBool(element, CA.P(54351));
            scene.GP = ReadFloat(element, CA.P(54376), 0.001f);
            scene.YP = ReadFloat(element, CA.P(54411), 500f);
            scene.ZP = ReadInt(element, CA.P(54446), 6500);
            scene.KP = ReadFloat(element, CA.P(54469), 1000f);

            System.Xml.XmlNode settingsNode = element.SelectSingleNode(CA.P(55955));
            if (settingsNode != null)
            {
                LoadSceneSettings((System.Xml.XmlElement)settingsNode, scene.BP);
            }
            else
            {
                // Missing scene settings leave BP unchanged and set needsSave.
                needsSave = true;
            }
            scene.NP = ReadBool(element, CA.P(52645), true);
        }

        /// <summary>
        /// Reads the shared fields into an item already created by CreateSceneItem. CP is filled in
        /// place by index, so the stored list must not be longer than the array. HP values are
        /// appended. AD items also get two values, with defaults 0.2 and 0.7, and a float list
        /// parsed from text that has a CA.P default.
        /// </summary>
        private void LoadSceneItem(System.Xml.XmlElement element, PJ item)
        {
            item.QP = int.Parse(element.GetAttribute(CA.P(1408)));
            item.DP = ReadBool(element, CA.P(53636));
            ReadFloatArray(element, CA.P(54515), item.CP);
            item.AP = ReadInt(element, CA.P(54446), 6500);
            item.IP = ReadFloat(element, CA.P(54526));
            foreach (System.Xml.XmlNode valueNode in element.SelectNodes(CA.P(54545) + "/" + CA.P(1399)))
            {
                item.HP.Add(float.Parse(valueNode.InnerText, CultureInfo.InvariantCulture));
            }
            item.VP = ReadBool(element, CA.P(54556));
            if (item is AD)
            {
                AD curveItem = (AD)item;
                curveItem.KP = ReadFloat(element, CA.P(54629), 0.2f);
                curveItem.ZP = ReadFloat(element, CA.P(54660), 0.7f);
                curveItem.BP = ParseFloatList(ReadString(element, CA.P(54691), CA.P(57291))).ToArray();
            }
        }

        /// <summary>
        /// Reads the timing with the room's definition passed in by LoadNode, appends tracks and
        /// ids, replaces the marks, and reads a time. When no mark is found, FP is forced to true
        /// and the program is passed to SelbeZo.UI.OutputPanel.JJ, overriding the stored flag.
        /// </summary>
        private void LoadProgram(System.Xml.XmlElement element, XS program, SelbeZo.Data.TimelineDefinition definition)
        {
            System.Xml.XmlNode timingNode = element.SelectSingleNode(CA.P(31316));
            if (timingNode != null)
            {
                LoadTiming((System.Xml.XmlElement)timingNode, program.W, definition);
            }

            foreach (System.Xml.XmlElement trackElement in element.SelectNodes(CA.P(54807) + "/" + CA.P(1245)))
            {
                MI track = new MI();
                LoadProgramTrack(trackElement, track);
                program.Q.Add(track);
            }

            foreach (System.Xml.XmlNode idNode in element.SelectNodes(CA.P(54826) + "/" + CA.P(1399)))
            {
                program.H.Add(int.Parse(idNode.InnerText));
            }

            program.FP = ReadBool(element, CA.P(54924), true);

            program.U.Clear();
            foreach (System.Xml.XmlNode markNode in element.SelectNodes(CA.P(54859) + "/" + CA.P(54900)))
            {
                System.TimeSpan time = System.TimeSpan.Parse(markNode.InnerText);
                // A mark's flag is true only when its attribute text equals CA.P(11728). A mark
                // without the attribute throws when InnerText is read.
                program.U.Add(new XS.MS { F = time, P = markNode.Attributes[CA.P(54911)].InnerText == CA.P(11728) });
            }
            if (program.U.Count == 0)
            {
                program.FP = true;
                SelbeZo.UI.OutputPanel.JJ(program);
            }

            program.O = ReadTimeSpan(element, CA.P(53929));
        }

        /// <summary>
        /// Missing values fall back to the application's main timeline ZM. Q is read only for a
        /// Duration definition and otherwise keeps its previous value.
        /// </summary>
        private void LoadTimeline(System.Xml.XmlElement element, FS timeline)
        {
            timeline.C = (SelbeZo.Data.TimelineDefinition)System.Enum.Parse(typeof(SelbeZo.Data.TimelineDefinition), ReadString(element, CA.P(55039), HD.W.H.ZM.C.ToString()));
            if (timeline.C == SelbeZo.Data.TimelineDefinition.Duration)
            {
                timeline.Q = ReadTimeSpan(element, CA.P(47993));
            }
            timeline.T = ReadTimeSpan(element, CA.P(55060), HD.W.H.ZM.T);
            timeline.W = ReadTimeSpan(element, CA.P(55083), HD.W.H.ZM.W);
            timeline.S = (CM)ReadInt(element, CA.P(55102), (int)HD.W.H.ZM.S);
        }

        /// <summary>
        /// Reads a timing block using the definition the caller passes, not one stored in the
        /// element. JP and MP are read only for StartEnd. Times fall back to fixed defaults, such
        /// as 8 and 17 hours for two of them and 30 seconds for another.
        /// </summary>
        private void LoadTiming(System.Xml.XmlElement element, AI timing, SelbeZo.Data.TimelineDefinition definition)
        {
            if (definition == SelbeZo.Data.TimelineDefinition.StartEnd)
            {
                timing.JP = ReadTimeSpan(element, CA.P(55125));
                timing.MP = ReadTimeSpan(element, CA.P(55144));
            }
            timing.XP = ReadBool(element, CA.P(55159));
            timing.LP = ReadBool(element, CA.P(55176), false);
            timing.SP = ReadInt(element, CA.P(55205));
            timing.DP = ReadTimeSpan(element, CA.P(55246));
            timing.IP = ReadInt(element, CA.P(55285));
            timing.CP = ReadTimeSpan(element, CA.P(55320));
            timing.AP = ReadInt(element, CA.P(55353));
            timing.RP = ReadInt(element, CA.P(55366));
            timing.WP = ReadTimeSpan(element, CA.P(55375), new System.TimeSpan(8, 0, 0));
            timing.QP = ReadTimeSpan(element, CA.P(55410), new System.TimeSpan(17, 0, 0));
            timing.TP = ReadTimeSpan(element, CA.P(55441), new System.TimeSpan(0, 0, 30));
            timing.HP = ReadTimeSpan(element, CA.P(55470), default(System.TimeSpan));
            timing.VP = ReadTimeSpan(element, CA.P(55491), new System.TimeSpan(24, 0, 0));
            timing.EP = ReadTimeSpan(element, CA.P(55514), new System.TimeSpan(1, 0, 0));
            timing.GP = ReadTimeSpan(element, CA.P(55543), new System.TimeSpan(1, 0, 0));
        }

        /// <summary>
        /// The track id attribute is required. Steps are appended in document order.
        /// </summary>
        private void LoadProgramTrack(System.Xml.XmlElement element, MI track)
        {
            track.C = int.Parse(element.GetAttribute(CA.P(1408)));
            foreach (System.Xml.XmlElement stepElement in element.SelectNodes(CA.P(55574) + "/" + CA.P(54900)))
            {
                JJ step = new JJ();
                LoadProgramStep(stepElement, step);
                track.S.Add(step);
            }
            track.T = ReadBool(element, CA.P(55587));
        }

        /// <summary>
        /// Snaps a value near either end of the unit range to that end. Anything above 0.995
        /// becomes 1, anything below 0.005 becomes 0, and values in between are unchanged. So 0.997
        /// gives 1, 0.003 gives 0, 0.5 stays 0.5, and a finite result always lies in 0..1.
        /// </summary>
        private float ClampUnit(float value)
        {
            if (value > 0.995f)
            {
                value = 1f;
            }
            if (value < 0.005f)
            {
                value = 0f;
            }
            return value;
        }

        /// <summary>
        /// Reads a step written by SaveProgramStep, both for project tracks and for the exchange
        /// document in TX. CP, IP and each HP value pass through ClampUnit, AP defaults to 6500,
        /// and HP values are appended.
        /// </summary>
        private void LoadProgramStep(System.Xml.XmlElement element, JJ step)
        {
            step.QP = int.Parse(element.GetAttribute(CA.P(1408)));
            step.EP = ReadTimeSpan(element, CA.P(53929));
            ReadFloatArray(element, CA.P(54515), step.CP);
            for (int index = 0; index < step.CP.Length; index++)
            {
                step.CP[index] = ClampUnit(step.CP[index]);
            }
            step.IP = ClampUnit(ReadFloat(element, CA.P(54526)));
            step.AP = ReadInt(element, CA.P(54446), 6500);
            step.GP = ReadBool(element, CA.P(55606));
            foreach (System.Xml.XmlNode valueNode in element.SelectNodes(CA.P(54545) + "/" + CA.P(1399)))
            {
                float value = float.Parse(valueNode.InnerText, CultureInfo.InvariantCulture);
                step.HP.Add(ClampUnit(value));
            }
        }

        /// <summary>
        /// The region is loaded only when present, and without fallback bounds. The seven integers
        /// default to 0.
        /// </summary>
        private void LoadSensor(System.Xml.XmlElement element, LS sensor)
        {
            sensor.U = ReadBool(element, CA.P(55630));
            System.Xml.XmlNode regionNode = element.SelectSingleNode(CA.P(55649));
            if (regionNode != null)
            {
                LoadRegion((System.Xml.XmlElement)regionNode, sensor.FP);
            }
            sensor.PP = ReadInt(element, CA.P(55660));
            sensor.XP = ReadInt(element, CA.P(55683));
            sensor.LP = ReadInt(element, CA.P(55720));
            sensor.DP = ReadInt(element, CA.P(55757));
            sensor.CP = ReadInt(element, CA.P(55794));
            sensor.SP = ReadInt(element, CA.P(55831));
            sensor.IP = ReadInt(element, CA.P(55868));
        }

        /// <summary>
        /// D is read first, then the level list nested in this element.
        /// </summary>
        private void LoadLevelSettings(System.Xml.XmlElement element, ZI levels)
        {
            levels.D = ReadFloat(element, CA.P(55926));
            LoadLevelEntries(element, levels.J);
        }

        private void LoadLuminaireSettings(System.Xml.XmlElement element, TJ luminaireSettings)
        {
        }

        /// <summary>
        /// Overwrites all six location fields. LoadProject checks the country and city afterwards.
        /// </summary>
        private void LoadLocation(System.Xml.XmlElement element, AJ location)
        {
            location.T = ReadString(element, CA.P(55978));
            location.Q = ReadFloat(element, CA.P(55997));
            location.S = ReadString(element, CA.P(56020));
            location.W = ReadString(element, CA.P(56053));
            location.O = ReadString(element, CA.P(56110));
            location.H = ReadBool(element, CA.P(56135));
        }

        /// <summary>
        /// Reads six floats and a string, then passes the mapping child, found by name, to
        /// LoadMapping.
        /// </summary>
        private void LoadRoomSettings(System.Xml.XmlElement element, RJ roomSettings)
        {
            roomSettings.Q = ReadFloat(element, CA.P(56188));
            roomSettings.PP = ReadFloat(element, CA.P(56201));
            roomSettings.U = ReadFloat(element, CA.P(56242));
            roomSettings.H = ReadFloat(element, CA.P(56271));
            roomSettings.N = ReadFloat(element, CA.P(56282));
            roomSettings.K = ReadFloat(element, CA.P(56319));
            roomSettings.JP = ReadString(element, CA.P(56332));
            System.Xml.XmlNode mappingNode = element.SelectSingleNode(CA.P(56740));
            LoadMapping((System.Xml.XmlElement)mappingNode, roomSettings.MP);
        }

        private void LoadSceneSettings(System.Xml.XmlElement element, WJ sceneSettings)
        {
            sceneSettings.T = ReadBool(element, CA.P(56675));
            sceneSettings.D = ReadBool(element, CA.P(56700));
            sceneSettings.C = ReadBool(element, CA.P(56719));
            System.Xml.XmlNode mappingNode = element.SelectSingleNode(CA.P(56740));
            LoadMapping((System.Xml.XmlElement)mappingNode, sceneSettings.S);
        }

        /// <summary>
        /// Appends one entry per child node, reading an integer from each child after casting it to
        /// XmlElement.
        /// </summary>
        private void LoadMapping(System.Xml.XmlElement element, HJ mapping)
        {
            foreach (System.Xml.XmlNode entryNode in element.ChildNodes)
            {
                HJ.QJ entry = new HJ.QJ();
                entry.P = ReadInt((System.Xml.XmlElement)entryNode, CA.P(57474));
                mapping.P.Add(entry);
            }
        }

#endregion Load XML data

#region Read helpers

        /// <summary>
        /// Both a missing element and an empty one give the empty string, so callers cannot tell
        /// them apart.
        /// </summary>
        private string ReadString(System.Xml.XmlElement parent, string name)
        {
            return ReadString(parent, name, string.Empty);
        }

        /// <summary>
        /// name is an XPath relative to parent, so names joined with '/' reach nested elements.
        /// Only the first match is used.
        /// </summary>
        private string ReadString(System.Xml.XmlElement parent, string name, string defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return node.InnerText;
            }
            return defaultValue;
        }

        private bool ReadBool(System.Xml.XmlElement parent, string name)
        {
            return ReadBool(parent, name, false);
        }

        /// <summary>
        /// Any text other than True, in any case, reads as false, including a misspelt value.
        /// </summary>
        private bool ReadBool(System.Xml.XmlElement parent, string name, bool defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return node.InnerText.Equals(bool.TrueString, System.StringComparison.InvariantCultureIgnoreCase); // WriteBool's text; the hidden literal CA.P(57533) gives a placeholder
            }
            return defaultValue;
        }

        private int ReadInt(System.Xml.XmlElement parent, string name)
        {
            return ReadInt(parent, name, 0);
        }

        /// <summary>
        /// Only a missing element gives the default. int.Parse throws on empty text or text that is
        /// not a number.
        /// </summary>
        private int ReadInt(System.Xml.XmlElement parent, string name, int defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return int.Parse(node.InnerText);
            }
            return defaultValue;
        }

        private float ReadFloat(System.Xml.XmlElement parent, string name)
        {
            return ReadFloat(parent, name, 0f);
        }

        /// <summary>
        /// Parses with the invariant culture to match WriteFloat. An empty element throws rather
        /// than giving the default.
        /// </summary>
        private float ReadFloat(System.Xml.XmlElement parent, string name, float defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return float.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        private double ReadDouble(System.Xml.XmlElement parent, string name)
        {
            return ReadDouble(parent, name, 0d);
        }

        /// <summary>
        /// Follows the same pattern as ReadFloat, for doubles.
        /// </summary>
        private double ReadDouble(System.Xml.XmlElement parent, string name, double defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return double.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        private System.TimeSpan ReadTimeSpan(System.Xml.XmlElement parent, string name)
        {
            return ReadTimeSpan(parent, name, System.TimeSpan.Zero);
        }

        /// <summary>
        /// TimeSpan.Parse reads the constant format that WriteTimeSpan produces, for example
        /// 01:30:00 for 90 minutes.
        /// </summary>
        private System.TimeSpan ReadTimeSpan(System.Xml.XmlElement parent, string name, System.TimeSpan defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return System.TimeSpan.Parse(node.InnerText);
            }
            return defaultValue;
        }

        private System.DateTime ReadDateTime(System.Xml.XmlElement parent, string name)
        {
            return ReadDateTime(parent, name, System.DateTime.MinValue);
        }

        /// <summary>
        /// Parses with the invariant culture, to match WriteDateTime.
        /// </summary>
        private System.DateTime ReadDateTime(System.Xml.XmlElement parent, string name, System.DateTime defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                return System.DateTime.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        private System.Drawing.Size ReadSize(System.Xml.XmlElement parent, string name)
        {
            return ReadSize(parent, name, System.Drawing.Size.Empty);
        }

        /// <summary>
        /// A missing width or height child reads as 0.
        /// </summary>
        private System.Drawing.Size ReadSize(System.Xml.XmlElement parent, string name, System.Drawing.Size defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                int width = ReadInt((System.Xml.XmlElement)node, CA.P(56767));
                int height = ReadInt((System.Xml.XmlElement)node, CA.P(55353));
                return new System.Drawing.Size(width, height);
            }
            return defaultValue;
        }

        private System.Drawing.Point ReadPoint(System.Xml.XmlElement parent, string name)
        {
            return ReadPoint(parent, name, System.Drawing.Point.Empty);
        }

        /// <summary>
        /// Reads the X and Y children under the names WritePoint uses. Each is 0 when absent.
        /// </summary>
        private System.Drawing.Point ReadPoint(System.Xml.XmlElement parent, string name, System.Drawing.Point defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                int x = ReadInt((System.Xml.XmlElement)node, CA.P(14929));
                int y = ReadInt((System.Xml.XmlElement)node, CA.P(56778));
                return new System.Drawing.Point(x, y);
            }
            return defaultValue;
        }

        private System.Drawing.Rectangle ReadRectangle(System.Xml.XmlElement parent, string name)
        {
            return ReadRectangle(parent, name, System.Drawing.Rectangle.Empty);
        }

        /// <summary>
        /// Reads the four children that WriteRectangle writes. A missing rectangle gives
        /// defaultValue, which LoadRegion sets to the caller's bounds.
        /// </summary>
        private System.Drawing.Rectangle ReadRectangle(System.Xml.XmlElement parent, string name, System.Drawing.Rectangle defaultValue)
        {
            System.Xml.XmlNode node = parent.SelectSingleNode(name);
            if (node != null)
            {
                int x = ReadInt((System.Xml.XmlElement)node, CA.P(14929));
                int y = ReadInt((System.Xml.XmlElement)node, CA.P(56778));
                int width = ReadInt((System.Xml.XmlElement)node, CA.P(56767));
                int height = ReadInt((System.Xml.XmlElement)node, CA.P(55353));
                return new System.Drawing.Rectangle(x, y, width, height);
            }
            return defaultValue;
        }

        /// <summary>
        /// Fills an existing array in document order. More items than slots throws
        /// IndexOutOfRangeException, and fewer items leave the remaining slots unchanged.
        /// </summary>
        private void ReadIntArray(System.Xml.XmlElement parent, string name, int[] values)
        {
            int index = 0;
            foreach (System.Xml.XmlNode node in parent.SelectNodes(name + "/" + CA.P(1399)))
            {
                values[index++] = int.Parse(node.InnerText);
            }
        }

        /// <summary>
        /// Works like ReadIntArray, for floats parsed with the invariant culture. LoadSceneItem and
        /// LoadProgramStep fill their CP arrays through it.
        /// </summary>
        private void ReadFloatArray(System.Xml.XmlElement parent, string name, float[] values)
        {
            int index = 0;
            foreach (System.Xml.XmlNode node in parent.SelectNodes(name + "/" + CA.P(1399)))
            {
                values[index++] = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Makes path relative to the project file's folder when it lies inside that folder,
        /// comparing without regard to case. Otherwise it returns the full path. Without a filePath
        /// the input is returned unchanged.
        /// </summary>
        private string ToRelativePath(string path)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return path;
            }
            // Both paths are made full first, so a relative input is resolved against the
            // process's current directory before the comparison.
            path = System.IO.Path.GetFullPath(path);
            string directory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            if (path.StartsWith(directory + CA.P(5866), System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Cuts the folder and one more character from the front of the full path.
                return path.Substring(directory.Length + 1);
            }
            return path;
        }

        /// <summary>
        /// Rebuilds an absolute path from a stored relative one by joining it to the project file's
        /// folder. Rooted paths, and calls made without a filePath, return the input unchanged.
        /// </summary>
        private string ToAbsolutePath(string path)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return path;
            }
            if (System.IO.Path.IsPathRooted(path))
            {
                return path;
            }
            string directory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            return System.IO.Path.Combine(directory, path);
        }

#endregion Read helpers

#region Program step exchange

        /// <summary>
        /// Builds a standalone document for one track. The root gets the type of the luminaire with
        /// the given id or, if there is none, of the group, followed by one step element for each
        /// step of every track in the program whose id equals luminaireId. It replaces the
        /// instance's document, so a later D call writes this exchange document.
        /// </summary>
        public System.Xml.XmlDocument RX(int programId, int luminaireId)
        {
            document = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = document.CreateElement(CA.P(57553));

            MJ luminaire = A.PP.JM.TM(luminaireId);
            if (luminaire != null)
            {
                WriteString(root, CA.P(8801), luminaire.WJ.ToString());
            }
            else
            {
                // The group is consulted only when no luminaire has this id. If neither exists, no
                // type element is written.
                RD group = A.PP.JM.ZM(luminaireId);
                if (group != null)
                {
                    WriteString(root, CA.P(8801), group.S.ToString());
                }
            }

            XS program = A.PP.JM.BM(programId);
            if (program != null)
            {
                foreach (MI track in program.Q)
                {
                    // Every matching track contributes its steps in order, so duplicate track ids
                    // would place their steps one after another.
                    if (track.C == luminaireId)
                    {
                        foreach (JJ step in track.S)
                        {
                            root.AppendChild(SaveProgramStep(step));
                        }
                    }
                }
            }

            // The root is attached last. Elements created by this document can be built up before
            // the root joins it.
            document.AppendChild(root);
            return document;
        }

        /// <summary>
        /// Rebuilds a track from the step elements under the exchange root of the current document.
        /// The track's C and T are not set here, and each step goes through LoadProgramStep, so its
        /// clamping applies.
        /// </summary>
        public MI TX()
        {
            MI track = new MI();
            foreach (System.Xml.XmlElement stepElement in document.SelectNodes(CA.P(57553) + "/" + CA.P(54900)))
            {
                JJ step = new JJ();
                LoadProgramStep(stepElement, step);
                track.S.Add(step);
            }
            return track;
        }

        /// <summary>
        /// Reports whether the current document has a node at the CA.P(57609) path.
        /// </summary>
        public bool WX()
        {
            return document.SelectSingleNode(CA.P(57609)) != null;
        }

        /// <summary>
        /// Reads a flag from that node. It defaults to true both when the node is missing and when
        /// the flag element is.
        /// </summary>
        public bool QX()
        {
            System.Xml.XmlNode node = document.SelectSingleNode(CA.P(57609));
            if (node != null)
            {
                return ReadBool((System.Xml.XmlElement)node, CA.P(52521), true);
            }
            return true;
        }

        /// <summary>
        /// Parses the given XML text into a fresh document with no resolver, replacing the current
        /// one, and then reads the steps from it. Badly formed text makes the InnerXml assignment
        /// throw XmlException.
        /// </summary>
        public MI TX(string xml)
        {
            document = new System.Xml.XmlDocument { XmlResolver = null };
            document.InnerXml = xml;
            return TX();
        }

#endregion Program step exchange
    }
}
