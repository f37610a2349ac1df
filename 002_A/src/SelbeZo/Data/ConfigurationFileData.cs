/*
 * XML-serialized application configuration holding version attributes and a list of radiance
 * headers with luminance coefficients. Instance loads it lazily on first access from the path
 * YI.DP and keeps that object until Load is called again. Reading passes the file through a
 * CryptoStream built from the stored key, so XmlSerializer sees only the transformed bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using A;

namespace SelbeZo.Data
{
	 [XmlRoot("Configuration")]
	public class ConfigurationFileData
	{
		[XmlAttribute]
		public string FileVersion = CA.P(48629);

		[XmlAttribute]
		public string VivaldiVersion;

		[XmlArrayItem("Header"),
		XmlArray("RadianceHeaders")]
		public List<RadianceHeader> RadianceHeaders = new List<RadianceHeader>();

		/// <summary>
		/// XmlSerializer runs this constructor before filling fields, so VivaldiVersion keeps YI.H
		/// whenever the file lacks that attribute.
		/// </summary>
		public ConfigurationFileData()
		{
			VivaldiVersion = YI.H;
		}

		public class RadianceHeader
		{
			[XmlAttribute]
			public bool Default;

			public string IdString;

			public Coeffs LuminanceCoeffs = new Coeffs();

			public RadianceHeader()
			{
			}

            public override string ToString()
            {
                return string.Format(CA.P(125948),
                    IdString, LuminanceCoeffs);
            }

			public struct Coeffs
			{
				public float w, r, g, b;

                public override string ToString()
                {
                    return string.Format(CA.P(125965),
                        w, r, g, b);
                }
			}
		}

		private readonly static string Key = CA.P(125859);

		private static ConfigurationFileData _instance = null;

		/// <summary>
		/// The first access triggers Load, so a missing file surfaces here as a
		/// FileNotFoundException.
		/// </summary>
		public static ConfigurationFileData Instance
		{
			get
			{
				if (_instance == null)
				{
					Load();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Excluded from serialization. Returns the first header marked Default and caches it; if
		/// none is marked it returns null and scans again on the next call.
		/// </summary>
		[XmlIgnore]
		public RadianceHeader DefaultRadianceHeader
		{
			get
			{
				if (defaultRadianceHeader == null)
				{
					foreach (RadianceHeader radianceHeader in RadianceHeaders)
					{
						if (radianceHeader.Default)
						{
							defaultRadianceHeader = radianceHeader;
							break;
						}
					}
				}

				return defaultRadianceHeader;
			}
		}

		public static void Load()
		{
			_instance = ReadFile(YI.DP);
		}

		private static ConfigurationFileData ReadFile(string FileName)
		{
			if (!File.Exists(FileName))
			{
				throw new FileNotFoundException(CA.P(125773) + FileName + CA.P(125854));
			}

			XmlSerializer s = new XmlSerializer(typeof(ConfigurationFileData));

			Stream stream = File.Open(FileName, FileMode.Open, FileAccess.Read);
			// The Base64 key is decoded and passed to TL, whose S() supplies the transform applied
			// while the file is read.
			stream = new CryptoStream(stream, new TL(Convert.FromBase64String(Key)).S(), CryptoStreamMode.Read);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are refused and no resolver is set, so the XML cannot pull in external entities
			// or documents.
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(stream, readerSettings);
			ConfigurationFileData _settings = (s.Deserialize(reader) as ConfigurationFileData);
			reader.Close();
			stream.Close();
			return _settings;
		}

		private RadianceHeader defaultRadianceHeader;
	}
}
