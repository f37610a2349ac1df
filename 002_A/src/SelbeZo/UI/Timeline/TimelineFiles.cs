/*
 * CommsXMLDataWrap holds one current XmlDocument. GetXmlElementFromTimeLineData builds it from the
 * project's timeline set for a scene and node, and Load and GetLuminaireDataFromXmlString replace
 * it from input. Save, the flag readers and GetLuminaireData then work on whichever document is
 * current. LuminaryFileManager keeps a .lbx zip wholly in memory as a name-to-bytes map: Open
 * fills it from every file entry, GetFile and AddFile work on the map, and SaveAs writes the map
 * out as a new zip. Numbers are written and parsed with the invariant culture, so a file reads
 * back the same under any locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using A;
using ICSharpCode.SharpZipLib.Zip;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// A luminaire's track as XML, for the clipboard and the .lbx file: a Timeline element with the
  /// flags Dimmable and DimmingOnly and one Point per action (Id, Time, Value 0..1, R, G, B 0..255,
  /// W as the channel values separated by ';').
  /// </summary>
  internal sealed class CommsXMLDataWrap
  {
    /// <summary>
    /// Starts empty, so before any build or load the flags read false and GetLuminaireData returns
    /// no points.
    /// </summary>
    private XmlDocument document = new XmlDocument();

    /// <summary>
    /// The name argument is not used.
    /// </summary>
    public CommsXMLDataWrap(string name)
    {
    }

    public XmlDocument GetXmlElementFromTimeLineData(int sceneId, int nodeId)
    {
      XmlDocument doc = new XmlDocument();
      XmlElement root = doc.CreateElement("Timeline");
      LuminaireType type = PP.JM.GM(nodeId);
      root.SetAttribute("Dimmable", PP.JM.LT(nodeId).ToString());
      // True for every luminaire type except VirtualRGB and RGBW.
      root.SetAttribute("DimmingOnly", (type != LuminaireType.VirtualRGB && type != LuminaireType.RGBW).ToString());
      XS set = PP.JM.BM(sceneId);
      // With no timeline set for the scene, or no track for the node, the root still gets both
      // flags but no Point children.
      MI track = set == null ? null : set.Q.FirstOrDefault(t => t.C == nodeId);
      if (track != null)
      {
        foreach (TimelinePoint point in new ElementRef(track).Points)
        {
          XmlElement element = doc.CreateElement("Point");
          element.SetAttribute("Id", point.Id.ToString(CultureInfo.InvariantCulture));
          // The "c" format writes, for example, 1 h 30 min 5 s as 01:30:05, which ParseExact with
          // "c" reads back.
          element.SetAttribute("Time", point.Time.ToString("c", CultureInfo.InvariantCulture));
          // "R" keeps the float's full precision, so parsing gives back the same value.
          element.SetAttribute("Value", point.Value.ToString("R", CultureInfo.InvariantCulture));
          element.SetAttribute("R", point.RGB[0].ToString(CultureInfo.InvariantCulture));
          element.SetAttribute("G", point.RGB[1].ToString(CultureInfo.InvariantCulture));
          element.SetAttribute("B", point.RGB[2].ToString(CultureInfo.InvariantCulture));
          // Values 0.5 and 1 give "0.5;1"; an empty list gives an empty attribute, read back as an
          // empty list.
          element.SetAttribute("W", string.Join(";", point.W.Select(w => w.ToString("R", CultureInfo.InvariantCulture))));
          root.AppendChild(element);
        }
      }
      doc.AppendChild(root);
      this.document = doc;
      return doc;
    }

    public void Save(MemoryStream stream)
    {
      this.document.Save(stream);
      // Rewinds so the caller can read the XML from the start.
      stream.Position = 0;
    }

    public void Load(Stream stream)
    {
      this.document = new XmlDocument();
      this.document.Load(stream);
    }

    public bool IsDimmingOnly()
    {
      return ReadFlag("DimmingOnly");
    }

    public bool IsDimmable()
    {
      return ReadFlag("Dimmable");
    }

    public ElementRef GetLuminaireDataFromXmlString(string xml)
    {
      this.document = new XmlDocument();
      this.document.LoadXml(xml);
      return GetLuminaireData();
    }

    public ElementRef GetLuminaireData()
    {
      ElementRef data = new ElementRef();
      // Only Point children of a root named Timeline are read; a missing attribute comes back as
      // an empty string, on which the Parse calls throw.
      foreach (XmlElement element in this.document.SelectNodes("Timeline/Point"))
      {
        TimelinePoint point = new TimelinePoint();
        point.Id = int.Parse(element.GetAttribute("Id"), CultureInfo.InvariantCulture);
        point.Time = TimeSpan.ParseExact(element.GetAttribute("Time"), "c", CultureInfo.InvariantCulture);
        point.Value = float.Parse(element.GetAttribute("Value"), CultureInfo.InvariantCulture);
        point.RGB[0] = int.Parse(element.GetAttribute("R"), CultureInfo.InvariantCulture);
        point.RGB[1] = int.Parse(element.GetAttribute("G"), CultureInfo.InvariantCulture);
        point.RGB[2] = int.Parse(element.GetAttribute("B"), CultureInfo.InvariantCulture);
        foreach (string w in element.GetAttribute("W").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
          point.W.Add(float.Parse(w, CultureInfo.InvariantCulture));
        }
        data.Points.Add(point);
      }
      return data;
    }

    private bool ReadFlag(string name)
    {
      XmlElement root = this.document.DocumentElement;
      // Matches "True" as bool.ToString writes it, in any case; a missing attribute or missing
      // root gives false.
      return root != null && string.Equals(root.GetAttribute(name), bool.TrueString, StringComparison.OrdinalIgnoreCase);
    }
  }

  /// <summary>The .lbx container: a zip file of named entries.</summary>
  internal sealed class LuminaryFileManager
  {
    private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();

    public void Initialize()
    {
      this.entries.Clear();
    }

    public void Open(string path)
    {
      // Cleared first so entries of an earlier file don't mix with this one.
      this.entries.Clear();
      using (ZipInputStream zip = new ZipInputStream(File.OpenRead(path)))
      {
        ZipEntry entry;
        while ((entry = zip.GetNextEntry()) != null)
        {
          // Directory entries are skipped; a name that appears twice keeps its last content.
          if (entry.IsFile)
          {
            using (MemoryStream content = new MemoryStream())
            {
              zip.CopyTo(content);
              this.entries[entry.Name] = content.ToArray();
            }
          }
        }
      }
    }

    /// <summary>The entry's content, or null when the container has no such entry.</summary>
    public Stream GetFile(string name)
    {
      byte[] content;
      // A new read-only stream over the stored bytes on each call, so callers read and dispose
      // independently.
      return this.entries.TryGetValue(name, out content) ? new MemoryStream(content, false) : null;
    }

    public void AddFile(string name, MemoryStream content, bool replace)
    {
      // With replace false an existing entry is kept; ToArray copies the whole stream whatever its
      // Position.
      if (replace || !this.entries.ContainsKey(name))
      {
        this.entries[name] = content.ToArray();
      }
    }

    public void SaveAs(string path)
    {
      // File.Create overwrites an existing file.
      using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
      {
        foreach (KeyValuePair<string, byte[]> entry in this.entries)
        {
          zip.PutNextEntry(new ZipEntry(entry.Key));
          zip.Write(entry.Value, 0, entry.Value.Length);
          zip.CloseEntry();
        }
      }
    }

    /// <summary>
    /// Like Initialize, only empties the map; nothing on disk changes.
    /// </summary>
    public void Close()
    {
      this.entries.Clear();
    }
  }
}
