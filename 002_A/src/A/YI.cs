/*
 * Starts the application and holds its process-wide settings. Main and EP both end in Run. EP
 * first calls ReleaseResources, stores settings in RL.FP and builds an argument list from its
 * options. Run parses the arguments, writes them into HD.W.H, settles on a supported UI culture,
 * shows a splash form on its own thread while the main form MainForm.LM is prepared, and then runs
 * the main form's message loop. Shared static state (arguments, dataFolder, the splash form S, its
 * thread T, the running flag) is set by Run and read through properties such as FP, JP and N. RP
 * copies an embedded library into the temp folder and loads it with LoadLibrary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelbeZo;
using SelbeZo.UI;

namespace A
{
    internal static class YI
    {
        public const string F = "en-GB";

        public const bool P = false;

        /// <summary>
        /// The splash form. It is created and owned by thread T, so other threads reach it only
        /// through Invoke, as QP and Run do.
        /// </summary>
        public static System.Windows.Forms.Form S;

        /// <summary>
        /// The splash thread. Run creates it as a foreground thread, so the finally block in Run
        /// aborts it if it is still alive.
        /// </summary>
        public static System.Threading.Thread T;

        /// <summary>
        /// Created on the first QP call and reused afterwards; closeSplashInvoker below works the
        /// same way for CloseSplash.
        /// </summary>
        private static MethodInvoker hideSplashInvoker;

        private static MethodInvoker closeSplashInvoker;

        /// <summary>
        /// Starts true, EP sets it true again before rerunning, and Run's finally block sets it
        /// false; N exposes it.
        /// </summary>
        private static bool running = true;

        /// <summary>
        /// Set by an argument equal to CA.P(131025). When true, Run creates no splash thread and
        /// skips the three-second minimum wait.
        /// </summary>
        public static bool L = false;

        /// <summary>
        /// Starts as an empty array so that FP and PP work before Run; Run replaces it with its own
        /// args.
        /// </summary>
        private static string[] arguments = new string[0];

        /// <summary>
        /// While empty, JP falls back to the user's ApplicationData folder. Run sets it from the
        /// quoted part of an argument.
        /// </summary>
        private static string dataFolder = "";

        public static string H
        {
            get
            {
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // The four version parts, Major through Revision, fill the format from
                // CA.P(130496).
                string text = string.Format(CA.P(130496), version.Major, version.Minor, version.Build, version.Revision);
                return text.Contains(version.ToString(3)) ? text : version.ToString(); // a placeholder format shows no version: the version itself, which PP and LX parse
            }
        }

        public static System.DateTime O
        {
            get
            {
                // A fixed value, not taken from the assembly or its build.
                return new DateTime(2016, 2, 4);
            }
        }

        public static IWin32Window K
        {
            get
            {
                // Each read creates a new, unshown top-most form. This class passes it as the
                // owner of its message boxes so that they open above other windows.
                var win32Form= new System.Windows.Forms.Form();
                win32Form.TopMost = true;
                return win32Form;
            }
        }

        public static bool N
        {
            get
            {
                return running;
            }

            set
            {
                running = value;
            }
        }

        public static string U
        {
            get
            {
                // The folder of the executing assembly's file, which XP, LP and DP build on.
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string[] FP
        {
            get
            {
                return arguments;
            }
        }

        public static string PP
        {
            get
            {
                // Joins the arguments with the separator from CA.P(6086); before Run, or with no
                // arguments, this is an empty string.
                return string.Join(CA.P(6086), FP);
            }
        }

        public static string JP
        {
            get
            {
                string text = "";
                // A non-empty dataFolder given on the command line overrides ApplicationData as
                // the base folder.
                if (dataFolder.Length > 0)
                {
                    text = dataFolder;
                }
                else
                {
                    text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }
                text = Path.Combine(text, CA.P(119070));
                // CreateDirectory does nothing when the folder exists, so every read guarantees
                // the folder before returning it.
                Directory.CreateDirectory(text);
                return text;
            }
        }
        public static string MP
        {
            get
            {
                // Uses the same subfolder name as JP, but under the temp path; RP and
                // ResolveAssembly use the temp root instead of this folder.
                string text = Path.Combine(Path.GetTempPath(), CA.P(119070));
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                return text;
            }
        }
        public static string XP
        {
            get
            {
                // XP, LP and DP are only combined with U; nothing here checks that the files
                // exist.
                return Path.Combine(U, CA.P(130527));
            }
        }
        public static string LP
        {
            get
            {
                return Path.Combine(U, CA.P(130550));
            }
        }

        public static string DP
        {
            get
            {
                return Path.Combine(U, CA.P(130585));
            }
        }
        public static void AP(string name)
        {
            // The manifest resource name is the prefix from CA.P(130620) followed by name; RP uses
            // the same prefix.
            string text = CA.P(130620) + name;
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
            try
            {
                byte[] array = new byte[manifestResourceStream.Length];
                int num = manifestResourceStream.Read(array, 0, array.Length);
                // Loading the bytes adds the assembly to the current application domain from
                // memory, without writing a file.
                Assembly assembly = Assembly.Load(array);
            }
            finally
            {
                if (manifestResourceStream != null)
                {
                    manifestResourceStream.Dispose();
                }
            }
        }

        public static void RP(string name)
        {
            // Read the embedded DLL:
            string text = CA.P(130620) + name;

            // Determine the path to write to:
            string sPath = Path.Combine(Path.GetTempPath(), name);


            using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text))
            {
                // flag means the temp copy must be written. It stays true when no file exists, and
                // is only cleared when an existing file is found, so that the comparison below
                // decides.
                bool flag = true;
                if (System.IO.File.Exists(sPath))
                {
                    flag = false;
                    using (FileStream fileStream = System.IO.File.OpenRead(sPath))
                    {
                        // A length mismatch settles the matter without reading. With equal lengths
                        // the loop compares byte by byte, and both streams return -1 together at
                        // the end.
                        if (manifestResourceStream.Length != fileStream.Length)
                        {
                            flag = true;
                        }
                        else
                        {
                            int num;
                            int num2;
                            do
                            {
                                num = manifestResourceStream.ReadByte();
                                num2 = fileStream.ReadByte();
                                if (num != num2)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            while (num >= 0 && num2 >= 0);
                        }
                    }

                    // A differing old copy is deleted first, so OpenWrite below, which does not
                    // truncate, writes a file that holds exactly the new bytes.
                    if (flag)
                    {
                        try
                        {
                            System.IO.File.Delete(sPath);
                        }
                        catch (Exception)
                        {
                            DialogResult dialogResult = MessageBox.Show(K, CA.P(130653) + name, CA.P(63266), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // Ends the process when the old copy can't be removed, so startup
                            // never goes on with a library that differs from the embedded one.
                            Process.GetCurrentProcess().Kill();
                        }

                        // The byte comparison moved the embedded stream forward; rewinding it
                        // makes the copy below start at its first byte.
                        long position = manifestResourceStream.Seek(0L, System.IO.SeekOrigin.Begin);
                    }
                }

                if (flag)
                {
                    // The whole resource is read in one Read call into an array sized from Length.
                    byte[] array = new byte[manifestResourceStream.Length];

                    int num = manifestResourceStream.Read(array, 0, array.Length);

                    FileStream fileStream2 = System.IO.File.OpenWrite(sPath);

                    fileStream2.Write(array, 0, array.Length);

                    fileStream2.Close();
                }

                // Loads the library now so later P/Invoke calls by file name find it already
                // in the process.
                IntPtr intPtr = YI.CP(sPath);
            }
        }


        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string text = args.Name;
            string text2;
            // Only the simple name before the first comma is kept. For an argument of the form
            // Name, Version=..., the file looked for is Name plus the suffix from CA.P(130694).
            text2 = text.Split(new char[]
            {
                ','
            }, 2)[0] + CA.P(130694);
            string text3 = System.IO.Path.Combine(System.IO.Path.GetTempPath(), text2);
            if (System.IO.File.Exists(text3))
            {
                return Assembly.LoadFile(text3);
            }
            // Returning null lets the runtime carry on with its own failure handling for that
            // assembly.
            return null;
        }

        private static void RunSplash()
        {
            // S is created on thread T and gets its message loop there, so its handle belongs to
            // T.
            S = VK.P();
            Application.Run(S);
        }

        public static bool QP()
        {
            if (S != null)
            {
                try
                {
                    System.Windows.Forms.Form form = S;
                    MethodInvoker methodInvoker = hideSplashInvoker ??
                                                  (hideSplashInvoker = new MethodInvoker(HideSplash));
                    // Invoke runs HideSplash on the splash thread. Any exception, for example when
                    // the splash is already gone, is ignored so that QP can be called from an
                    // error path.
                    object obj = form.Invoke(methodInvoker);
                }
                catch (Exception)
                {
                }
                // Once the splash is hidden, the main form is brought to the front if it is
                // showing.
                if (MainForm.LM.Visible)
                {
                    MainForm.LM.Activate();
                }
            }
            // Returns true in every case.
            return true;
        }
        private static void SetOwner(IWin32Window window, HandleRef owner)
        {
            // Index -8 is GWL_HWNDPARENT; on a top-level window it sets the owner, and an owned
            // window stays above its owner.
            YI.SetWindowLong(new HandleRef(window, window.Handle), -8, owner);
        }

        public static void EP(string fileName, string unusedValue, string firstOption, string thirdOption, string secondOption, string firstSetting, string secondSetting, string thirdSetting, string settingsFilePath, bool unusedFlag)
        {
            // N is set to true before rerunning, because a previous Run's finally block left it
            // false.
            YI.N = true;
            // Releases everything before the settings are replaced and Run starts over; Run calls
            // ReleaseResources again when it ends.
            ReleaseResources();
            RL.FP.WP = firstSetting;
            RL.FP.QP = secondSetting;
            RL.FP.VP = thirdSetting;
            string text = "";
            try
            {
                // A missing or unreadable settings file leaves text empty, so RL.FP.HP is then set
                // to an empty string.
                if (System.IO.File.Exists(settingsFilePath))
                {
                    text = System.IO.File.ReadAllText(settingsFilePath);
                }
            }
            catch (Exception)
            {
            }
            RL.FP.HP = text;

            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add(fileName);
            // The list order is always first, second, third, although the parameters are declared
            // first, third, second. Null or empty options are skipped. For example, options "a",
            // "" and "c" give [fileName, first format of "a", third format of "c"].
            if (firstOption != null)
            {
                if (firstOption.Length > 0)
                {
                    list.Add(string.Format(CA.P(130703), firstOption));
                }
            }

            if (secondOption != null)
            {
                if (secondOption.Length > 0)
                {
                    list.Add(string.Format(CA.P(130730), secondOption));
                }
            }

            if (thirdOption != null)
            {
                if (thirdOption.Length > 0)
                {
                    list.Add(string.Format(CA.P(130775), thirdOption));
                }
            }
            YI.Run(list.ToArray());
        }

        private static void ReleaseResources()
        {
            // These release calls run in a fixed order, and a forced garbage collection follows
            // them.
            MainForm.DM();
            HD.Q();
            ZM.EJ();
            A.AP.Q();
            RL.PP();
            A.DP.H();
            A.PP.MM();
            CC.TP();
            System.GC.Collect();
        }

        /// <summary>
        /// Windows Forms needs the entry thread to be single-threaded apartment; Main only forwards
        /// to Run.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) { Run(args); }

        [STAThread]
        private static void Run(string[] args)
        {
            XX.J.L(string.Format(CA.P(130826), H));
            XX.J.L(CA.P(130871));

            // Stored before parsing, so FP and PP show the raw arguments even if startup fails
            // later.
            YI.arguments = args;
            try
            {
                bool flag = false;
                string text = "";
                bool flag2 = false;
                string text2 = "";
                string dataFromFile = "";
                try
                {
                    System.Windows.Forms.Application.EnableVisualStyles();
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                }
                catch (Exception)
                {
                }
                // Each argument matches at most one case, tested in this order. Any argument that
                // matches none becomes dataFromFile, and the last such argument wins.
                string[] array = args;
                foreach (string text3 in array)
                {
                    // A language prefix keeps the rest of the argument as the language name and
                    // later sets DisallowLanguageChange.
                    if (text3.StartsWith(CA.P(130924), System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        text = text3.Substring(CA.P(130924).Length);
                        flag2 = true;
                    }
                    else if (text3.StartsWith(CA.P(130945), System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The value is the text between the first two double quotes: splitting
                        // prefix"data" on quotes gives [prefix, data, ""]. An argument with no
                        // quote has only one element, so [1] throws and the outer catch shows the
                        // error box.
                        string[] array2 = text3.Split(new char[]
                        {
                            '"'
                        });
                        dataFolder = array2[1];
                    }
                    else if (text3.StartsWith(CA.P(130988), System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] array3 = text3.Split(new char[]
                        {
                            '"'
                        });
                        text2 = array3[1];
                    }
                    else if (text3.Equals(CA.P(131025), System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        L = true;
                    }
                    else
                    {
                        dataFromFile = text3;
                    }
                }

                // The parsed values are written into HD.W.H between HD.W.K() and HD.W.N(); only
                // non-empty values replace what is there.
                HD.W.K();
                if (text.Length > 0)
                {
                    // The one language argument fills both CX and DX.
                    HD.W.H.CX = text;
                }
                if (text.Length > 0)
                {
                    HD.W.H.DX = text;
                }
                if (text2.Length > 0)
                {
                    HD.W.H.FX = text2;
                }
                if (dataFromFile.Length > 0)
                {
                    HD.W.H.TX = dataFromFile;
                }
                SelbeZo.UI.Dialogs.OptionsForm.DisallowLanguageChange = flag2;
                HD.W.N();

                PK.P();

                HD.W.K();
                HD.W.H.RX |= flag;
                try
                {
                    // The CultureInfo constructor throws for a name the system doesn't know. The
                    // name must also appear in the supported-language list, compared by exact,
                    // case-sensitive equality; otherwise InvalidDataException is thrown to reach
                    // the same catch.
                    new System.Globalization.CultureInfo(HD.W.H.DX);
                    bool flag3 = false;
                    using (System.Collections.Generic.IEnumerator<Melvera.Internationalization.Culture> enumerator = Melvera.Internationalization.ResourceManager.GetInstance().GetSupportedLanguages().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Melvera.Internationalization.Culture culture = enumerator.Current;
                            if (culture.Name == HD.W.H.DX)
                            {
                                flag3 = true;
                                break;
                            }
                        }
                    }
                    if (!flag3)
                    {
                        throw new System.IO.InvalidDataException();
                    }
                }
                catch (Exception)
                {
                    // Any failure above, including a null DX, replaces DX with the fallback name
                    // from CA.P(56836), which itself is not checked again.
                    HD.W.H.DX = CA.P(56836);
                }
                // From here on, resource lookups on this thread use the chosen UI culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(HD.W.H.DX);
                HD.W.PP(LJ.P);

                if (!L)
                {
                    T = new System.Threading.Thread(new System.Threading.ThreadStart(RunSplash));
                    // As a foreground thread, T would keep the process alive on its own, which is
                    // why the finally block aborts it.
                    T.IsBackground = false;
                    T.Start();
                    while (T.IsAlive && (S == null || !S.IsHandleCreated)) System.Threading.Thread.Sleep(10); // S is set on thread T: wait for it before SetOwner below
                }
                // The time taken by the setup calls below is measured so the splash stays up for
                // at least three seconds.
                DateTime now = DateTime.Now;
                A.AP.T();
                ZM.VJ.VX();
                if (S != null)
                {
                    System.Windows.Forms.Form splash = S;
                    // The main window's handle is read on this thread, which owns it; the splash is
                    // set on its own thread.
                    HandleRef owner = new HandleRef(MainForm.LM, MainForm.LM.Handle);
                    // The owner handle is taken on this thread, but SetOwner and Activate run on
                    // the splash thread through Invoke, because that thread owns the splash.
                    splash.Invoke(new MethodInvoker(delegate
                    {
                        SetOwner(splash, owner);
                        splash.Activate();
                    }));
                }
                // The suspend and resume pair lets the main form run any pending layout before it
                // is shown.
                MainForm.LM.SuspendLayout();
                MainForm.LM.ResumeLayout();

                TimeSpan timeSpan = DateTime.Now - now;
                if (!L)
                {
                    if (timeSpan.TotalSeconds < 3.0)
                    {
                        // If startup took 1.2 s, the sleep is 3000 - 1200 = 1800 ms; Max keeps the
                        // value from going below zero.
                        System.Threading.Thread.Sleep((int)System.Math.Max(0.0, (new System.TimeSpan(0, 0, 3) - timeSpan).TotalMilliseconds));
                    }
                }
                HD.W.PP(LJ.P);
                MainForm.LM.XS();
                // Blocks until the main form closes.
                Application.Run(MainForm.LM);
                if (S != null)
                {
                    System.Windows.Forms.Form form = S;

                    MethodInvoker closeInvoker;
                    if ((closeInvoker = closeSplashInvoker) == null)
                    {
                        closeInvoker = (closeSplashInvoker = new MethodInvoker(CloseSplash));
                    }

                    // Closing the splash on its own thread ends Application.Run in RunSplash, so
                    // thread T finishes.
                    object obj = form.Invoke(closeInvoker);
                }
                HD.W.N();
                ZM.VJ.VX();
            }
            catch (Exception ex)
            {
                // Hides the splash first so the error message box isn't covered by it.
                bool hidden = QP();

                DialogResult dialogResult = MessageBox.Show(K,
                    CA.P(131040) + ex.Message +
                    CA.P(131105) + ex.Source +
                    CA.P(131124) + ex.StackTrace +
                    CA.P(131153) + ex.Data
                );
            }
            finally
            {
                if (T != null && T.IsAlive)
                {
                    // Reached after both normal and failed runs; it ends a splash thread that is
                    // still running.
                    T.Abort();
                }
                running = false;
            }
            // Runs after the finally block whether or not an exception was caught, since the catch
            // does not rethrow.
            ReleaseResources();
        }

        private static void HideSplash()
        {
            // HideSplash and CloseSplash touch S directly, so they must run on thread T; QP and
            // Run call them through Invoke.
            S.Hide();
        }

        private static void CloseSplash()
        {
            S.Close();
        }

        /// <summary>
        /// LoadLibrary returns the module handle, or zero on failure; RP calls it with the path of
        /// the copy it just wrote.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr CP(string fileName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool SP(IntPtr module);

        [DllImport("kernel32", EntryPoint = "SetDllDirectory")]
        private static extern void SetDllDirectory(string path);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(HandleRef window, int index, HandleRef value);
    }
}
