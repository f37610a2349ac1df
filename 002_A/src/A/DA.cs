/*
 * Keeps usage records and image, projection and text-lookup settings. Usage entries (C) each carry
 * seven identifying strings and a list of timestamps. S collects them, using GetOrAdd to find or
 * create an entry and scanning all timestamps to get earliest and latest values and a period
 * check. T loads photometric data, derives a radius and vertical offset from it, and must have
 * CreatePlane called before GetBitmap or GetHdr return anything from a plane. W and its HDR
 * subclass Q hold image output settings, and StringTable returns length-prefixed UTF-16 strings by
 * byte offset from an embedded resource.
 */
using System;
using System.Collections.Generic;
using EULumdatReader;
using SelbeZo.Data;
using UsageEntry = A.C;
using ImageSettings = A.W;
using HdrImageSettings = A.Q;

namespace A {
  public sealed partial class C {
    private string application;
    private string version;
    private string computer;
    private string user;
    private string kind;
    private string details;
    /// <summary>
    /// The default edition comes from the string table, so the first C created runs StringTable's
    /// static constructor.
    /// </summary>
    private string edition = StringTable.Get(4511);
    /// <summary>
    /// Timestamps are appended without checks, so duplicates and any order are kept.
    /// </summary>
    private List<DateTime> timestamps = new List<DateTime>();

    public string Application {
      get { return application; }
      set { application = value; }
    }

    public string Version {
      get { return version; }
      set { version = value; }
    }

    public string Edition {
      get { return edition; }
      set { edition = value; }
    }

    public string Computer {
      get { return computer; }
      set { computer = value; }
    }

    public string User {
      get { return user; }
      set { user = value; }
    }

    public string Kind {
      get { return kind; }
      set { kind = value; }
    }

    public string Details {
      get { return details; }
      set { details = value; }
    }

    public List<DateTime> Timestamps {
      get { return timestamps; }
    }

    public void AddTimestamp(DateTime timestamp) {
      timestamps.Add(timestamp);
    }

    /// <summary>
    /// Ordinal string equality on all seven fields, where a null field matches only a null
    /// argument; GetOrAdd relies on this to decide whether an entry already exists.
    /// </summary>
    public bool Matches(string application, string version, string edition, string computer, string user, string kind, string details) {
      return Application == application
        && Version == version
        && Edition == edition
        && Computer == computer
        && User == user
        && Kind == kind
        && Details == details;
    }
  }

  public sealed partial class S {
    private List<UsageEntry> entries = new List<UsageEntry>();

    public List<UsageEntry> Entries {
      get { return entries; }
    }

    public DateTime EarliestTimestamp {
      get {
        // The search starts at the current UTC time, so with no timestamps the result is now, and
        // a timestamp later than now is never returned.
        DateTime earliest = DateTime.Now.ToUniversalTime();
        foreach (UsageEntry entry in entries) {
          foreach (DateTime timestamp in entry.Timestamps) {
            if (earliest.CompareTo(timestamp) > 0) {
              earliest = timestamp;
            }
          }
        }
        return earliest;
      }
    }

    public DateTime LatestTimestamp {
      get {
        // The search starts at tick zero, so with no entries or timestamps the result is
        // DateTime.MinValue.
        DateTime latest = new DateTime(0L);
        foreach (UsageEntry entry in entries) {
          foreach (DateTime timestamp in entry.Timestamps) {
            if (latest.CompareTo(timestamp) < 0) {
              latest = timestamp;
            }
          }
        }
        return latest;
      }
    }

    public DateTime EarliestTimestampOfKind {
      get {
        DateTime earliest = DateTime.Now.ToUniversalTime();
        foreach (UsageEntry entry in entries) {
          // Only entries whose Kind equals string-table entry 4520 are considered.
          if (entry.Kind == StringTable.Get(4520)) {
            foreach (DateTime timestamp in entry.Timestamps) {
              if (earliest.CompareTo(timestamp) > 0) {
                earliest = timestamp;
              }
            }
          }
        }
        return earliest;
      }
    }

    public DateTime LatestTimestampOfKind {
      get {
        // The search starts at the current UTC time, so the result is never earlier than now.
        DateTime latest = DateTime.Now.ToUniversalTime();
        foreach (UsageEntry entry in entries) {
          if (entry.Kind == StringTable.Get(4520)) {
            foreach (DateTime timestamp in entry.Timestamps) {
              if (latest.CompareTo(timestamp) < 0) {
                latest = timestamp;
              }
            }
          }
        }
        return latest;
      }
    }

    /// <summary>
    /// True as soon as any entry's Kind equals string-table entry 4529; false for an empty list.
    /// </summary>
    public bool HasSpecialEntry {
      get {
        foreach (UsageEntry entry in entries) {
          if (entry.Kind == StringTable.Get(4529)) {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Both bounds start at the current UTC time, so latest is at least now and earliest at most
    /// now. With no matching timestamps both stay near now, and the check below returns false.
    /// </summary>
    public bool IsPeriodExceeded {
      get {
        DateTime earliest = DateTime.Now.ToUniversalTime();
        DateTime latest = DateTime.Now.ToUniversalTime();
        foreach (UsageEntry entry in entries) {
          if (entry.Kind == StringTable.Get(4520)) {
            foreach (DateTime timestamp in entry.Timestamps) {
              if (earliest.CompareTo(timestamp) > 0) {
                earliest = timestamp;
              }
              if (latest.CompareTo(timestamp) < 0) {
                latest = timestamp;
              }
            }
          }
        }
        // The span limit is 32 days plus 60 minutes. For example, an earliest matching timestamp
        // 40 days ago becomes about 8 days ago after this addition, which is at or before latest,
        // so the result is true.
        earliest = earliest.AddDays(32d).AddMinutes(60d);
        return earliest.CompareTo(latest) <= 0;
      }
    }

    /// <summary>
    /// Linear search returning the first matching entry; a new entry starts with no timestamps and
    /// is appended, so later calls with the same seven values return it.
    /// </summary>
    public UsageEntry GetOrAdd(string application, string version, string edition, string computer, string user, string kind, string details) {
      foreach (UsageEntry entry in entries) {
        if (entry.Matches(application, version, edition, computer, user, kind, details)) {
          return entry;
        }
      }
      UsageEntry created = new UsageEntry();
      created.Application = application;
      created.Version = version;
      created.Edition = edition;
      created.Computer = computer;
      created.User = user;
      created.Kind = kind;
      created.Details = details;
      entries.Add(created);
      return created;
    }
  }

  public sealed partial class T {
    private ProjectionPlane plane;
    private double offsetX;
    private double offsetY;
    private double rotation;
    private double tilt;
    private double radius;
    private OS owner;
    private LDTFile photometry;
    /// <summary>
    /// The viewing distance defaults to 2, and Load resets it to 2.
    /// </summary>
    private double distance = 2d;
    private bool interpolate = true;
    private bool perspective = true;

    public T() {
    }

    public T(OS owner) {
      this.owner = owner;
    }

    /// <summary>
    /// Replaces the photometry, resets the placement and derives Radius from the luminaire size.
    /// For example, a width of 0.6 gives a radius of 0.3. If width and length are both zero or
    /// less, the radius is 0.05. AdjustOffset then sets OffsetY from the new data.
    /// </summary>
    public void Load(string path) {
      photometry = new LDTFile(path);
      double halfSize = 0.05;
      if (photometry.Data.LuminaireWidth > 0d) {
        halfSize = photometry.Data.LuminaireWidth / 2d;
      } else if (photometry.Data.LuminaireLength > 0d) {
        halfSize = photometry.Data.LuminaireLength / 2d;
      }
      Radius = halfSize;
      Distance = 2d;
      OffsetX = 0d;
      OffsetY = 0d;
      Rotation = 0d;
      AdjustOffset();
    }

    public ProjectionPlane Plane {
      get { return plane; }
    }

    public double OffsetX {
      get { return offsetX; }
      set { offsetX = value; }
    }

    public double OffsetY {
      get { return offsetY; }
      set { offsetY = value; }
    }

    public double Distance {
      get { return distance; }
      set { distance = value; }
    }

    public double Rotation {
      get { return rotation; }
      set { rotation = value; }
    }

    public double Tilt {
      get { return tilt; }
      set { tilt = value; }
    }

    public double Radius {
      get { return radius; }
      set { radius = value; }
    }

    /// <summary>
    /// With no photometry set, the getter takes it from the owner's WX chain when an owner and its
    /// WX exist, and caches it in the field.
    /// </summary>
    public LDTFile Photometry {
      get {
        if (photometry == null && owner != null && owner.WX != null) {
          photometry = owner.WX.JP.XP;
        }
        return photometry;
      }
      set { photometry = value; }
    }

    public bool Interpolate {
      get { return interpolate; }
      set { interpolate = value; }
    }

    public bool Perspective {
      get { return perspective; }
      set { perspective = value; }
    }

    /// <summary>
    /// A nonzero tilt forces OffsetY to 0. Otherwise, if the gamma range does not cover the full 0
    /// to 180, the plane is shifted toward the covered side. For example, with gammas 30 to 180, 30
    /// &gt; 0 picks the minimum and gives a negative offset. With 0 to 90, 0 &gt; 90 fails, so the
    /// maximum is projected and the offset is positive. With a full range, OffsetY is left
    /// unchanged.
    /// </summary>
    public void AdjustOffset() {
      if (Tilt != 0d) {
        OffsetY = 0d;
        return;
      }
      double[] gammaRange = Photometry.GetMinMaxGammaAngles();
      double[] projected;
      if (gammaRange[0] > 0d || gammaRange[1] < 180d) {
        if (gammaRange[0] > 180d - gammaRange[1]) {
          projected = ProjectionPlane.Project(0d, gammaRange[0], Radius, distance);
          OffsetY = -distance / 2d - projected[1];
          return;
        }
        projected = ProjectionPlane.Project(0d, gammaRange[1], Radius, distance);
        OffsetY = distance / 2d + projected[1];
      }
    }

    /// <summary>
    /// Does nothing when no photometry is available, so an earlier plane is kept. Distance is
    /// passed for both distance arguments.
    /// </summary>
    public void CreatePlane(int width, int height, double gamma = 2.2, double exposure = 1d) {
      if (Photometry == null) {
        return;
      }
      plane = new ProjectionPlane(Perspective, Photometry, Rotation, Tilt, 0d, Radius, OffsetX, OffsetY, width, height, Distance, Distance, gamma, exposure, Interpolate, HD.W.H.VL);
    }

    /// <summary>
    /// Without a plane, the caller's bitmap, possibly null, is returned unchanged.
    /// </summary>
    public System.Drawing.Bitmap GetBitmap(System.Drawing.Bitmap bitmap = null) {
      if (plane == null) {
        return bitmap;
      }
      return plane.GetBitmap(bitmap);
    }

    /// <summary>
    /// Returns -1 when CreatePlane has not built a plane.
    /// </summary>
    public int GetHdr() {
      if (plane == null) {
        return -1;
      }
      return plane.GetHdr();
    }
  }

  public partial class W {
    /// <summary>
    /// Static and shared by all instances; each new W or Q starts with this mode.
    /// </summary>
    private static ImageMode defaultImageMode = ImageMode.Simple;

    private bool isLoaded;
    private bool isDirty;
    private double exposure;
    private float gamma;
    private int quality;
    private bool grayscale;
    private string fileName;
    private System.Drawing.Size imageSize;
    private byte[] imageData;
    private bool hasImageData;
    private float minimumValue;
    private float maximumValue;
    private LightingValueOption valueOption;
    private LightingValueOption secondaryValueOption;
    private int outputWidth;
    private int outputHeight;
    private bool keepAspectRatio;
    private bool useCustomSize;
    private SizeMode sizeMode;
    private IM adjustments = new IM();
    private ImageMode imageMode = defaultImageMode;
    private List<OI> items = new List<OI>();
    private Dictionary<NodeType, int> nodeCounts = new Dictionary<NodeType, int>();
    private FS filters = new FS();
    private RJ regions = new RJ();
    private bool showScale = true;
    private bool showLegend = true;

    /// <summary>
    /// A type test, so only Q instances report HDR, whatever ImageMode holds.
    /// </summary>
    public bool IsHdr {
      get { return this is HdrImageSettings; }
    }

    public bool IsLoaded {
      get { return isLoaded; }
      set { isLoaded = value; }
    }

    public bool IsDirty {
      get { return isDirty; }
      set { isDirty = value; }
    }

    public IM Adjustments {
      get { return adjustments; }
    }

    public double Exposure {
      get { return exposure; }
      set { exposure = value; }
    }

    public float Gamma {
      get { return gamma; }
      set { gamma = value; }
    }

    public int Quality {
      get { return quality; }
      set { quality = value; }
    }

    public bool Grayscale {
      get { return grayscale; }
      set { grayscale = value; }
    }

    public ImageMode ImageMode {
      get { return imageMode; }
      set { imageMode = value; }
    }

    public string FileName {
      get { return fileName; }
      set { fileName = value; }
    }

    public System.Drawing.Size ImageSize {
      get { return imageSize; }
      // The output size is seeded only while both output dimensions are zero. For example, the
      // first assignment of 800×600 sets the output to 800×600, and later assignments leave a
      // nonzero output size alone.
      set {
        imageSize = value;
        if (outputHeight == 0 && outputWidth == 0) {
          outputHeight = value.Height;
          outputWidth = value.Width;
        }
      }
    }

    public List<OI> Items {
      get { return items; }
    }

    public Dictionary<NodeType, int> NodeCounts {
      get { return nodeCounts; }
    }

    public byte[] ImageData {
      get { return imageData; }
      set { imageData = value; }
    }

    public bool HasImageData {
      get { return hasImageData; }
      set { hasImageData = value; }
    }

    public FS Filters {
      get { return filters; }
    }

    public float MinimumValue {
      get { return minimumValue; }
      set { minimumValue = value; }
    }

    public float MaximumValue {
      get { return maximumValue; }
      set { maximumValue = value; }
    }

    /// <summary>
    /// Holds the value last written through DisplayValueOption's setter.
    /// </summary>
    public LightingValueOption ValueOption {
      get { return valueOption; }
    }

    public LightingValueOption DisplayValueOption {
      get { return LightingValueOption.Luminance; }
      set { valueOption = value; }
    }

    public LightingValueOption SecondaryValueOption {
      get { return secondaryValueOption; }
      set { secondaryValueOption = value; }
    }

    public int OutputWidth {
      get { return outputWidth; }
      set { outputWidth = value; }
    }

    public int OutputHeight {
      get { return outputHeight; }
      set { outputHeight = value; }
    }

    public bool KeepAspectRatio {
      get { return keepAspectRatio; }
      set { keepAspectRatio = value; }
    }

    public bool UseCustomSize {
      get { return useCustomSize; }
      set { useCustomSize = value; }
    }

    public SizeMode SizeMode {
      get { return sizeMode; }
      set { sizeMode = value; }
    }

    public RJ Regions {
      get { return regions; }
    }

    public bool ShowScale {
      get { return showScale; }
      set { showScale = value; }
    }

    public bool ShowLegend {
      get { return showLegend; }
      set { showLegend = value; }
    }
  }

  public sealed class Q : W {
    private List<RI> layers = new List<RI>();

    public Q() {
      // Runs after the base field initializers, so it overrides the default image mode with HDR.
      ImageMode = ImageMode.HDR;
    }

    public List<RI> Layers {
      get { return layers; }
    }
  }

  internal sealed class StringTable {
    internal static readonly byte[] Data;

    /// <summary>
    /// Loads the named manifest resource and passes it with 97 to DA.Q; the result becomes the byte
    /// table read by Get.
    /// </summary>
    static StringTable() {
      string resourceName = "VklWQUxESSQ=";
      byte[] nameBytes = Convert.FromBase64String(resourceName);
      resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
      System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
      Data = DA.Q(97L, stream);
    }

    /// <summary>
    /// The offset is a byte position in Data. The top bits of the first byte choose a 1-, 2- or
    /// 4-byte big-endian length prefix, and the length counts UTF-16 bytes, not characters.
    /// </summary>
    internal static string Get(int offset) {
      if (Data == null) return CA.P(offset); // resource absent: the placeholder CA gives for the id
      int length;
      // High bit clear: a single byte holds the length, so 0x0A means 10 bytes, which is 5
      // characters.
      if ((Data[offset] & 0x80) == 0) {
        length = Data[offset];
        offset++;
      } else if ((Data[offset] & 0x40) == 0) {
        length = (Data[offset] & 0x7F) << 8;
        length |= Data[offset + 1];
        offset += 2;
      } else {
        length = (Data[offset] & 0x3F) << 24;
        length |= Data[offset + 1] << 16;
        length |= Data[offset + 2] << 8;
        length |= Data[offset + 3];
        offset += 4;
      }
      // A zero length yields the empty string without decoding.
      if (length < 1) {
        return string.Empty;
      }
      string text = System.Text.Encoding.Unicode.GetString(Data, offset, length);
      // Interning makes repeated lookups of the same text return one shared instance.
      return string.Intern(text);
    }
  }
}
