using System;
using System.Collections.Generic;
using System.Drawing;
using EULumdatReader;
using SelbeZo.Data;
using A;

namespace SelbeZo.UI
{
    // The names LightDistributionProperties uses for the light distribution of a facade luminaire
    // or library entry. They hand on to the luminaire projection A.T (DA.LuminaireProjection),
    // which lays the photometry (EULumdatReader.LDTFile) onto 005's ProjectionPlane.

    /// <summary>
    /// The light distribution of one luminaire: A.T's angles, distance and plane size, and the
    /// projected image. Rotx is the viewing direction, Roty the tilt, Rotz the distance of the
    /// luminaire from the plane and ViewSize the plane's size in metres.
    /// </summary>
    internal sealed class IOpticalData
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<T, IOpticalData> wrappers = new System.Runtime.CompilerServices.ConditionalWeakTable<T, IOpticalData>();
        private readonly T projection;

        private IOpticalData(T projection)
        {
            this.projection = projection;
        }

        /// <summary>The same object for the same projection, so Flip is kept.</summary>
        public static IOpticalData For(T projection)
        {
            // A luminaire whose file gave no photometry has no light distribution to show.
            return projection == null || projection.Photometry == null ? null : wrappers.GetValue(projection, p => new IOpticalData(p));
        }

        public LDTFile PhotometricData { get { return projection.Photometry; } }
        public ProjectionPlane ProjectionPlane { get { return projection.Plane; } }
        public double Rotx { get { return projection.Rotation; } set { projection.Rotation = value; } }
        public double Roty { get { return projection.Tilt; } set { projection.Tilt = value; } }
        public double Rotz { get { return projection.Radius; } set { projection.Radius = value; } }
        public double ViewSize { get { return projection.Distance; } set { projection.Distance = value; } }
        public double ViewOffsetX { get { return projection.OffsetX; } set { projection.OffsetX = value; } }
        public double ViewOffsetY { get { return projection.OffsetY; } set { projection.OffsetY = value; } }
        public bool Flip { get; set; }

        public void Precalculate(int width, int height, double gamma, double exposure)
        {
            projection.CreatePlane(Math.Max(1, width), Math.Max(1, height), gamma, exposure);
        }

        public Image GetDrawRepresentation(Bitmap bitmap)
        {
            Bitmap image = projection.GetBitmap(bitmap);
            if (image != null && Flip)
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            return image;
        }

        /// <summary>Moves the plane back to where the photometry's gamma range shows.</summary>
        public void ToSphere()
        {
            if (projection.Photometry != null)
            {
                projection.AdjustOffset();
            }
        }
    }

    /// <summary>A facade luminaire (A.OS): its flux and its projection.</summary>
    internal sealed class FacadeLuminaire
    {
        private readonly OS luminaire;

        public FacadeLuminaire(int nodeId, OS luminaire)
        {
            NodeID = nodeId;
            this.luminaire = luminaire;
        }

        public int NodeID { get; private set; }
        public IOpticalData OpticalData { get { return IOpticalData.For(luminaire.OM); } }
        public float LuminousFluxInLumens { get { return luminaire.RJ; } set { luminaire.RJ = value; FireChanged(); } }
        public double Distance { get { return luminaire.OM.Radius; } set { luminaire.OM.Radius = value; FireChanged(); } }
        public double OpeningAngle { get { return luminaire.OM.Tilt; } set { luminaire.OM.Tilt = value; FireChanged(); } }

        /// <summary>Raised when the luminaire moves or turns (A.OS.FJ).</summary>
        public event EventHandler DataChanged
        {
            add { luminaire.FJ += value; }
            remove { luminaire.FJ -= value; }
        }

        /// <summary>The light is rendered again (its projection changed) at the next composition.</summary>
        public void FireChanged()
        {
            luminaire.UM();
            luminaire.JX();
        }

        /// <summary>The light's projection is built again (angles, distance or size changed).</summary>
        public void CreateWidget()
        {
            luminaire.OM.CreatePlane(luminaire.KP, luminaire.BP);
            FireChanged();
        }

        public void FireWidgetChanged()
        {
            FireChanged();
        }
    }

    /// <summary>A luminaire library entry of a facade (A.RI).</summary>
    internal sealed class FacadeLuminaireLibraryEntry
    {
        private readonly RI entry;

        public FacadeLuminaireLibraryEntry(RI entry)
        {
            this.entry = entry;
        }

        public IOpticalData OpticalData { get { return IOpticalData.For(entry.JP); } }

        /// <summary>Places a luminaire of this entry in the facade (scene facade when placed).</summary>
        public void Drop(int facadeId, int entryId, bool select, object position)
        {
            int luminaireId = PP.JM.NX(facadeId, NodeType.FacadeLuminaire, entryId);
            if (select && luminaireId > 0)
            {
                PP.JM.KS(luminaireId, VirtualNodeType.Node);
            }
        }
    }

    internal sealed class Facade
    {
        public Facade(int id) { Id = id; }

        public int Id { get; private set; }

        public IEnumerable<FacadeLuminaire> Luminaires
        {
            get
            {
                foreach (KL node in PP.JM.SM(Id, NodeType.FacadeLuminaire))
                {
                    FacadeLuminaire luminaire = NodeTree.Instance.GetFacadeLuminaire(node.W);
                    if (luminaire != null)
                    {
                        yield return luminaire;
                    }
                }
            }
        }
    }

    /// <summary>NodeTree.Instance: the facade nodes of the project (A.PP).</summary>
    internal sealed class NodeTree
    {
        private static readonly NodeTree instance = new NodeTree();

        public static NodeTree Instance { get { return instance; } }

        public Node GetNode(int id) { return Node.Find(id); }

        public int GetParentOfType(int id, NodeType type) { return PP.JM.CM(id, type); }

        public Facade GetFacade(int id) { return PP.JM.LM(id) == NodeType.Facade ? new Facade(id) : null; }

        public FacadeLuminaire GetFacadeLuminaire(int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }
            OS luminaire = PP.JM.EM(id.Value);
            return luminaire == null ? null : new FacadeLuminaire(id.Value, luminaire);
        }

        public FacadeLuminaireLibraryEntry GetFacadeLuminaireLibraryEntry(int id)
        {
            RI entry = PP.JM.LM(id) == NodeType.FacadeLuminaireLibraryEntry ? PP.JM.WM(id) : null;
            return entry == null ? null : new FacadeLuminaireLibraryEntry(entry);
        }
    }

    internal enum SourceType
    {
        PhotometricInformation
    }

    internal sealed class DataSourceChangedEventArgs : EventArgs
    {
        public DataSourceChangedEventArgs(SourceType source) { Source = source; }
        public SourceType Source { get; private set; }
    }

    /// <summary>DataModel.Instance: tells the panel when photometry was read again.</summary>
    internal sealed class DataModel
    {
        private static readonly DataModel instance = new DataModel();

        public static DataModel Instance { get { return instance; } }

        public event EventHandler<DataSourceChangedEventArgs> SourceChanged;

        public void OnSourceChanged(SourceType source)
        {
            if (SourceChanged != null)
            {
                SourceChanged(this, new DataSourceChangedEventArgs(source));
            }
        }
    }

    internal static class Permissions
    {
        /// <summary>The author mode (timing figures) is not offered.</summary>
        public static bool IsAuthorMode(MainForm form) { return false; }
    }

    /// <summary>A panel that draws its picture when it comes into view.</summary>
    public interface IAutoDrawFocus
    {
        void RunImageCreationProcess();
    }

    internal static class AutoDrawFocus
    {
        public static void EnableAutoDrawFocus(IAutoDrawFocus panel)
        {
            panel.RunImageCreationProcess();
        }
    }

    internal static class RulerFactory
    {
        public static SelbeZo.Controls.Ruler Create() { return new SelbeZo.Controls.Ruler(); }
    }

    /// <summary>The panel's texts: the placeholder for differing values and the timing formats.</summary>
    internal static class messageStrings
    {
        public static string GetString(string name)
        {
            switch (name)
            {
                case "String49": return "0";
                case "String52": return "-";
                case "String95": return "{0:0.0} ms";
                case "String175": return "C {0:0.#}\u00B0 G {1:0.#}\u00B0: {2:0.##} cd/klm (C {3:0.#}\u00B0 - {4:0.#}\u00B0, G {5:0.#}\u00B0 - {6:0.#}\u00B0)";
                default: return name;
            }
        }
    }
}
