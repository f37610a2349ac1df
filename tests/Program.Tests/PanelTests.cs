/*
 * Drives the property pages and the luminaire controller through their own event handlers, as a
 * user would, and then checks the project model. Private fields are read by reflection through
 * Get, and protected handlers such as OnEnter, OnLeave and OnKeyPress are raised through Raise.
 * SaveAndReopen round-trips the model through a ZipFile stream, so some assertions test what a
 * saved project keeps. Every test calls PP.JM.TX before and after it runs. The class sits in the
 * Core collection, so xUnit runs it one test at a time with the other classes of that collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using Infragistics.Win.UltraWinEditors;
using SelbeZo.Controls;
using SelbeZo.Data;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>The property pages and the luminaire controller, driven through their own handlers.</summary>
    [Collection("Core")]
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this call runs before every test and
        /// Dispose runs after it.
        /// </summary>
        public PanelTests()
        {
            PP.JM.TX();
        }

        public void Dispose()
        {
            PP.JM.TX();
        }

        /// <summary>
        /// Evaluated anew on every access; it is never cached. It takes the W of the first entry
        /// that PP.JM.SM(0, NodeType.Room) returns.
        /// </summary>
        private static int Room => PP.JM.SM(0, NodeType.Room)[0].W;

        private static T Get<T>(object owner, string field)
        {
            // Only the owner's runtime type is searched. Private fields declared on a base class
            // are not found with these flags, and a missing field makes GetField return null, so
            // GetValue throws.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Raises a control's event as the user's action does (OnLeave...).</summary>
        private static void Raise(object control, string onEvent)
        {
            // The lookup wants the overload taking exactly one EventArgs. Handlers with derived
            // argument types, such as OnKeyPress, need their own call, as TypeKeys makes.
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void TypeInto(Control editor, string text)
        {
            // The text is set before OnLeave so that the leave handler reads the new value.
            editor.Text = text;
            Raise(editor, "OnLeave");
        }

        /// <summary>Types the keys into the editor as the user does after clicking it (which selects its text), then leaves it.</summary>
        private static void TypeKeys(TextBox editor, string keys)
        {
            Raise(editor, "OnEnter");
            editor.SelectAll();
            // Each character goes through OnKeyPress separately, so the editor's own key handling
            // sees "0600" as four presses.
            foreach (char key in keys)
                editor.GetType().GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyPressEventArgs(key) });
            Raise(editor, "OnLeave");
        }

        /// <summary>Saves the project model as the program does and opens it again (the window's open completes it, PP.ND).</summary>
        private static void SaveAndReopen()
        {
            // The ZipFile is built with null. Save writes the current model, and the stream is
            // rewound to 0 so that Load reads from its start rather than its end.
            var file = new SelbeZo.Moduls.FileIO.ZipFile(null);
            using (var stream = new MemoryStream())
            {
                file.Save(stream);
                stream.Position = 0;
                file.Load(stream);
            }
            PP.JM.ND();
        }

        /// <summary>A luminaire of the room that is a light of the room's static scene.</summary>
        private static int Luminaire(NodeType type, out int scene)
        {
            int lum = PP.JM.NX(Room, type);
            scene = PP.JM.SM(Room, NodeType.StaticScene)[0].W;
            CC.RP.WP(scene, lum);
            return lum;
        }

        [Fact]
        public void ProjectInformationAndContactsAreSavedWithTheProject()
        {
            using (var page = new GeneralProperties())
            using (var contact = new ContactProperties())
            {
                // The general page edits node KL.F and the contacts page edits the address fields.
                // Both only take the typed text on leave, which TypeInto raises.
                page.InitializeControl(VirtualNodeType.Node, KL.F, 0);
                TypeInto(Get<Control>(page, "m_Text_Name"), "Harbour Bridge");
                TypeInto(Get<Control>(page, "m_Text_Description"), "Night lighting");
                // Setting DateTime alone is enough; no leave event is raised for the date.
                Get<UltraDateTimeEditor>(page, "m_DTDate").DateTime = new DateTime(2025, 6, 21, 12, 0, 0);
                contact.UpdateObjectProperties();
                TypeInto(Get<Control>(contact, "textBoxStreet"), "Quay 1");
                TypeInto(Get<Control>(contact, "textBoxEMail"), "port@example.org");

                // The assertions come after the save and reload, so they check what the project
                // file keeps, not just the in-memory model.
                SaveAndReopen();

                Assert.Equal("Harbour Bridge", PP.JM.XM(KL.F).O);
                Assert.Equal("Night lighting", PP.JM.XM(KL.F).K);
                Assert.Equal(new DateTime(2025, 6, 21, 12, 0, 0), PP.JM.IM.PP);
                Assert.Equal("Quay 1", PP.JM.IM.MP.Street);
                Assert.Equal("port@example.org", PP.JM.IM.MP.EMail);
            }
        }

        [Fact]
        public void LuminaireWithoutLightImageRenamedOnTheGeneralPage()
        {
            int lum = PP.JM.NX(Room, NodeType.LuminaireGroup);
            using (var page = new GeneralProperties())
            {
                // This group is never given a light image. The name is checked at once, without a
                // save.
                page.InitializeControl(VirtualNodeType.Node, lum, 0);
                TypeInto(Get<Control>(page, "m_Text_Name"), "Pier lights");
                Assert.Equal("Pier lights", PP.JM.XM(lum).O);
            }
        }

        [Fact]
        public void LocalPriceAndTariffsAreSavedWithTheProject()
        {
            using (var page = new LocalSettings())
            {
                page.LoadSettings(KL.F);
                // Left untouched (its row's end box entered and left), the page keeps the stored row
                // 00:00-24:00, which covers the week: no warning.
                TimeSpanPicker24h end = Get<TimeSpanPicker24h>(page, "tsp1");
                Raise(end, "OnEnter");
                Raise(end, "OnLeave");
                // No dialog may come up while the page is left with its stored row.
                Assert.Empty(DialogTests.Answering(() => Raise(page, "OnLeave")));
                // Exactly one period stays, and it ends at a full day (24:00).
                Assert.Equal(TimeSpan.FromDays(1), PP.JM.IM.RP.Periods.Single().End);

                Get<UltraCheckEditor>(page, "uCheckCostEfficientMode").Checked = true;
                Get<UltraNumericEditor>(page, "PowerHolidays").Value = 0.31;
                // A day and a night tariff that cover the whole week, the times typed over the row's
                // times (the first row holds 00:00:00-24:00) or into its empty boxes, with or without colons.
                Get<UltraNumericEditor>(page, "time0").Value = 0.3;
                // CM.All puts every weekday on the first row, and the second row below gets the
                // same.
                Get<WeekdaysController>(page, "weekdaysController_0").SelectedDays = CM.All;
                // The forms "0600", "22:00", "22" and "060000" together check typing with and
                // without colons, hour only, and with seconds.
                TypeKeys(Get<TimeSpanPicker24h>(page, "tsp0"), "0600");
                TypeKeys(Get<TimeSpanPicker24h>(page, "tsp1"), "22:00");
                Get<UltraNumericEditor>(page, "time1").Value = 0.1;
                Get<WeekdaysController>(page, "weekdaysController_1").SelectedDays = CM.All;
                TypeKeys(Get<TimeSpanPicker24h>(page, "tsp2"), "22");
                TypeKeys(Get<TimeSpanPicker24h>(page, "tsp3"), "060000");
                // Leaving the page commits both rows before the save.
                Raise(page, "OnLeave");

                SaveAndReopen();

                Assert.True(PP.JM.IM.IP.H);
                Assert.Equal(0.31f, PP.JM.IM.IP.Q);
                // The box cleared, the project takes the country's price again, whatever the options' own factor.
                bool ownFactor = HD.W.H.PL;
                // The option is set to true only around the uncheck and restored straight after,
                // so later tests see its earlier value.
                HD.W.H.PL = true;
                Get<UltraCheckEditor>(page, "uCheckCostEfficientMode").Checked = false;
                HD.W.H.PL = ownFactor;
                Assert.Equal(AP.SJ(), PP.JM.IM.IP.Q);
                // FormattableString.Invariant prints 0.3 with a dot whatever the thread culture.
                // The night row wraps past midnight, from 22:00 to 06:00.
                Assert.Equal(new[] { "0.3 All 06:00:00-22:00:00", "0.1 All 22:00:00-06:00:00" },
                    PP.JM.IM.RP.Periods.Select(p => FormattableString.Invariant($"{p.Value} {p.Weekdays} {p.Begin}-{p.End}")));
            }
        }

        [Fact]
        public void RoomSizeAndReflectionAreSavedWithTheProject()
        {
            using (var page = new RoomDetailsProperties())
            {
                // The page is bound to Room through QEP before any editor is set. The values then
                // reach the model without a leave event.
                page.QEP(Room);
                Get<UltraNumericEditor>(page, "bothFirstEditor").Value = 6.0;
                Get<UltraNumericEditor>(page, "bothSecondEditor").Value = 4.0;
                Get<UltraNumericEditor>(page, "wallEditor").Value = 3.0;
                Get<UltraNumericEditor>(page, "reflectionEditor").Value = 0.7;

                SaveAndReopen();

                W room = PP.JM.AM(Room);
                Assert.Equal(new[] { 6f, 4f, 3f, 0.7f }, new[] { room.HJ.Q, room.HJ.H, room.HJ.K, room.HJ.U });
                // GP is 24, which is 6 x 4 from the first two editors, and it must survive the
                // reload.
                Assert.Equal(24f, room.GP);
            }
        }

        [Fact]
        public void LuminaireGroupPowerFromThePowerPage()
        {
            int lum = PP.JM.NX(Room, NodeType.LuminaireGroup);
            using (var page = new PowerProperties())
            {
                // Three lamps of 1200 each: NC gives 3 x 1200 = 3600, and the page's full nominal
                // current editor shows the same figure.
                page.MJP(lum);
                Get<UltraNumericEditor>(page, "multiplierEditor").Value = 3.0;
                Get<UltraNumericEditor>(page, "lampFluxEditor").Value = 1200.0;
                Get<UltraNumericEditor>(page, "powerConsumptionEditor").Value = 40.0;

                MJ luminaire = PP.JM.TM(lum);
                Assert.Equal(new[] { 3f, 1200f, 40f, 3600f }, new[] { luminaire.FM.Count, luminaire.RJ, luminaire.TJ, PP.JM.NC(lum) });
                Assert.Equal(3600.0, Convert.ToDouble(Get<UltraNumericEditor>(page, "fullNominalCurrentEditor").Value));
            }
        }

        [Fact]
        public void SceneLightSwitchedOffAndDimmedFromTheControlPage()
        {
            int lum = Luminaire(NodeType.SingleLuminaire, out int scene);
            using (var page = new ControlProperties())
            {
                // The page is bound to the scene and the luminaire. The Active option and D then
                // reach the light found by FindDirect without any leave event.
                page.NXP(scene, lum);
                Get<UltraOptionSet>(page, "optionActive").Value = false;
                Get<NumericEditorEx>(page, "editorIntensity").D = 0.25f;

                PJ light = CC.RP.FindDirect(scene, lum);
                Assert.False(light.Enabled);
                Assert.Equal(0.25f, light.Intensity, 5);
            }
        }

        [Fact]
        public void ControlPanelControllerSetsTheSceneLightAndSendsTheLevels()
        {
            int lum = Luminaire(NodeType.SingleLuminaire, out int scene);
            // The type is set before the panel is built, so the controller makes editors for a
            // VirtualRGB light. Here index 3 is the intensity editor and index 0 is the first
            // colour channel.
            PP.JM.HC(lum, LuminaireType.VirtualRGB);
            using (var panel = new ControlPanel())
            {
                panel.CreateZoomlinePanel(scene);
                var controller = Get<Control>(panel, "sPnl").Controls.OfType<LuminaireController>().Single(c => c.RefId == lum);
                var channels = Get<System.Collections.Generic.List<IChannelEditor>>(controller, "m_Channels");
                var intensity = Get<NumericEditorEx>(channels[3], "NumericEditorEx1");
                // The window moves only enabled editors; a level typed above the maximum is held to 100 %.
                Assert.True(((Control)channels[3]).Enabled);
                intensity.CurrentValue = 9.99f;
                Assert.Equal(1f, CC.RP.FindDirect(scene, lum).Intensity, 5);
                // Sent is cleared after the clamp check, so only the three changes below are
                // listed, in the order they were made.
                Mediator.Instance.Sent.Clear();
                intensity.CurrentValue = 0.4f;
                Get<NumericEditorEx>(channels[0], "NumericEditorEx1").CurrentValue = 0.5f;
                // Unchecking the channel switch sends Enabled 0 and clears the light's Enabled
                // flag.
                Get<UltraCheckEditor>(controller, "m_LuminaireEnableChannels").Checked = false;

                PJ light = CC.RP.FindDirect(scene, lum);
                Assert.Equal(0.4f, light.Intensity, 5);
                Assert.Equal(0.5f, light.Color[0], 5);
                Assert.False(light.Enabled);
                Assert.Equal(new[] { $"{scene} {lum} Intensity 0.4", $"{scene} {lum} Color0 0.5", $"{scene} {lum} Enabled 0" }, Mediator.Instance.Sent);
            }
        }

        [Fact]
        public void ColourTemperatureShowsItsColourOnTheController()
        {
            int lum = Luminaire(NodeType.SingleLuminaire, out int scene);
            PP.JM.HC(lum, LuminaireType.TunableWhite);
            // The controller is built directly for the scene and the luminaire, without a panel.
            // Its first channel editor is the temperature editor of a TunableWhite light.
            using (var controller = new LuminaireController(scene, lum))
            {
                var temperature = Get<System.Collections.Generic.List<IChannelEditor>>(controller, "m_Channels")[0];
                Get<TemperatureNumericEditorEx>(temperature, "numericNumeric").fValue = 2750f;

                Assert.Equal(2750, CC.RP.FindDirect(scene, lum).ColorTemperature);
                // Half way between the 2700 K and 2800 K rows of the table.
                Assert.Equal(Color.FromArgb(255, 104, 26).ToArgb(), Get<Control>(controller, "m_LuminaireName").BackColor.ToArgb());
            }
        }

        [Fact]
        public void RgbwChannelsMixTheirColourFromTheEditorsLevels()
        {
            int lum = Luminaire(NodeType.SingleLuminaire, out int scene);
            PP.JM.HC(lum, LuminaireType.RGBW);
            using (var controller = new LuminaireController(scene, lum))
            {
                // An RGBW light gets a single channel editor here, which Single also asserts.
                var channel = Get<System.Collections.Generic.List<IChannelEditor>>(controller, "m_Channels").Single();
                Get<NumericEditorEx>(channel, "NumericEditorEx1").CurrentValue = 0.5f;

                Assert.Equal(0.5f, CC.RP.FindDirect(scene, lum).Values[0], 5);
                // 127 is 0.5 x 255 = 127.5 with the fraction dropped, in all three channels.
                Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), Get<Control>(controller, "m_LuminaireName").BackColor.ToArgb());
            }
        }

        [Fact]
        public void NewAddressRowsTakeTheLowestFreeAddresses()
        {
            int lum = PP.JM.NX(Room, NodeType.LuminaireGroup);
            using (var page = new AddressProperties())
            {
                // The group starts with one row of one channel. Its address is set to 1 and then
                // the row count to 3, each change committed by OnLeave.
                page.SetPropertyPanel(lum);
                var row = Get<System.Collections.IEnumerable>(page, "luminaireAddresses").Cast<object>().Single();
                var channel = Get<System.Collections.Generic.List<UltraNumericEditor>>(row, "ValueS").Single();
                channel.Value = 1;
                Raise(channel, "OnLeave");
                var rows = Get<UltraNumericEditor>(page, "NumChannel");
                rows.Value = 3;
                Raise(rows, "OnLeave");

                // The first row keeps 1. The two new rows take 0 and 2, the lowest addresses still
                // free once 1 is used.
                Assert.Equal(new[] { 1, 0, 2 }, PP.JM.TM(lum).FM.Select(r => r.P.Single().Address));
                Assert.Equal(3, Get<System.Collections.IEnumerable>(page, "luminaireAddresses").Cast<object>().Count());
            }
        }

        [Fact]
        public void RoomTimelineDaysAndEndTimeFromTheGeneralPage()
        {
            W room = PP.JM.AM(Room);
            // The start time is kept to prove that the end picker changes only W.
            TimeSpan start = room.XJ.T;
            using (var page = new GeneralProperties())
            {
                page.InitializeControl(VirtualNodeType.Node, Room, 0);
                var days = Get<TimeAndDaysDefinitions>(page, "p_TimeAndDaysDefinition");
                // Saturday is checked on top of the default weekdays, so S becomes Weekdays |
                // Saturday.
                Get<CheckBox>(Get<WeekdaysController>(days, "weekdaysController"), "saturdayCheck").Checked = true;
                Get<TimeSpanPicker24h>(days, "endTimePicker").TimeValue = TimeSpan.FromHours(21);

                Assert.Equal(CM.Weekdays | CM.Saturday, room.XJ.S);
                Assert.Equal(new[] { start, TimeSpan.FromHours(21) }, new[] { room.XJ.T, room.XJ.W });
            }
        }

        [Fact]
        public void TemplateOfOneLuminaireAppliedToAnother()
        {
            // The values set on first through YC, OC and HC must show on second after UC(first)
            // and PS(second).
            int first = PP.JM.NX(Room, NodeType.SingleLuminaire);
            int second = PP.JM.NX(Room, NodeType.SingleLuminaire);
            PP.JM.YC(first, 900f);
            PP.JM.OC(first, 12f);
            PP.JM.HC(first, LuminaireType.TunableWhite);
            PP.JM.UC(first);
            PP.JM.PS(second);
            MJ copy = PP.JM.TM(second);
            Assert.Equal(new object[] { 900f, 12f, LuminaireType.TunableWhite }, new object[] { copy.RJ, copy.TJ, copy.WJ });
        }
    }
}
