using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;

namespace A
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager(CA.P(75558), typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap Blinds
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75567), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Blinds_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75580), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap btn_TimelineImport
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75611), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Button_Base
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75648), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Button_Base_Inverse
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75671), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Calculation_Planes
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75710), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Calculation_Planes_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75747), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Calculation_Planes_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75790), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Check_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75841), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Check_On
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75860), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Check_Unknown
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75877), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Control_Group
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75904), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Control_Group_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75931), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Control_Group_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(75964), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Control_Group_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76005), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Copy
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(13073), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Copy_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76050), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Copy_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76065), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Delete
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76082), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Delete_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76095), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Delete_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76114), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Delete_Off_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76135), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Drop_Down_Button
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76162), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Dynamic_Scenes
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76195), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Dynamic_Scenes_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76224), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Dynamic_Scenes_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76259), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Edit_Group
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76302), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Edit_Group_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76323), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Edit_Group_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76358), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap EliLeni
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76397), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap EliLeni_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76412), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Facade
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(17915), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap FacadeBackground
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(54596), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap FacadeBackground_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76433), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap FacadeBackgroundsFolder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76484), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76531), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Help
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76544), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Help_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76553), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Information_Page
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76568), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Information_Page_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76601), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LCC_Gray
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76640), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LCC_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76657), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LCC_On
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76672), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LCC_RGB
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76685), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LCC_TunableWhite
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76700), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Lock_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76733), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Lock_On
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76750), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76765), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76800), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76833), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76872), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group_Off_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76913), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group_Off_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(76960), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Group_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77019), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77070), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77105), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77146), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single_Off_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77189), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single_Off_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77238), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Luminaires_Single_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77299), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Edit
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77352), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Edit_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77371), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Full
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77396), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Full_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77415), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Presentation
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77440), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Presentation_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77475), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Restore
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77516), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Mode_Restore_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77541), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap New_Lx_Project
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77572), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap New_Lx_Project_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77601), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap New_Project
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77636), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap New_Project_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77659), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Open_Project
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77688), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Open_Project_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77713), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Options
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77744), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Options_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77759), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Paste
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77780), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Paste_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77791), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Paste_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77808), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Paste_Off_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77827), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap PDF
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77852), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap PDF_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77859), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_End_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77872), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_End_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77907), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_End_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77944), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Next_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(77983), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Next_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78020), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Next_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78059), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Pause_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78100), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Pause_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78139), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Pause_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78180), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Play_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78223), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Play_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78260), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Play_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78299), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Prev_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78340), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Prev_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78377), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Prev_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78416), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Record_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78457), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Record_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78498), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Record_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78541), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Slider_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78586), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Slider_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78627), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Slider_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78670), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Start_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78715), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Start_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78754), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Start_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78795), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Stop_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78838), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Stop_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78875), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Player_Stop_RollOver
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78914), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap PointInsert_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78955), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap PointInsert_On
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(78986), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Print
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79015), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Print_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79026), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Radio_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79043), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Radio_On
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79062), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Welrifen_Logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79079), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap WelrifenPro
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79100), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap WelrifenPro_Cancel
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79117), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap WelrifenVivaldi_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79148), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap WelrifenVivaldi_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79179), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap WelrifenVivaldi_video_logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79210), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Room
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(17963), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Room_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79257), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Save_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(36342), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Save_Image_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79272), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Save_Project
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79299), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Save_Project_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79324), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Scroll_Button
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79355), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Scroll_Thumb_H_Background
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79382), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Scroll_Thumb_H_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79433), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Scroll_Thumb_V_Background
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79474), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Scroll_Thumb_V_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79525), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Slider
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79566), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Slider_Active
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79579), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Slider_Default
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79606), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Slider_Roll
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79635), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Start_Dali
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79658), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Start_Dali_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79679), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Start_Dali_Off
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79706), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Start_Dali_Off_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79735), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap State
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79770), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Static_Scenes
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79781), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Static_Scenes_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79808), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Static_Scenes_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79841), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(39585), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79882), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79895), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_Sequence
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79916), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_Sequence_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79941), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_Sequence_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(79972), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Sun_Shortcut
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80015), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Timeline
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80040), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Timeline_Functions
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80057), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Timeline_Load
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80094), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Timeline_Save
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80121), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Variant
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80148), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap View
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80163), resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap View_Folder
        {
            get
            {
                object obj2 = ResourceManager.GetObject(CA.P(80172), resourceCulture);
                return (Bitmap) obj2;
            }
        }
    }

    public sealed partial class DL : EventArgs
    {
        private int value;

        public DL(int value)
        {
            this.value = value;
        }

        public int Value
        {
            get
            {
                return value;
            }
        }
    }

    public sealed partial class CL : EventArgs
    {
        private int first;
        private int second;

        public CL(int first, int second)
        {
            this.first = first;
            this.second = second;
        }

        public int First
        {
            get
            {
                return first;
            }
        }

        public int Second
        {
            get
            {
                return second;
            }
        }
    }
}
