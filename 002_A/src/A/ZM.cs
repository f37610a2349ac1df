using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// The image engine: composes the view of a scene from one light layer per luminaire (its
	/// photo), mixed by dimming and colour, tone-maps it through hdrutil (HdrUtil), and reads
	/// luminance and the histogram off the result.
	/// </summary>
	public static class ZM
	{
		private static Engine engine;

		public static Engine VJ
		{
			get
			{
				if (engine == null)
				{
					engine = new Engine();
				}
				return engine;
			}
		}

		/// <summary>Reference white, D65 in XYZ.</summary>
		public static readonly float[] J = new float[] { 0.95047f, 1f, 1.08883f };

		/// <summary>Luminance coefficients of red, green and blue (Rec. 709).</summary>
		public static readonly float[] P = new float[] { 0.2126f, 0.7152f, 0.0722f };

		public static void EJ()
		{
			if (engine != null)
			{
				engine.VX();
				engine = null;
			}
		}

		public static string QM(LI image)
		{
			return image == null ? null : image.S;
		}

		/// <summary>
		/// Levels of one light: white points (XYZ) L for white and D for tunable-white fittings, and
		/// J the channel weights, dimming times colour.
		/// </summary>
		public struct o
		{
			public float[] L;
			public float[] D;
			public float[] J;
		}

		public sealed class Engine
		{
			private readonly Dictionary<string, int> layers = new Dictionary<string, int>();
			private List<int> selectedNodes = new List<int>();
			private List<int> selectedDaylight = new List<int>();
			private int daylightSequence;
			private int valueImage = -1;
			private int facadeLights = -1;
			private int renderMode;
			private bool update = true;

			/// <summary>Weights of floats 3, 2 and 1 (blue, green, red) of a value-image pixel.</summary>
			public float[] L = new float[] { P[2], P[1], P[0] };

			/// <summary>Raised when the view changed (new composition, histogram or selection).</summary>
			public event EventHandler<EventArgs> O;

			/// <summary>Live updates of the view; off while snapshots are taken.</summary>
			public bool UP
			{
				get { return update; }
				set { update = value; }
			}

			public void JX(List<int> nodes)
			{
				selectedNodes = nodes == null ? new List<int>() : new List<int>(nodes);
				Changed();
			}

			public void MX(List<int> daylightElements, int sequenceId)
			{
				selectedDaylight = daylightElements == null ? new List<int>() : new List<int>(daylightElements);
				daylightSequence = sequenceId;
				Changed();
			}

			public void MM(int mode)
			{
				renderMode = mode;
				Changed();
			}

			/// <summary>Releases every image the engine holds and clears the selection.</summary>
			public void VX()
			{
				foreach (int id in layers.Values)
				{
					if (id >= 0)
					{
						HdrUtil.DeleteHdr(new int[] { id }, 1);
					}
				}
				layers.Clear();
				if (valueImage >= 0)
				{
					HdrUtil.DeleteHdr(new int[] { valueImage }, 1);
				}
				valueImage = -1;
				if (facadeLights >= 0)
				{
					HdrUtil.DeleteHdr(new int[] { facadeLights }, 1);
				}
				facadeLights = -1;
				selectedNodes.Clear();
				selectedDaylight.Clear();
			}

			private void Changed()
			{
				if (update && O != null)
				{
					O(this, EventArgs.Empty);
				}
			}

			/// <summary>Value file of an image: its name plus the value suffix.</summary>
			public string VM(string image, bool fullPath)
			{
				string name = Path.GetFileNameWithoutExtension(image) + CA.P(6020);
				return fullPath ? Path.Combine(Path.GetDirectoryName(image) ?? "", name) : name;
			}

			/// <summary>Companion image of an image: its name plus the companion suffix.</summary>
			public string HM(string image, bool fullPath)
			{
				string name = Path.GetFileNameWithoutExtension(image) + CA.P(5857) + Path.GetExtension(image);
				return fullPath ? Path.Combine(Path.GetDirectoryName(image) ?? "", name) : name;
			}

			/// <summary>Type of an image file (its extension), empty when it is missing.</summary>
			public string CM(string image)
			{
				return File.Exists(image) ? Path.GetExtension(image).TrimStart('.').ToLowerInvariant() : "";
			}

			/// <summary>Size of an HDR (RGBE) file, a picture or a value file; empty when unreadable.</summary>
			public Size IM(string image, SelbeZo.Data.ImageMode mode)
			{
				try
				{
					byte[] data = File.ReadAllBytes(image);
					Size size = RgbeSize(data);
					if (size != Size.Empty)
					{
						return size;
					}
					try
					{
						using (MemoryStream stream = new MemoryStream(data))
						using (Image picture = Image.FromStream(stream, false, false))
						{
							return picture.Size;
						}
					}
					catch (ArgumentException)
					{
						float[] values;
						int[] dimensions;
						using (StreamReader reader = new StreamReader(new MemoryStream(data)))
						{
							PX(reader, out values, out dimensions);
						}
						return new Size(dimensions[0], dimensions[1]);
					}
				}
				catch (Exception)
				{
					return Size.Empty;
				}
			}

			/// <summary>
			/// Reads a value file: the kind of values (a LightingValueOption name), width and height,
			/// then the values, separated by white space.
			/// </summary>
			public SelbeZo.Data.LightingValueOption PX(StreamReader reader, out float[] values, out int[] size)
			{
				string[] tokens = reader.ReadToEnd().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				SelbeZo.Data.LightingValueOption option = (SelbeZo.Data.LightingValueOption)Enum.Parse(typeof(SelbeZo.Data.LightingValueOption), tokens[0], true);
				size = new int[] { int.Parse(tokens[1], CultureInfo.InvariantCulture), int.Parse(tokens[2], CultureInfo.InvariantCulture) };
				values = new float[tokens.Length - 3];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = float.Parse(tokens[i + 3], CultureInfo.InvariantCulture);
				}
				return option;
			}

			/// <summary>Share of the luminous flux left at a dimming level given in percent.</summary>
			public double SJ(string colorTemperature, int percent)
			{
				return Math.Max(0, Math.Min(100, percent)) / 100.0;
			}

			/// <summary>True for the tone mappings that use a fixed luminance range (GP to YP).</summary>
			public bool DM(SelbeZo.Data.ToneMapping toneMapping)
			{
				return toneMapping == SelbeZo.Data.ToneMapping.Linear || toneMapping == SelbeZo.Data.ToneMapping.Gamma || toneMapping == SelbeZo.Data.ToneMapping.Logarithmic;
			}

			/// <summary>Levels of a light from its state: on/off, dimming, colour and colour temperature.</summary>
			public void KM(int nodeId, PJ light, ref o levels, RM mode)
			{
				float intensity = light != null && light.DP ? light.IP : 0f;
				float[] colour = light != null && light.CP != null && light.CP.Length >= 3 ? light.CP : new float[] { 1f, 1f, 1f };
				levels.J = new float[] { intensity * colour[0], intensity * colour[1], intensity * colour[2] };
				levels.L = light != null && light.AP > 0 ? VI.L(light.AP) : new float[3];
				levels.D = (float[])levels.L.Clone();
			}

			/// <summary>The value image (luminance of the last composition), composing one if needed.</summary>
			public MX OJ(int index)
			{
				if (valueImage < 0)
				{
					Bitmap view = JM(index);
					if (view != null)
					{
						view.Dispose();
					}
				}
				return valueImage < 0 ? null : new MX(valueImage);
			}

			/// <summary>
			/// Composes the active scene (or only the selected luminaires) and returns it tone-mapped;
			/// null when there is nothing to show.
			/// </summary>
			public Bitmap JM(int index)
			{
				PP project = A.PP.JM;
				int sceneId = project.GI();
				UC scene = project.KM(sceneId);
				List<int> sources = new List<int>();
				int roomNode = sceneId;
				if (selectedNodes.Count > 0)
				{
					foreach (int node in selectedNodes)
					{
						PJ light = FindLight(scene, node);
						o levels = new o { J = new float[] { 1f, 1f, 1f } };
						if (light != null && light.DP)
						{
							KM(node, light, ref levels, RM.F);
						}
						AddLayer(sources, project.TM(node), levels.J);
						roomNode = node;
					}
				}
				else if (scene != null)
				{
					foreach (PJ light in scene.LP)
					{
						o levels = default(o);
						KM(light.QP, light, ref levels, RM.F);
						AddLayer(sources, project.TM(light.QP), levels.J);
					}
					AddFacadeLights(scene, sources);
				}
				if (sources.Count == 0)
				{
					return null;
				}
				W room = project.AM(project.CM(roomNode, SelbeZo.Data.NodeType.Room));
				Size size = room != null && room.UP.Width > 0 ? room.UP : new Size(HdrUtil.GetWidthHdr(sources[0]), HdrUtil.GetHeightHdr(sources[0]));
				float exposure = room != null && Convert.ToSingle(room.GP) > 0 ? Convert.ToSingle(room.GP) : 1f;
				foreach (int id in sources)
				{
					HdrUtil.ImageSetExposureHdr(id, exposure);
				}
				if (valueImage >= 0 && (HdrUtil.GetWidthHdr(valueImage) != size.Width || HdrUtil.GetHeightHdr(valueImage) != size.Height))
				{
					HdrUtil.DeleteHdr(new int[] { valueImage }, 1);
					valueImage = -1;
				}
				if (valueImage < 0)
				{
					valueImage = HdrUtil.CreateHdr(size.Width, size.Height);
				}
				HdrUtil.SetIntermediateHdr(valueImage);
				ToneMap(scene);
				Bitmap view = Pipeline(sources.ToArray(), size);
				if (scene != null)
				{
					// The histogram shows the active scene's range (Histogram); a luminaire selected
					// before any scene is shown without it.
					UpdateHistogram();
				}
				Changed();
				return view;
			}

			/// <summary>
			/// Registers the light of each facade luminaire of the scene (A.OS, its tone map at its
			/// place, at the luminaire's map scale) into one more layer over the facade background.
			/// </summary>
			private void AddFacadeLights(UC scene, List<int> sources)
			{
				if (facadeLights >= 0)
				{
					HdrUtil.DeleteHdr(new int[] { facadeLights }, 1);
					facadeLights = -1;
				}
				foreach (PJ light in scene.LP)
				{
					OS luminaire = light is OC ? A.PP.JM.EM(light.QP) : null;
					if (luminaire == null || !light.DP || light.IP <= 0f)
					{
						continue;
					}
					o levels = default(o);
					KM(light.QP, light, ref levels, RM.F);
					luminaire.FX();
					luminaire.JX(levels);
					if (facadeLights < 0)
					{
						int divisor = Math.Max(1, luminaire.IntensityMapSizeDivisor);
						facadeLights = HdrUtil.CreateHdr(Math.Max(1, luminaire.KP / divisor), Math.Max(1, luminaire.BP / divisor));
					}
					luminaire.MX(facadeLights, 0);
				}
				if (facadeLights >= 0)
				{
					sources.Add(facadeLights);
				}
			}

			private static PJ FindLight(UC scene, int node)
			{
				if (scene != null)
				{
					foreach (PJ light in scene.LP)
					{
						if (light.QP == node)
						{
							return light;
						}
					}
				}
				return null;
			}

			/// <summary>Adds the luminaire's light layer, weighted by dimming times colour.</summary>
			private void AddLayer(List<int> sources, MJ luminaire, float[] weights)
			{
				if (luminaire == null || luminaire.NJ.Count == 0)
				{
					return;
				}
				string path = QM(luminaire.NJ[0]);
				int id;
				if (string.IsNullOrEmpty(path))
				{
					return;
				}
				if (!layers.TryGetValue(path, out id))
				{
					id = LoadImage(path);
					layers[path] = id;
				}
				if (id >= 0 && !sources.Contains(id))
				{
					HdrUtil.SetChannelWeight(id, weights[0], weights[1], weights[2]);
					sources.Add(id);
				}
			}

			private static void ToneMap(UC scene)
			{
				int op = 0x2000;
				float minimum = 0f, maximum = 1f;
				if (scene != null)
				{
					switch (scene.TP)
					{
						case SelbeZo.Data.ToneMapping.Logarithmic: op = 0x2001; break;
						case SelbeZo.Data.ToneMapping.Gamma: op = 0x2002; HdrUtil.SetControlParamF(0x1100, scene.QP > 0 ? scene.QP : 2.2f); break;
						case SelbeZo.Data.ToneMapping.GlobalPhotographic: op = 0x2003; break;
						case SelbeZo.Data.ToneMapping.LocalPhotographic: op = 0x2004; break;
						case SelbeZo.Data.ToneMapping.GlobalPhotographicWithMaxWhite: op = 0x2007; HdrUtil.SetControlParamF(0x1111, scene.HP); break;
					}
					HdrUtil.SetControlParamF(0x1101, scene.WP > 0 ? scene.WP : 0.18f);
					// The colour temperature, as A.OS hands it on: adapted from the scene's white (ZP)
					// to the reference white J.
					float[] white = VI.L(scene.ZP);
					for (int i = 0; i < 3; i++)
					{
						HdrUtil.SetControlParamF(0x1013 + i, white[i]);
						HdrUtil.SetControlParamF(0x1016 + i, J[i]);
					}
					if (scene.YP > scene.GP)
					{
						float scale = scene.KP > 0 ? scene.KP : 1f;
						minimum = scene.GP / scale;
						maximum = scene.YP / scale;
					}
				}
				if (scene != null && scene.LP.Exists(member => member is AD))
				{
					// A facade shows its background photo as taken, with the lights' own tone maps
					// (A.OS) added: back from linear light to the photo's gamma over 0..1.
					op = 0x2002;
					HdrUtil.SetControlParamF(0x1100, 2.2f);
					minimum = 0f;
					maximum = 1f;
				}
				HdrUtil.SetControlParamI(0x1000, op);
				HdrUtil.SetControlParamI(0x1008, 0);
				HdrUtil.SetControlParamI(0x1012, scene != null ? 1 : 0);
				HdrUtil.SetControlParamF(0x1105, minimum);
				HdrUtil.SetControlParamF(0x1106, maximum);
			}

			private void UpdateHistogram()
			{
				const int bins = 100;
				int[] luminance = new int[bins], red = new int[bins], green = new int[bins], blue = new int[bins];
				float[] log10 = new float[bins];
				unsafe
				{
					HdrUtil.ImageComputeHistogramHdr(valueImage, null, bins, SelbeZo.Controls.Histogram.MinimumIntervalEndpoint, SelbeZo.Controls.Histogram.MaximumIntervalEndpoint, luminance, red, green, blue, log10, 1);
				}
				SelbeZo.Controls.Histogram.SetBins(red, green, blue, luminance, log10);
			}

			/// <summary>Loads an RGBE file as it is, or a picture as linear light.</summary>
			private static int LoadImage(string path)
			{
				byte[] data = null;
				if (File.Exists(path))
				{
					data = File.ReadAllBytes(path);
				}
				else
				{
					using (Stream stream = A.DP.Q.N(path))
					{
						if (stream != null)
						{
							MemoryStream copy = new MemoryStream();
							stream.CopyTo(copy);
							data = copy.ToArray();
						}
					}
				}
				if (data == null)
				{
					return -1;
				}
				if (RgbeSize(data) != Size.Empty)
				{
					return HdrUtil.MemoryLoadRgbe(data, data.Length);
				}
				try
				{
					using (MemoryStream stream = new MemoryStream(data))
					using (Bitmap picture = new Bitmap(stream))
					using (Bitmap argb = picture.Clone(new Rectangle(Point.Empty, picture.Size), PixelFormat.Format32bppArgb))
					{
						BitmapData bits = argb.LockBits(new Rectangle(Point.Empty, argb.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
						int id = HdrUtil.CreateHdrFromArgbBitmap(argb.Width, argb.Height, bits.Scan0);
						argb.UnlockBits(bits);
						HdrUtil.TransformSrgbToLinear(id);
						return id;
					}
				}
				catch (ArgumentException)
				{
					// Not a picture (a damaged or replaced file): the luminaire adds no layer.
					return -1;
				}
			}

			private static Size RgbeSize(byte[] data)
			{
				if (data.Length < 2 || data[0] != '#' || data[1] != '?')
				{
					return Size.Empty;
				}
				string header = System.Text.Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 4096));
				int start = header.IndexOf("\n\n", StringComparison.Ordinal);
				string[] line = start < 0 ? new string[0] : header.Substring(start + 2).Split('\n')[0].Split(' ');
				int width, height;
				if (line.Length == 4 && int.TryParse(line[1], out height) && int.TryParse(line[3], out width))
				{
					return new Size(width, height);
				}
				return Size.Empty;
			}

			/// <summary>Runs the pipeline, as its control parameters stand, from the sources into a picture of the size.</summary>
			internal static Bitmap Pipeline(int[] sources, Size size)
			{
				int ldr = HdrUtil.CreateLdr(size.Width, size.Height);
				HdrUtil.SetSource(sources, sources.Length);
				HdrUtil.SetDestination(ldr);
				HdrUtil.ExecutePipeline(0, 0);
				Bitmap view = ToBitmap(ldr, size);
				HdrUtil.DeleteLdr(new int[] { ldr }, 1);
				return view;
			}

			private static Bitmap ToBitmap(int ldr, Size size)
			{
				byte[] pixels = new byte[size.Width * size.Height * 4];
				Marshal.Copy(HdrUtil.GetLdrAsArgbData(ldr), pixels, 0, pixels.Length);
				Bitmap view = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
				BitmapData bits = view.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				Marshal.Copy(pixels, 0, bits.Scan0, pixels.Length);
				view.UnlockBits(bits);
				return view;
			}

			/// <summary>Writes the time of day into the lower left corner of a recorded frame.</summary>
			public void EX(Bitmap frame, TimeSpan time)
			{
				using (Graphics graphics = Graphics.FromImage(frame))
				using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, frame.Height / 30)))
				{
					string text = string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", (int)time.TotalHours % 24, time.Minutes);
					graphics.DrawString(text, font, Brushes.White, 4, frame.Height - font.Height - 4);
				}
			}

			/// <summary>Saves a frame in the format named by its extension (png when unknown).</summary>
			public void CX(Bitmap frame, string fileName, string format)
			{
				ImageFormat imageFormat;
				switch ((format ?? "").TrimStart('.').ToLowerInvariant())
				{
					case "jpg": case "jpeg": imageFormat = ImageFormat.Jpeg; break;
					case "bmp": imageFormat = ImageFormat.Bmp; break;
					case "tif": case "tiff": imageFormat = ImageFormat.Tiff; break;
					case "gif": imageFormat = ImageFormat.Gif; break;
					default: imageFormat = ImageFormat.Png; break;
				}
				frame.Save(fileName, imageFormat);
			}

			/// <summary>Prints an image on the default printer, fitted into the margins.</summary>
			public void XX(Bitmap image)
			{
				try
				{
					using (PrintDocument document = new PrintDocument())
					{
						document.PrintPage += delegate(object sender, PrintPageEventArgs e)
						{
							Rectangle bounds = e.MarginBounds;
							float scale = Math.Min(bounds.Width / (float)image.Width, bounds.Height / (float)image.Height);
							e.Graphics.DrawImage(image, bounds.X, bounds.Y, image.Width * scale, image.Height * scale);
						};
						document.Print();
					}
				}
				catch (InvalidPrinterException ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
		}
	}
}
