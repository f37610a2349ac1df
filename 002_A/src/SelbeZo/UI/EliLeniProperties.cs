/*
 * Shows and edits two flags, IsFocus and IsDiffusion, that are stored on scene data, for either a
 * room node or a static or dynamic scene node. LoadScene sets the node, picks which panel is
 * visible, sets the title, and then fills either the two check boxes (scene) or the two combo
 * boxes that list the room's scenes (room). Control events write changes back through
 * Master.DataBase, and the database's SceneNameChanged and SceneSelectionChanged events refresh
 * the display. m_bOnLoading is raised around programmatic updates so the change handlers do not
 * write the values they just loaded back to the database.
 */
using SelbeZo.Data;
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace SelbeZo.UI
{
    public partial class EliLeniProperties : UserControl, ILocalizable
    {
        /// <summary>
        /// Node id set only by LoadScene; used as the key for Master.DataBase lookups and compared
        /// with event IDs.
        /// </summary>
        private int m_DataID;
        /// <summary>
        /// Decides the visible panel, the title and the branch each handler takes. A type that is
        /// neither a room nor a scene leaves panel visibility and the title as they were.
        /// </summary>
        private NodeType m_type;

        /// <summary>
        /// ロード中はtrue、EventHandlerを抑制したい場合に使う
        /// </summary>
        private bool m_bOnLoading;

        /// <summary>
        /// スムーサブルなスクロールバーを生成する
        /// </summary>
        private Smoother m_smootherForScrollBar;

        public EliLeniProperties()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it receives the panel, both scroll bars
            // and the corner label created there.
            m_smootherForScrollBar = new Smoother(this, contentPanel, this.horizontalScrollBar, this.verticalScrollBar, this.scrollCornerLabel);
            m_smootherForScrollBar.Step = 200;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only when SharedControl() returns false are the database events subscribed;
            // otherwise the panel does not refresh when another part of the program changes scene
            // names or selection.
            if (!GeneralFunc.SharedControl())
            {
                // 静的シーンまたはダイナミックシーン名変更時
                Master.DataBase.SceneNameChanged += new EventHandler<HEventArgs>( OnSceneNameChanged );

                // 静的シーン、ダイナミックシーンの選択状態が変更されたとき
                Master.DataBase.SceneSelectionChanged += new EventHandler<HEventArgs>( OnSceneSelectionChanged );
            }
        }

        /// <summary>
        /// シーン情報を再設定する
        /// </summary>
        public void LoadScene( int id )
        {
            m_DataID = id;
            // The type is read before anything else, because every step that follows branches on
            // it.
            m_type = Master.DataBase.Node( m_DataID ).Type;

            // 選択されているのが部屋
            if( m_type == NodeType.Room )
            {
                this.roomPanel.Visible = true;
                this.scenePanel.Visible = false;
            }
            // 選択されているのが静的シーンまたはダイナミックシーン
            else if( m_type == NodeType.StaticScene || m_type == NodeType.DynamicScene )
            {
                this.roomPanel.Visible = false;
                this.scenePanel.Visible = true;
            }

            // シーン名を更新
            SceneName();

            m_smootherForScrollBar.SetMargin( this.Margin.Top, true );

            // Without this flag, assigning Checked below would fire
            // ChangeStaticSceneFocus/Diffusion and write the loaded values straight back.
            m_bOnLoading = true;

            if( m_type == NodeType.StaticScene || m_type == NodeType.DynamicScene )
            {
                focusCheck.Checked = Master.DataBase.Scene( this.m_DataID  ).EliLeni.IsFocus;
                diffusionCheck.Checked = Master.DataBase.Scene( this.m_DataID  ).EliLeni.IsDiffusion;

                // The enabled state comes from separate database queries and does not depend on
                // the current checked values.
                focusCheck.Enabled = Master.DataBase.HasFocusCheckBoxScene( this.m_DataID );
                diffusionCheck.Enabled = Master.DataBase.HasDiffusionCheckBoxScene( this.m_DataID );
            }
            else if( m_type == NodeType.Room )
            {
                LoadRoomScenes();
            }

            m_bOnLoading = false;

            LoadModel();
        }

        /// <summary>
        /// シーン名を再設定する
        /// </summary>
        private void SceneName()
        {
            if(m_type == NodeType.Room)
            {
                titleLabel.Text = UAttribute.ScreenString( (int)UAttribute.STRING.ELI_LENI_ROOM_PROPERTIES );
                return;
            }

            if (m_type == NodeType.StaticScene || m_type == NodeType.DynamicScene)
            {
                titleLabel.Text = UAttribute.ScreenString( (int)UAttribute.STRING.ELI_LENI_STATIC_SCENE_PROPERTIES );
            }
        }

        private void LoadRoomScenes()
        {
            m_bOnLoading = true;

            diffusionSceneCombo.Items.Clear();
            focusSceneCombo.Items.Clear();

            // -1 means no scene has the flag, and then the combo Value is not assigned. If several
            // scenes have it, the last one visited wins, and static scenes are visited before
            // dynamic ones. For example, static 3 and 7 both IsFocus gives iFocus = 7.
            int iDiffusion = -1;
            int iFocus = -1;
            
            foreach (SceneItem sc in Master.DataBase.Scenes( m_DataID, NodeType.StaticScene ))
            {                
                // Items are keyed by scene Id, so a combo Value is a scene Id that is later
                // converted with Convert.ToInt32.
                diffusionSceneCombo.Items.Add( sc.Id, sc.Text );
                focusSceneCombo.Items.Add( sc.Id, sc.Text );

                if (Master.DataBase.Scene( sc.Id  )
                    .EliLeni.IsDiffusion)
                    iDiffusion = sc.Id;

                if (Master.DataBase.Scene( sc.Id  )
                    .EliLeni.IsFocus)
                    iFocus = sc.Id;
            }

            foreach (SceneItem sc in Master.DataBase.Scenes( m_DataID, NodeType.DynamicScene ))
            {
                diffusionSceneCombo.Items.Add( sc.Id, sc.Text );
                focusSceneCombo.Items.Add( sc.Id, sc.Text );

                if (Master.DataBase.Scene( sc.Id  )
                    .EliLeni.IsDiffusion)
                    iDiffusion = sc.Id;

                if (Master.DataBase.Scene( sc.Id  )
                    .EliLeni.IsFocus)
                    iFocus = sc.Id;
            }

            // Setting Value fires OnDiffusionSceneChanged, but the flag makes it return before
            // writing.
            if (iDiffusion >= 0)
                this.diffusionSceneCombo.Value = iDiffusion;

            if (iFocus >= 0)
                this.focusSceneCombo.Value = iFocus;

            m_bOnLoading = false;
        }

        private void LoadModel()
        {

        }

        /// <summary>
        /// 表示言語を再適用する
        /// </summary>
        public void ApplyLanguage()
        {
            this.SuspendLayout();
            LanguageManager.Apply(this);
            LoadModel();
            SceneName();
            this.ResumeLayout();
        }

        /// <summary>
        /// シーン名が変更されたときに呼ばれるEventHandler
        /// </summary>
        private void OnSceneNameChanged( object sender, HEventArgs e )
        {
            // Only an event whose ID equals this node reloads the room combos.
            if( m_DataID == e.ID )
            {
                LoadRoomScenes();
            }
        }

        /// <summary>
        /// 静的シーン、ダイナミックシーンの選択状態が変更されたときの
        /// イベントハンドラ
        /// </summary>
        private void OnSceneSelectionChanged( object sender, HEventArgs e )
        {
            // Raised before either branch, so both the check box updates and the combo reload skip
            // write-back.
            m_bOnLoading = true;

            if( m_DataID == e.ID )
            {
                SceneData sc = Master.DataBase.Scene( m_DataID );
                // If the scene lookup returns null, nothing is refreshed.
                if (sc != null)
                {
                    focusCheck.Checked = sc.EliLeni.IsFocus;
                    diffusionCheck.Checked = sc.EliLeni.IsDiffusion;

                    LoadModel();
                }
            }
            else if( m_type == NodeType.Room )
            {
                // On a room, a selection change on any other node rebuilds both combo lists, so
                // they show the current flag owners.
                LoadRoomScenes();
            }

            m_bOnLoading = false;
        }

        /// <summary>
        /// 静的シーン「照準点」チェックボックスのイベントハンドラ
        /// </summary>
        private void ChangeStaticSceneFocus( object s, EventArgs e )
        {
            // Skips programmatic changes; only a user toggle reaches the database.
            if( m_bOnLoading ) return;

            Master.DataBase.SetStaticSceneFocus(this.m_DataID, focusCheck.Checked);
        }

        /// <summary>
        /// 静的シーン「拡散」チェックボックスのイベントハンドラ
        /// </summary>
        private void ChangeStaticSceneDiffusion( object s, EventArgs e )
        {
            if( m_bOnLoading ) return;
            
            Master.DataBase.SetStaticSceneDiffusion(this.m_DataID, diffusionCheck.Checked);
        }

        /// <summary>
        /// 「拡散」シーンコンボボックスのイベントハンドラ
        /// </summary>
        private void OnDiffusionSceneChanged( object s, EventArgs e )
        {
            LoadModel();
            if( m_bOnLoading || diffusionSceneCombo.Value == null )return;
            // Writes only true, for the scene chosen in the combo, not for m_DataID.
            Master.DataBase.SetStaticSceneDiffusion(Convert.ToInt32(diffusionSceneCombo.Value), true);
        }
        
        /// <summary>
        /// 「照準点」シーンコンボボックスのイベントハンドラ
        /// </summary>
        private void OnFocusSceneChanged( object s, EventArgs e )
        {
            if( m_bOnLoading || focusSceneCombo.Value == null )return;
            Master.DataBase.SetStaticSceneFocus(Convert.ToInt32(focusSceneCombo.Value), true);
        }

        private void OnModelButtonClick( object s, EventArgs e )
        {
            // A room node calls AddObject_ELILENI; any other type calls SubtractionObject_ELILENI.
            if( this.m_type == NodeType.Room )
            {
                MainForm.DelegateList.AddObject_ELILENI();
            }
            else
            {
                MainForm.DelegateList.SubtractionObject_ELILENI();
            }
        }
    }
}
