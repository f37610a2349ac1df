/*
 * Drives the main window's dialogs in-process through reflection. Get reads private fields by
 * name, and Call runs private parameterless methods, rethrowing whatever they throw. Answering
 * starts a Windows Forms timer before it runs an action. A modal dialog pumps its own message
 * loop, so the timer's ticks still arrive while the action is blocked in ShowDialog, and each new
 * modal form can be filled in and closed from the tick handler. The constructor snapshots two
 * settings files, and Dispose writes them back, deletes any that were absent, repeats the two HD
 * calls and drops the city the options test added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using SelbeZo.Controls;
using SelbeZo.Data;
using SelbeZo.UI;
using SelbeZo.UI.Dialogs;
using Xunit;

namespace Program.Tests
{
    /// <summary>The settings (A.HD) and the main window are one per process: these tests run one at a time.</summary>
    [CollectionDefinition("Dialogs", DisableParallelization = true)]
    public class DialogCollection
    {
    }

    /// <summary>The options, panel configurations, help and licence dialogs as the main window opens them.</summary>
    [Collection("Dialogs")]
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// kept pairs with this array by index, so both must keep the same order.
        /// </summary>
        private readonly string[] files = { Path.Combine(YI.JP, "LightDirections.xml"), Path.Combine(YI.JP, "VisualExposureLevels.xml") };
        /// <summary>
        /// A null entry marks a file that did not exist when the test began.
        /// </summary>
        private readonly byte[][] kept;

        public DialogTests()
        {
            // xUnit builds a new instance for each fact, so every test takes its own snapshot and
            // Dispose restores what that test found.
            kept = files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
        }

        public void Dispose()
        {
            // A null snapshot means the file was absent at the start, so any file the test created
            // is deleted; otherwise the saved bytes overwrite it.
            for (int i = 0; i < files.Length; i++)
                if (kept[i] == null) File.Delete(files[i]); else File.WriteAllBytes(files[i], kept[i]);
            // The same pair of calls the options test begins with and later treats as its restart.
            HD.Q();
            HD.W.K();
            ((System.Collections.IDictionary)Get<object>(AP.LJ[HD.W.H.NX], "entries")).Remove("Leeds");
        }

        /// <summary>
        /// Only fields declared on the object's runtime type are found: a private field of a base
        /// class is not returned by this lookup.
        /// </summary>
        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string method)
        {
            try
            {
                // Type.EmptyTypes selects the parameterless overload when the name is overloaded.
                owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(owner, null);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps anything the method throws in TargetInvocationException; throwing
                // the inner one lets xUnit report the real exception type and message.
                throw e.InnerException;
            }
        }

        /// <summary>Runs the action; each modal window it opens is handed to answer, then closed. Gives the windows' types.</summary>
        internal static List<Type> Answering(Action action, Action<Form> answer = null)
        {
            // Windows of other tests (other threads, or left open before) are not this action's.
            var seen = new List<Form>();
            // Snapshot taken before the action starts, so forms already open are never answered or
            // closed.
            var before = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on the thread that created it, so the handler runs
            // inside whichever message loop is active, including a modal dialog's own.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // InvokeRequired drops forms owned by other threads, and Modal drops ordinary
                    // windows the action shows. ToList copies the matches, because closing a form
                    // changes OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Modal && !before.Contains(f) && !seen.Contains(f)).ToList())
                    {
                        // Recorded before answering, so a form still open at the next tick is not
                        // handed over a second time.
                        seen.Add(form);
                        answer?.Invoke(form);
                        // The answer may already have closed the form, for example by pressing its
                        // OK button.
                        if (form.Visible)
                            form.Close();
                    }
                };
                timer.Start();
                // Returns only after every modal dialog the action opened has closed; the using
                // block then disposes the timer, which stops it.
                action();
            }
            // Types come in the order the forms were found; the tests compare them as exact
            // arrays.
            return seen.Select(f => f.GetType()).ToList();
        }

        [Fact]
        public void OptionsChangedAreSavedAndReadBackAfterRestart()
        {
            HD.Q();
            HD.W.K();
            // A second city in the settings' country, to choose.
            AP.LJ[HD.W.H.NX].C(new AP.j("Leeds", 0.5f));
            // Show rather than ShowDialog keeps the form modeless, so the test sets its controls
            // directly on this thread.
            using (OptionsForm form = A.QV.P())
            {
                form.Show();
                UltraComboEditor city = Get<UltraComboEditor>(form, "comboCity");
                // Single throws unless the added city appears exactly once in the list.
                city.SelectedItem = city.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => (string)i.DataValue == "Leeds");
                Get<UltraComboEditor>(form, "comboImageFormat").SelectedIndex = 2;
                Get<UltraCheckEditor>(form, "checkPlayback").Checked = !HD.W.H.LX;
                // Read after the box was ticked. The final assertion holds only if the setting
                // stays unchanged until OK applies the dialog, so this equals the value just
                // ticked.
                bool playback = !HD.W.H.LX;
                UltraComboEditor currency = Get<UltraComboEditor>(form, "comboCurrency");
                currency.SelectedIndex = 2;
                Get<UltraComboEditor>(form, "comboCopyBehaviour").SelectedIndex = 1;
                Get<UltraNumericEditor>(form, "numericBaseRatePerYear").Value = 120.5;
                Get<UltraCheckEditor>(form, "checkEliLeniScaling").Checked = true;
                // 100 is entered, but 99 is expected after the save: the largest multiple of 3 not
                // above it, 33 × 3.
                Get<UltraNumericEditor>(form, "numericEditorMaxELValue").Value = 100;
                // A second tariff row, Saturday and Sunday from 6:00 to 9:00.
                Get<UltraNumericEditor>(form, "numericTariff2").Value = 0.25;
                // The second row's days, which come back below as CM.Weekend.
                Get<WeekdaysController>(form, "weekdaysController2").SelectedWeekday = SelbeZo.Utils.CalculationProperties.Weekday.Weekend;
                Get<TimeSpanPicker24h>(form, "timeFrom2").NullableTime = TimeSpan.FromHours(6);
                Get<TimeSpanPicker24h>(form, "timeTo2").NullableTime = TimeSpan.FromHours(9);
                // The room timeline's day moved before its stored start (08:00): 06:00 to 07:00.
                var day = Get<TimeAndDaysDefinitions>(Get<TimelineSettingsProperties>(form, "timelineSettings"), "uiTimeAndDaysCtrl");
                Get<TimeSpanPicker24h>(day, "startTimePicker").TimeValue = TimeSpan.FromHours(6);
                Get<TimeSpanPicker24h>(day, "endTimePicker").TimeValue = TimeSpan.FromHours(7);
                // The new image format asks for a restart.
                Answering(() => Get<UltraButton>(form, "buttonOK").PerformClick());
                // OK closes the dialog by itself; Answering only dealt with the restart question
                // that OK raised.
                Assert.False(form.Visible);

                // The exit saves; a restart builds the settings anew and loads them.
                HD.W.N();
                HD.Q();
                HD.W.K();
                A.GC settings = HD.W.H;
                Assert.Equal(playback, settings.LX);
                // The same index 2 the currency combo was set to.
                Assert.Equal(HD.W.GetCurrencies()[2], settings.HM);
                // Copy-behaviour index 1 comes back as CopyMode.Content.
                Assert.Equal(CopyMode.Content, settings.CM);
                // The double 120.5 is stored as a float; 120.5 is exact in binary, so equality
                // holds.
                Assert.Equal(120.5f, settings.CL);
                Assert.Equal(99, settings.XL); // a multiple of 3
                // The first tariff row plus the one filled in through the second row's controls.
                Assert.Equal(2, settings.LL.Count);
                QC tariff = settings.LL[1];
                // Comparing one tuple shows all five fields at once when any of them differs.
                Assert.Equal((0.25f, CM.Weekend, TimeSpan.FromHours(6), TimeSpan.FromHours(9), 2), (tariff.W, tariff.Q, tariff.H, tariff.O, tariff.Preset));
                var timeline = GlobalSettings.Instance.Defaults.RoomTimeline;
                // Both times were moved before the stored 08:00 start and are read back through
                // GlobalSettings rather than HD.
                Assert.Equal((TimeSpan.FromHours(6), TimeSpan.FromHours(7)), (timeline.StartOfDayOffset, timeline.EndOfDayOffset));

                // The dialog opened again shows the chosen city and image format.
                using (OptionsForm again = A.QV.P())
                {
                    again.Show();
                    Assert.Equal("Leeds", Get<UltraComboEditor>(again, "comboCity").SelectedItem.DataValue);
                    Assert.Equal(2, Get<UltraComboEditor>(again, "comboImageFormat").SelectedIndex);
                }
            }
        }

        [Fact]
        public void LanguageSwitchLocksTheLanguageChoice()
        {
            try
            {
                // Both states run in one test, so the static flag needs restoring only once, in
                // the finally block.
                foreach (bool locked in new[] { false, true })
                {
                    // As YI.Run sets it when the start has the language switch.
                    OptionsForm.DisallowLanguageChange = locked;
                    using (OptionsForm form = A.QV.P())
                    {
                        form.Show();
                        UltraComboEditor language = Get<UltraComboEditor>(form, "comboLanguage");
                        // The selected item carries the language from the settings, whether the
                        // choice is locked or not.
                        Assert.Equal(HD.W.H.DX, ((VC)language.SelectedItem.DataValue).J);
                        Assert.Equal(!locked, language.Enabled);
                    }
                }
            }
            finally
            {
                // The flag is static, so it would affect every later options form in the process;
                // it is reset even when an assertion fails.
                OptionsForm.DisallowLanguageChange = false;
            }
        }
        [Fact]
        public void PanelConfigurationIsSavedLoadedAndDeleted()
        {
            MainForm main = MainForm.Instance;
            UltraDockManager dock = Get<UltraDockManager>(main, "dockManager");
            // The first pane that is still open; First throws if every pane is closed.
            DockableControlPane pane = dock.ControlPanes.Cast<DockableControlPane>().First(p => !Get<bool>(p, "Closed"));
            // The name typed into the dialog plus the .macr extension, in the folder HD.W.O; the
            // finally block deletes the file whatever happens.
            string file = Path.Combine(HD.W.O, "DialogTest.macr");
            try
            {
                // Saved under the name typed into the configuration dialog.
                pane.Close();
                // SaveConfiguration opens the name dialog modally, so its text box and OK button
                // are driven from the timer.
                Answering(() => Call(main, "SaveConfiguration"), form =>
                {
                    Get<UltraTextEditor>(form, "ultraTextEditor_Name").Text = "DialogTest";
                    Get<UltraButton>(form, "ultraButton_Ok").PerformClick();
                });
                Assert.True(File.Exists(file));

                // The start lists it in its menu; chosen as display mode in the options, it is loaded.
                Call(main, "JoinPanelConfigurations");
                var menu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)main.ToolbarsManager.Tools[CA.P(17436)];
                Assert.Contains("DialogTest", menu.Tools.Select(t => t.SharedProps.Caption));
                // Its menu entry shows the pane again; the main panel's entries show the panel that fills the window.
                MethodInfo show = main.GetType().GetMethod("ShowDockedPane", BindingFlags.Instance | BindingFlags.NonPublic);
                // The main panel is shown first and the closed pane after it, so it is the pane's
                // own entry that reopens it.
                show.Invoke(main, new object[] { main.CX });
                show.Invoke(main, new object[] { pane.Control });
                Assert.False(Get<bool>(pane, "Closed"));
                using (OptionsForm options = A.QV.P())
                {
                    options.Show();
                    UltraComboEditor modes = Get<UltraComboEditor>(options, "comboDisplayMode");
                    // IndexOf gives -1 if the saved configuration is not offered as a display
                    // mode.
                    modes.SelectedIndex = modes.Items.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText).ToList().IndexOf("DialogTest");
                    Get<UltraButton>(options, "buttonOK").PerformClick();
                }
                // Loading the saved configuration closes the pane again, as it was when saved.
                Assert.Equal((DisplayMode.User, "DialogTest"), (HD.W.H.PM, HD.W.H.MM));
                Assert.True(Get<bool>(pane, "Closed"));
                // The built-in modes chosen in the options: presentation shows the view alone, edit the panes a reset
                // shows but the ELI ones.
                string[] Shown(int mode)
                {
                    using (OptionsForm options = A.QV.P())
                    {
                        options.Show();
                        Get<UltraComboEditor>(options, "comboDisplayMode").SelectedIndex = mode;
                        Get<UltraButton>(options, "buttonOK").PerformClick();
                    }
                    // Names of the panes left open after OK applies the chosen mode.
                    return dock.ControlPanes.Cast<DockableControlPane>().Where(p => !Get<bool>(p, "Closed")).Select(p => p.Control.Name).ToArray();
                }
                // Mode index 1 leaves no pane open.
                Assert.Empty(Shown(1));
                // Mode index 0 opens these eight panes, listed in the dock manager's order.
                Assert.Equal(new[] { "treePanel", "informationPanel", "controlPanel", "energyPanel", "evaluationPanel", "timelinePanel", "chartPanel", "outputPanel" }, Shown(0));

                // The delete dialog lists it by its name; its OK deletes the file.
                var listed = new List<string>();
                // HC opens the delete dialog modally; the answer records its list and then picks
                // the saved name.
                Answering(() => Call(main, "HC"), form =>
                {
                    UltraComboEditor list = Get<UltraComboEditor>(form, "ultraComboEditorConfigurations");
                    listed.AddRange(list.Items.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText));
                    list.SelectedIndex = listed.IndexOf("DialogTest");
                    Get<UltraButton>(form, "ultraButtonOk").PerformClick();
                });
                // The list is captured inside the answer while the dialog is open, and checked
                // here afterwards.
                Assert.Contains("DialogTest", listed);
                Assert.False(File.Exists(file));
            }
            finally
            {
                // File.Delete does not throw when the file is already gone. pane.Show reopens the
                // pane closed at the start, so later tests find the layout as it was.
                File.Delete(file);
                pane.Show();
            }
        }

        [Fact]
        public void HelpWithoutItsFileShowsTheNoHelpDialog()
        {
            // A precondition: the folder must be absent, or a different window would open.
            Assert.False(Directory.Exists(Path.Combine(YI.U, CA.P(76544))));
            // The action must open exactly one modal window, of type NoHelpDialog.
            Assert.Equal(new[] { typeof(NoHelpDialog) }, Answering(() => Call(MainForm.Instance, "RS")));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            string text = null;
            // The label's text is read inside the answer, while the About form is still open.
            Assert.Equal(new[] { typeof(About) }, Answering(() => Call(MainForm.Instance, "IS"), form => text = Get<UltraLabel>(form, "ultraLabel_Copyright07_08").Text));
            Assert.Contains(FX.P, text);
        }

        [Fact]
        public void ActivationIsRefused()
        {
            // AS opens exactly one modal window, the Register dialog, before the Activation form
            // is tested on its own.
            Assert.Equal(new[] { typeof(Register) }, Answering(() => Call(MainForm.Instance, "AS")));
            using (var form = new Activation())
            {
                form.Show();
                Assert.NotEmpty(Get<TextBox>(form, "infoTextBox").Text);
                // A code in the expected four-group shape, typed in for the dialog to check.
                Get<TextBox>(form, "codeTextBox").Text = "AAAA-BBBB-CCCC-DDDD";
                Get<UltraButton>(form, "activateButton").PerformClick();
                // The form stays open and DialogResult stays None, so the code was not accepted.
                Assert.True(form.Visible);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            Assert.False(File.Exists(Path.Combine(YI.JP, CA.P(109228))));
        }
    }
}
