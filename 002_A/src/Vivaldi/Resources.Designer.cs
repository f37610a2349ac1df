using System;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using A;

namespace VIVALDI {
    using System;
    
    
    /// <summary>
    ///   A class implemented programmatically.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VIVALDI.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About VIVALDI.
        /// </summary>
        internal static string About_VIVALDI {
            get {
                return YZ.P().GetString("About_VIVALDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Calculation Plane.
        /// </summary>
        internal static string Add_All_Luminaires {
            get {
                return YZ.P().GetString("Add_All_Luminaires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Control Group.
        /// </summary>
        internal static string Add_To_Control_Group {
            get {
                return YZ.P().GetString("Add_To_Control_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Dynamic Scene.
        /// </summary>
        internal static string Add_To_Dynamic_Scene {
            get {
                return YZ.P().GetString("Add_To_Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To New Control Group.
        /// </summary>
        internal static string Add_To_New_Control_Group {
            get {
                return YZ.P().GetString("Add_To_New_Control_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To New Dynamic Scene.
        /// </summary>
        internal static string Add_To_New_Dynamic_Scene {
            get {
                return YZ.P().GetString("Add_To_New_Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To New Static Scene.
        /// </summary>
        internal static string Add_To_New_Static_Scene {
            get {
                return YZ.P().GetString("Add_To_New_Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Scene.
        /// </summary>
        internal static string Add_To_Scene {
            get {
                return YZ.P().GetString("Add_To_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Static Scene.
        /// </summary>
        internal static string Add_To_Static_Scene {
            get {
                return YZ.P().GetString("Add_To_Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculation Plane.
        /// </summary>
        internal static string Calculation_Plane {
            get {
                return YZ.P().GetString("Calculation_Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculation Plane ....
        /// </summary>
        internal static string Calculation_Plane_Menu {
            get {
                return YZ.P().GetString("Calculation_Plane_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculation Planes Folder ....
        /// </summary>
        internal static string Calculation_Planes_Folder_Menu {
            get {
                return YZ.P().GetString("Calculation_Planes_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check For Updates.
        /// </summary>
        internal static string Check_for_Updates {
            get {
                return YZ.P().GetString("Check_for_Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration 1.
        /// </summary>
        internal static string Config_1 {
            get {
                return YZ.P().GetString("Config_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration N.
        /// </summary>
        internal static string Config_N {
            get {
                return YZ.P().GetString("Config_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Group.
        /// </summary>
        internal static string Control_Group {
            get {
                return YZ.P().GetString("Control_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Group ....
        /// </summary>
        internal static string Control_Group_Menu {
            get {
                return YZ.P().GetString("Control_Group_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Groups Folder ....
        /// </summary>
        internal static string Control_Groups_Folder_Menu {
            get {
                return YZ.P().GetString("Control_Groups_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Panel.
        /// </summary>
        internal static string Control_Panel {
            get {
                return YZ.P().GetString("Control_Panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To LX Panel Project.
        /// </summary>
        internal static string Convert_To_LX_Panel_Project {
            get {
                return YZ.P().GetString("Convert_To_LX_Panel_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string Copy {
            get {
                return YZ.P().GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Luminaire Properties.
        /// </summary>
        internal static string Copy_Luminaire_Properties {
            get {
                return YZ.P().GetString("Copy_Luminaire_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Dynamic Scene.
        /// </summary>
        internal static string Create_Dynamic_Scene {
            get {
                return YZ.P().GetString("Create_Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Static Scene.
        /// </summary>
        internal static string Create_Static_Scene {
            get {
                return YZ.P().GetString("Create_Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daylight.
        /// </summary>
        internal static string Daylight {
            get {
                return YZ.P().GetString("Daylight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daylight ....
        /// </summary>
        internal static string Daylight_Element_Menu {
            get {
                return YZ.P().GetString("Daylight_Element_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daylight Folder ....
        /// </summary>
        internal static string Daylight_Folder_Menu {
            get {
                return YZ.P().GetString("Daylight_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Light Profile.
        /// </summary>
        internal static string Daylight_Sequence {
            get {
                return YZ.P().GetString("Daylight_Sequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Light Profile ....
        /// </summary>
        internal static string Daylight_Sequence_Menu {
            get {
                return YZ.P().GetString("Daylight_Sequence_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daylight Element.
        /// </summary>
        internal static string Daylight_Time_Element {
            get {
                return YZ.P().GetString("Daylight_Time_Element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define Active Region.
        /// </summary>
        internal static string Define_Active_Region {
            get {
                return YZ.P().GetString("Define_Active_Region", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string Delete {
            get {
                return YZ.P().GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Measurement Point.
        /// </summary>
        internal static string Delete_Point {
            get {
                return YZ.P().GetString("Delete_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate.
        /// </summary>
        internal static string Duplicate {
            get {
                return YZ.P().GetString("Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Scene.
        /// </summary>
        internal static string Dynamic_Scene {
            get {
                return YZ.P().GetString("Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Scene ....
        /// </summary>
        internal static string Dynamic_Scene_Menu {
            get {
                return YZ.P().GetString("Dynamic_Scene_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Scene....
        /// </summary>
        internal static string Dynamic_Scene1 {
            get {
                return YZ.P().GetString("Dynamic_Scene1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Scenes Folder ....
        /// </summary>
        internal static string Dynamic_Scenes_Folder_Menu {
            get {
                return YZ.P().GetString("Dynamic_Scenes_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string Edit {
            get {
                return YZ.P().GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Mode.
        /// </summary>
        internal static string Edit_Mode {
            get {
                return YZ.P().GetString("Edit_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELI Definition Mode.
        /// </summary>
        internal static string ELI_Definition_Mode {
            get {
                return YZ.P().GetString("ELI_Definition_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELI/LENI Data Sheet.
        /// </summary>
        internal static string ELI_LENI_Data_Sheet {
            get {
                return YZ.P().GetString("ELI_LENI_Data_Sheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open ELI/LENI Project Recorder.
        /// </summary>
        internal static string ELI_LENI_Project_export {
            get {
                return YZ.P().GetString("ELI_LENI_Project_export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import ELI/LENI Project Record.
        /// </summary>
        internal static string ELI_LENI_Project_import {
            get {
                return YZ.P().GetString("ELI_LENI_Project_import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New ELI/LENI Stamp.
        /// </summary>
        internal static string ELI_LENI_Stamp {
            get {
                return YZ.P().GetString("ELI_LENI_Stamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open ELI/LENI Requirements Evaluation.
        /// </summary>
        internal static string ELI_Requirements_Evaluation {
            get {
                return YZ.P().GetString("ELI_Requirements_Evaluation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _End.
        /// </summary>
        internal static string End {
            get {
                return YZ.P().GetString("End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electric Energy Chart.
        /// </summary>
        internal static string Energy_Chart {
            get {
                return YZ.P().GetString("Energy_Chart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electric Energy Consumption.
        /// </summary>
        internal static string Energy_Consumption {
            get {
                return YZ.P().GetString("Energy_Consumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electric Energy Requirements Reference Chart.
        /// </summary>
        internal static string Energy_Requirement_Chart {
            get {
                return YZ.P().GetString("Energy_Requirement_Chart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exchange All Luminaires.
        /// </summary>
        internal static string Exchange_All_Luminaires {
            get {
                return YZ.P().GetString("Exchange_All_Luminaires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string Exit {
            get {
                return YZ.P().GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expert Mode.
        /// </summary>
        internal static string Expert_Mode {
            get {
                return YZ.P().GetString("Expert_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extras.
        /// </summary>
        internal static string Extras {
            get {
                return YZ.P().GetString("Extras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extras Main Menu.
        /// </summary>
        internal static string Extras_Main_Menu {
            get {
                return YZ.P().GetString("Extras_Main_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extras....
        /// </summary>
        internal static string Extras1 {
            get {
                return YZ.P().GetString("Extras1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        internal static string File {
            get {
                return YZ.P().GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Screen Presentation View.
        /// </summary>
        internal static string Full_Screen_Presentation_View {
            get {
                return YZ.P().GetString("Full_Screen_Presentation_View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to #.
        /// </summary>
        internal static string Go_to {
            get {
                return YZ.P().GetString("Go_to", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string Help {
            get {
                return YZ.P().GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Humanergy Balance.
        /// </summary>
        internal static string Humanergy_Balance {
            get {
                return YZ.P().GetString("Humanergy_Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert.
        /// </summary>
        internal static string Insert {
            get {
                return YZ.P().GetString("Insert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Insert Calculation Plane.
        /// </summary>
        internal static string Insert_Calculation_Plane {
            get {
                return YZ.P().GetString("Insert_Calculation_Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Control Group.
        /// </summary>
        internal static string Insert_Control_Group {
            get {
                return YZ.P().GetString("Insert_Control_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Day Light Profile.
        /// </summary>
        internal static string Insert_Daylight_Sequence {
            get {
                return YZ.P().GetString("Insert_Daylight_Sequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Daylight Time Element.
        /// </summary>
        internal static string Insert_Daylight_Time_Element {
            get {
                return YZ.P().GetString("Insert_Daylight_Time_Element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Dynamic Scene.
        /// </summary>
        internal static string Insert_Dynamic_Scene {
            get {
                return YZ.P().GetString("Insert_Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Luminaire Group.
        /// </summary>
        internal static string Insert_Luminaire_Group {
            get {
                return YZ.P().GetString("Insert_Luminaire_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Non Visible Luminaire Group.
        /// </summary>
        internal static string Insert_Non_Visible_Luminaire_Group {
            get {
                return YZ.P().GetString("Insert_Non_Visible_Luminaire_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Non Visible Single Luminaire.
        /// </summary>
        internal static string Insert_Non_Visible_Single_Luminaire {
            get {
                return YZ.P().GetString("Insert_Non_Visible_Single_Luminaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Measurement Point.
        /// </summary>
        internal static string Insert_Point {
            get {
                return YZ.P().GetString("Insert_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Clone Room.
        /// </summary>
        internal static string Insert_Room {
            get {
                return YZ.P().GetString("Insert_Room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Standard Single Luminaire.
        /// </summary>
        internal static string Insert_Single_Luminaire {
            get {
                return YZ.P().GetString("Insert_Single_Luminaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert New Static Scene.
        /// </summary>
        internal static string Insert_Static_Scene {
            get {
                return YZ.P().GetString("Insert_Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Loop.
        /// </summary>
        internal static string Loop {
            get {
                return YZ.P().GetString("Loop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Luminaire.
        /// </summary>
        internal static string Luminaire {
            get {
                return YZ.P().GetString("Luminaire", resourceCulture);
            }
        }
        
        internal static string Luminaire_Group {
            get {
                return YZ.P().GetString("Luminaire_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Luminaire Menu.
        /// </summary>
        internal static string Luminaire_Menu {
            get {
                return YZ.P().GetString("Luminaire_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Luminaires Folder Menu.
        /// </summary>
        internal static string Luminaires_Folder_Menu {
            get {
                return YZ.P().GetString("Luminaires_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open LUXdimmer.
        /// </summary>
        internal static string Luxmate_Control {
            get {
                return YZ.P().GetString("Luxmate_Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main View.
        /// </summary>
        internal static string Main_View {
            get {
                return YZ.P().GetString("Main_View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Member Menu.
        /// </summary>
        internal static string Member_Menu {
            get {
                return YZ.P().GetString("Member_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiselect Luminaire Menu ....
        /// </summary>
        internal static string Multiselect_Luminaire_Menu {
            get {
                return YZ.P().GetString("Multiselect_Luminaire_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiselect Menu.
        /// </summary>
        internal static string Multiselect_Menu {
            get {
                return YZ.P().GetString("Multiselect_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiselect Scene Menu ....
        /// </summary>
        internal static string Multiselect_Scene_Menu {
            get {
                return YZ.P().GetString("Multiselect_Scene_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Dynamic Scene.
        /// </summary>
        internal static string New_Dynamic_Scene {
            get {
                return YZ.P().GetString("New_Dynamic_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New LX-Panel Project.
        /// </summary>
        internal static string New_LX_Panel_Project {
            get {
                return YZ.P().GetString("New_LX_Panel_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Project.
        /// </summary>
        internal static string New_Project {
            get {
                return YZ.P().GetString("New_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Static Scene.
        /// </summary>
        internal static string New_Static_Scene {
            get {
                return YZ.P().GetString("New_Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Keyframe.
        /// </summary>
        internal static string Next_Keyframe {
            get {
                return YZ.P().GetString("Next_Keyframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Step.
        /// </summary>
        internal static string Next_Step {
            get {
                return YZ.P().GetString("Next_Step", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non Visible Luminaire Group.
        /// </summary>
        internal static string Non_Visible_Luminaire_Group {
            get {
                return YZ.P().GetString("Non_Visible_Luminaire_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non Visible Single Luminaire.
        /// </summary>
        internal static string Non_Visible_Single_Luminaire {
            get {
                return YZ.P().GetString("Non_Visible_Single_Luminaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Project.
        /// </summary>
        internal static string Open_Project {
            get {
                return YZ.P().GetString("Open_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Style.
        /// </summary>
        internal static string Open_Style {
            get {
                return YZ.P().GetString("Open_Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        internal static string Options {
            get {
                return YZ.P().GetString("Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste On White Surface.
        /// </summary>
        internal static string Paste {
            get {
                return YZ.P().GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste Luminaire Properties.
        /// </summary>
        internal static string Paste_Luminaire_Properties {
            get {
                return YZ.P().GetString("Paste_Luminaire_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Photometric Evaluation.
        /// </summary>
        internal static string Photometric_Evaluation {
            get {
                return YZ.P().GetString("Photometric_Evaluation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play/Pause.
        /// </summary>
        internal static string PlayPause {
            get {
                return YZ.P().GetString("PlayPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu_Extras__reserved.
        /// </summary>
        internal static string PopupMenuTool1 {
            get {
                return YZ.P().GetString("PopupMenuTool1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Predicted Energy Requirement.
        /// </summary>
        internal static string Predicted_Energy_Requirement {
            get {
                return YZ.P().GetString("Predicted_Energy_Requirement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Presentation Mode.
        /// </summary>
        internal static string Presentation_Mode {
            get {
                return YZ.P().GetString("Presentation_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev Keyframe.
        /// </summary>
        internal static string Prev_Keyframe {
            get {
                return YZ.P().GetString("Prev_Keyframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev Step.
        /// </summary>
        internal static string Prev_Step {
            get {
                return YZ.P().GetString("Prev_Step", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        internal static string Project {
            get {
                return YZ.P().GetString("Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Properties.
        /// </summary>
        internal static string Project_Information {
            get {
                return YZ.P().GetString("Project_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project ....
        /// </summary>
        internal static string Project_Menu {
            get {
                return YZ.P().GetString("Project_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Projects.
        /// </summary>
        internal static string Recent_Projects {
            get {
                return YZ.P().GetString("Recent_Projects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Record.
        /// </summary>
        internal static string Record {
            get {
                return YZ.P().GetString("Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        internal static string Register {
            get {
                return YZ.P().GetString("Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Registration....
        /// </summary>
        internal static string Registration {
            get {
                return YZ.P().GetString("Registration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        internal static string Rename {
            get {
                return YZ.P().GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename ....
        /// </summary>
        internal static string Rename_acc_Filename {
            get {
                return YZ.P().GetString("Rename_acc_Filename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Luminaire ....
        /// </summary>
        internal static string Replace_Luminaire {
            get {
                return YZ.P().GetString("Replace_Luminaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Layout ....
        /// </summary>
        internal static string Restore_Layout {
            get {
                return YZ.P().GetString("Restore_Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Room.
        /// </summary>
        internal static string Room {
            get {
                return YZ.P().GetString("Room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Room....
        /// </summary>
        internal static string Room_Menu {
            get {
                return YZ.P().GetString("Room_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Current Config to File ....
        /// </summary>
        internal static string Save_Current_Config {
            get {
                return YZ.P().GetString("Save_Current_Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save ELI/LENI Stamp of current Layout.
        /// </summary>
        internal static string Save_ELI_LENI_Stamp {
            get {
                return YZ.P().GetString("Save_ELI_LENI_Stamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image.
        /// </summary>
        internal static string Save_Image {
            get {
                return YZ.P().GetString("Save_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Layout ....
        /// </summary>
        internal static string Save_Layout {
            get {
                return YZ.P().GetString("Save_Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Project.
        /// </summary>
        internal static string Save_Project {
            get {
                return YZ.P().GetString("Save_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Project As ....
        /// </summary>
        internal static string Save_Project_As {
            get {
                return YZ.P().GetString("Save_Project_As", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Program Options ....
        /// </summary>
        internal static string Show_Program_Options {
            get {
                return YZ.P().GetString("Show_Program_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Single Luminaire.
        /// </summary>
        internal static string Single_Luminaire {
            get {
                return YZ.P().GetString("Single_Luminaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Panel Configuration.
        /// </summary>
        internal static string Standard_Panel_Configuration {
            get {
                return YZ.P().GetString("Standard_Panel_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string Start {
            get {
                return YZ.P().GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start With Chart.
        /// </summary>
        internal static string Start_with_Chart {
            get {
                return YZ.P().GetString("Start_with_Chart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Scene.
        /// </summary>
        internal static string Static_Scene {
            get {
                return YZ.P().GetString("Static_Scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Scene ....
        /// </summary>
        internal static string Static_Scene_Menu {
            get {
                return YZ.P().GetString("Static_Scene_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Scene ....
        /// </summary>
        internal static string Static_Scene1 {
            get {
                return YZ.P().GetString("Static_Scene1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Scenes Folder ....
        /// </summary>
        internal static string Static_Scenes_Folder_Menu {
            get {
                return YZ.P().GetString("Static_Scenes_Folder_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string Stop {
            get {
                return YZ.P().GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeline_Editor.
        /// </summary>
        internal static string Timeline_Editor {
            get {
                return YZ.P().GetString("Timeline_Editor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Defined Panel Configuration.
        /// </summary>
        internal static string User_defined_Panel_Configuration {
            get {
                return YZ.P().GetString("User_defined_Panel_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string View {
            get {
                return YZ.P().GetString("View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Views_Panels .
        /// </summary>
        internal static string Views__Panels {
            get {
                return YZ.P().GetString("Views__Panels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        internal static string Window {
            get {
                return YZ.P().GetString("Window", resourceCulture);
            }
        }
    }
}
