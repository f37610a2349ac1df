/*
 * Owns the application's single settings object. The constructor fills every default and creates
 * the Data folder. Instance builds the manager on first use, and Reset discards it so the next
 * access starts from defaults again. Load and Save move light-direction and visual-exposure-level
 * data between two XML files in the data path through LX. The other methods manage the recent-file
 * list, exposure levels, languages, standard names and chromaticities, and exposure-level changes
 * are announced through DataChanged with an LJ code wrapped in DJ.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using SettingsManager = A.HD;

namespace A
{
	public sealed partial class HD
	{
        // Constants
		const string LIGHT_DIRECTIONS_FILENAME = "LightDirections.xml";
		const string VEL_SETTINGS_FILEAME = "VisualExposureLevels.xml";
		const string DATA_FOLDER = "Data";
		
		// Events
        public event EventHandler<DJ> DataChanged;

        // Fields
        static SettingsManager settingsMgr;
		/// <summary>
		/// These three paths are built once in the constructor under YI.JP and do not change
		/// afterwards.
		/// </summary>
		string lightDirectionsFilePath;
		string velSettingsPath;
		string dataFolderPath;
        /// <summary>
        /// The one settings object handed out by Settings; callers change its members directly.
        /// </summary>
        private GC settings = new GC();
        /// <summary>
        /// Filled on the first call to GetChromaticities and cached after that.
        /// </summary>
        private List<YJ> chromaticities = new List<YJ>();

        // Private constructor filling the default settings
        private HD()
		{
			// Every default is set here, so a freshly created or reset manager is usable without
			// reading any file.
			this.settings.DX = CA.P(56836);
			this.settings.CX = CA.P(56836);
			this.settings.PM = SelbeZo.Data.DisplayMode.Edit;
			this.settings.ZX = true;
			this.settings.LM = SelbeZo.Data.LccRange.Percent;
			this.settings.XM = SelbeZo.Data.LccRange.Byte;
			this.Settings.SX = HC.F;
			// Set through the Settings property, which returns this same object.
			this.settings.DM = CA.P(17084);
			this.settings.CM = SelbeZo.Data.CopyMode.Complete;
			this.settings.LX = true;
			this.settings.XX = true;
			this.settings.RM = false;
			this.settings.TM = SelbeZo.Data.LightingValueOption.Luminance;
			this.settings.WM = SelbeZo.Data.CalculationPlanes.All;
			this.settings.IX = true;
			this.settings.AX = true;
			this.settings.AM = SelbeZo.Data.InformationSettings.All;
			this.settings.SM = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			this.settings.GM = CA.P(46745);
			// LL is cleared first so that it ends with exactly one entry, spanning 0 h to 24 h.
			this.settings.LL.Clear();
			this.settings.LL.Add(new QC(0f, CM.All, new TimeSpan(0L), new TimeSpan(24, 0, 0), 1));
			this.settings.HM = CA.P(111432);
			this.settings.NX = CA.P(56912);
			this.settings.UX = CA.P(56917);
			// VM 15 and EM 0.64 match the last entry built by GetDefaultExposureLevels (id 15,
			// value 0.64), the same kind of pair that UpdateExposureLevel writes back.
			this.settings.VM = 15;
			this.settings.EM = 0.64f;
			this.settings.PL = false;
			this.settings.KX = 0;
			this.settings.ML = true;
			this.settings.XL = 180;
			this.settings.VL = 50;

			// ZM gets an 08:00 to 17:00 timeframe on weekdays, and KM gets a ten-hour duration on
			// weekdays.
			this.settings.ZM.S = CM.Weekdays;
			this.settings.ZM.C = SelbeZo.Data.TimelineDefinition.Timeframe;
			this.settings.ZM.T = new TimeSpan(8, 0, 0);
			this.settings.ZM.W = new TimeSpan(17, 0, 0);
			this.settings.KM.S = CM.Weekdays;
			this.settings.KM.C = SelbeZo.Data.TimelineDefinition.Duration;
			this.settings.KM.T = new TimeSpan(0, 0, 0);
			this.settings.KM.W = new TimeSpan(10, 0, 0);

			this.settings.YM.EP = new TimeSpan(1, 0, 0);
			this.settings.YM.GP = new TimeSpan(1, 0, 0);
			this.settings.YM.XP = false;
			this.settings.YM.DP = new TimeSpan(1, 0, 0);
			this.settings.YM.SP = 10;
			this.settings.YM.CP = new TimeSpan(0, 15, 0);
			this.settings.YM.LP = false;
			this.settings.YM.IP = 10;
			this.settings.OM.XP = false;
			this.settings.OM.DP = new TimeSpan(1, 0, 0);
			this.settings.OM.SP = 10;
			this.settings.OM.CP = new TimeSpan(0, 15, 0);
			this.settings.OM.LP = false;
			this.settings.OM.IP = 10;

			this.settings.YM.WP = new TimeSpan(8, 0, 0);
			this.settings.YM.QP = new TimeSpan(17, 0, 0);
			this.settings.YM.TP = new TimeSpan(0, 0, 30);
			this.settings.YM.AP = 100;
			this.settings.YM.RP = 100;
			this.settings.ZM.Q = new TimeSpan(1, 0, 0);
			this.settings.OM.WP = new TimeSpan(0, 0, 0);
			this.settings.OM.QP = new TimeSpan(10, 0, 0);
			this.settings.OM.TP = new TimeSpan(0, 0, 30);
			this.settings.OM.AP = 100;
			this.settings.OM.RP = 100;
			this.settings.KM.Q = new TimeSpan(10, 0, 0);

			this.settings.FX = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			this.settings.PX = CA.P(112400);
			this.settings.BM = SelbeZo.Data.RenderMode.Video;
			this.settings.QX = false;
			this.settings.HX = new TimeSpan(0, 15, 0);
			this.settings.OX = true;
			this.settings.VX = System.Drawing.Color.White;
			this.settings.EX = 12;
			this.settings.YX = 50;
			this.settings.GX = System.Drawing.Color.Black;
			this.settings.NM = 25;
			this.settings.UM = CA.P(17084);
			this.settings.WX = 95;
			this.settings.BX = CA.P(17214);
			this.settings.FL = CA.P(17227);
			
			// All file paths derive from YI.JP; CreateDirectory leaves an existing Data folder
			// untouched and creates any missing parents.
			string data_path = YI.JP;
			lightDirectionsFilePath = Path.Combine(data_path, LIGHT_DIRECTIONS_FILENAME);
			velSettingsPath = Path.Combine(data_path, VEL_SETTINGS_FILEAME);
			dataFolderPath = Path.Combine(data_path, DATA_FOLDER);
			Directory.CreateDirectory(this.dataFolderPath);
		}

        // Singleton access to the settings manager
        public static SettingsManager Instance
		{
			get
			{
				// Built on the first access and reused after that; after Reset, the next access
				// builds a fresh instance with defaults.
				if (SettingsManager.settingsMgr == null)
				{
					SettingsManager.settingsMgr = new SettingsManager();
				}
				return SettingsManager.settingsMgr;
			}
		}
		
		public static void Reset()
		{
			// Only clears the reference: code still holding the old instance keeps using it, and
			// nothing is saved.
			SettingsManager.settingsMgr = null;
		}

        public GC Settings
        {
            get
            {
                return this.settings;
            }
        }
        
		public string DataFolderPath
		{
			get
			{
				return this.dataFolderPath;
			}
		}
		
		public void Load()
		{
			// Each file is read only if it exists, so on a first run the constructor defaults stay
			// in place for that data.
			if (File.Exists(this.lightDirectionsFilePath))
			{
				LX lightDirections = new LX(this.lightDirectionsFilePath);
				lightDirections.L();
				lightDirections.TJ();
			}
			if (File.Exists(this.velSettingsPath))
			{
				LX velSettings = new LX(this.velSettingsPath);
				velSettings.L();
				velSettings.RJ();
			}
		}

		public void Save()
		{
			// Unlike Load, this writes both files whether or not they already exist.
			LX lightDirections = new LX(this.lightDirectionsFilePath);
			lightDirections.T();
			lightDirections.D();
			LX velSettings = new LX(this.velSettingsPath);
			velSettings.S();
			velSettings.D();
		}

        // Supporting methods
        public void AddRecentFile(string path)
		{
			// Removes every earlier entry that equals path, ignoring case. The index advances only
			// when nothing was removed, because RemoveAt shifts the next entry into the current
			// slot.
			int num = 0;
			while (num < this.settings.MX.Count)
			{
				if (this.settings.MX[num].Equals(path, StringComparison.OrdinalIgnoreCase))
				{
					this.settings.MX.RemoveAt(num);
				}
				else
				{
					num++;
				}
			}
			// The newest path goes first and the list is then cut to 10 entries, e.g. an 11-entry
			// list loses the entry at index 10.
			this.settings.MX.Insert(0, path);
			while (this.settings.MX.Count > 10)
			{
				this.settings.MX.RemoveAt(10);
			}
			// Every addition is written out at once through Save.
			this.Save();
		}
        
		protected void OnDataChanged(object sender, DJ e)
        {
            // Raises the event only when a handler is attached; the sender passed on is always
            // this manager, not the sender argument.
            if (this.DataChanged != null)
            {
                this.DataChanged(this, e);
            }
        }
		
		public void PerformChangedData(LJ dataChange)
        {
            this.OnDataChanged(this, new DJ(dataChange));
		}

        public IList<VC> GetLanguages()
        {
            IList<VC> result = new List<VC>();
            // Adds one entry per language the resource manager supports, pairing the culture name
            // with its capitalised native name.
            Melvera.Internationalization.ResourceManager resourceManager = Melvera.Internationalization.ResourceManager.GetInstance();
            foreach (Melvera.Internationalization.Culture culture in resourceManager.GetSupportedLanguages())
            {
                result.Add(new VC(culture.Name, GetNativeName(culture)));
            }
            return result;
        }
		
		private static string GetNativeName(Melvera.Internationalization.Culture culture)
        {
            return Capitalize(culture.NativeName);
        }
		
		private static string Capitalize(string name)
        {
            // Keeps only the text before the first separator character taken from CA.P(6086), then
            // upper-cases its first letter.
            string[] parts = name.Split(CA.P(6086).ToCharArray());
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(parts[0]);
			char c = stringBuilder[0];
			stringBuilder[0] = char.ToUpper(c);
			return stringBuilder.ToString();
        }
		
		public List<string> GetStandardNames()
        {
            // Builds a new list on each call, so callers may change it freely; its first entry is
            // the same string as the default HM.
            string[] items = new string[]
            {
                CA.P(111432),
                CA.P(111439),
                CA.P(111446),
                CA.P(111453),
                CA.P(111460),
                CA.P(111467),
                CA.P(111474),
                CA.P(111481),
                CA.P(111488),
                CA.P(111495),
                CA.P(111502),
                CA.P(111509),
                CA.P(111516),
                CA.P(111523),
                CA.P(111530),
                CA.P(111537),
                CA.P(111544),
                CA.P(111551),
                CA.P(111558),
                CA.P(111565),
                CA.P(111572),
                CA.P(111579),
                CA.P(111586),
                CA.P(111593),
                CA.P(111600),
                CA.P(111607),
                CA.P(111614),
                CA.P(111621),
                CA.P(111628),
                CA.P(111635),
                CA.P(111642),
                CA.P(111649),
                CA.P(111656),
                CA.P(111663),
                CA.P(111670),
                CA.P(111677),
                CA.P(111684),
                CA.P(111691),
                CA.P(111698),
                CA.P(111705),
                CA.P(111712),
                CA.P(111719),
                CA.P(111726),
                CA.P(111733),
                CA.P(111740),
                CA.P(111747),
                CA.P(111754),
                CA.P(111761),
                CA.P(111768),
                CA.P(111775),
                CA.P(111782),
                CA.P(56855),
                CA.P(111789)
            };
            return new List<string>(items);
        }
		
		public List<YJ> GetChromaticities()
        {
            // An empty cache triggers a read, and if that read yields nothing the next call tries
            // again.
            if (this.chromaticities.Count == 0)
            {
                this.ReadChromaticities();
            }
            return this.chromaticities;
        }

		// Reads the named luminaire chromaticity values
        private void ReadChromaticities()
		{
			// Any failure while loading or parsing ends the read silently and keeps the items
			// added before it.
			try
			{
				XmlDocument document = new XmlDocument();
				// With no resolver, external entities or DTDs that the file references are not
				// fetched.
				document.XmlResolver = null;
				string basePath = YI.U;
				document.Load(basePath + CA.P(111796));
				foreach (XmlNode xmlNode in document.LastChild.SelectNodes(CA.P(52313)))
				{
					YJ item = new YJ();
					XmlElement xmlElement = (XmlElement)xmlNode;
					XmlNode xmlNode2 = xmlElement.SelectSingleNode(CA.P(54446));
					item.S = int.Parse(xmlNode2.InnerText);
					xmlNode2 = xmlElement.SelectSingleNode(CA.P(111819));
					item.C = xmlNode2.InnerText;
					// An S of 0 sets all three components to 255; any other value is turned into
					// three components by VI.J.
					if (item.S == 0)
					{
						item.T = 255;
						item.W = 255;
						item.Q = 255;
					}
					else
					{
						int[] array = VI.J(item.S);
						item.T = array[0];
						item.W = array[1];
						item.Q = array[2];
					}
					this.chromaticities.Add(item);
				}
			}
			catch (Exception)
			{
			}
		}

        public List<EC> GetDefaultExposureLevels()
        {
            // Returns a fresh list of 16 levels with ids 0 to 15 in order; the names come from
            // UA.P lookups.
            List<EC> list = new List<EC>();
            list.Add(new EC(0, UA.P(CA.P(111828)), 1.05f));
            list.Add(new EC(1, UA.P(CA.P(111867)), 0.22f));
            list.Add(new EC(2, UA.P(CA.P(111902)), 0.29f));
            list.Add(new EC(3, UA.P(CA.P(111937)), 0.84f));
            list.Add(new EC(4, UA.P(CA.P(111972)), 0.24f));
            list.Add(new EC(5, UA.P(CA.P(112007)), 0.1f));
            list.Add(new EC(6, UA.P(CA.P(112040)), 0.61f));
            list.Add(new EC(7, UA.P(CA.P(112075)), 0.98f));
            list.Add(new EC(8, UA.P(CA.P(112108)), 0.7f));
            list.Add(new EC(9, UA.P(CA.P(112137)), 0.59f));
            list.Add(new EC(10, UA.P(CA.P(112168)), 1.08f));
            list.Add(new EC(11, UA.P(CA.P(112209)), 0.64f));
            list.Add(new EC(12, UA.P(CA.P(112252)), 0.64f));
            list.Add(new EC(13, UA.P(CA.P(112289)), 0.48f));
            list.Add(new EC(14, UA.P(CA.P(112320)), 0.424f));
            list.Add(new EC(15, UA.P(CA.P(112353)), 0.64f));
            return list;
        }

        public void UpdateExposureLevel(int id, string name, float value)
        {
            int index = 0;
            EC level = default(EC);
            int num = 0;
            while (num < this.settings.JM.Count)
            {
                // Stops at the first level whose id matches.
                if (this.settings.JM[num].L == id)
                {
                    index = num;
                    level = this.settings.JM[num];
                    break;
                }
                num++;
            }
            level.D = name;
            level.C = value;
            // The changed level is written back at its position, and its value and id then become
            // the current EM and VM.
            this.settings.JM[index] = level;
            this.Settings.EM = level.C;
            this.Settings.VM = level.L;
            // Listeners are notified with LJ.FP, the same code that RemoveExposureLevel sends.
            this.PerformChangedData(LJ.FP);
        }

        public void AddExposureLevel(string name, float value)
        {
            // The new id is one more than the id of the last entry, e.g. 16 after the default list
            // ending at 15, so the list must hold at least one level. No DataChanged event is
            // raised here.
            EC level = new EC(this.settings.JM[this.settings.JM.Count - 1].L + 1, name, value);
            this.settings.JM.Add(level);
        }

        public void RemoveExposureLevel(int id)
        {
            // Only the first level with the id is removed.
            foreach (EC level in this.settings.JM)
            {
                if (level.L == id)
                {
                    // Leaving the loop straight after removal keeps the enumeration valid.
                    this.settings.JM.Remove(level);
                    break;
                }
            }
            // Listeners are notified even when no level matched.
            this.OnDataChanged(this, new DJ(LJ.FP));
        }

        public object FindExposureLevel(int id)
        {
            foreach (EC level in this.settings.JM)
            {
                if (level.L == id)
                {
                    // Returns the level boxed as object; when nothing matches, a default EC comes
                    // back instead of null, so a null test never detects a miss.
                    return level;
                }
            }
            return default(EC);
        }

        internal void RemoveRecentFile(string path)
        {
            // Removes the first exact, case-sensitive match and does not call Save, whereas
            // AddRecentFile ignores case and saves.
            this.Settings.MX.Remove(path);
        }
	}
}
