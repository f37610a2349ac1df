using System.Windows.Forms;

using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// The images tab of the inspector (missing from the tree): lists the members of a luminaire
    /// or daylight folder and how many images each has.
    /// </summary>
    public class ImagesProperties : UserControl
    {
        private readonly ListBox list = new ListBox();

        public ImagesProperties()
        {
            list.Dock = DockStyle.Fill;
            Controls.Add(list);
        }

        public void clearImages()
        {
            list.Items.Clear();
        }

        public void FillPanel(int folderId, bool isDaylightFolder)
        {
            clearImages();
            foreach (KL node in PP.JM.DM(folderId))
            {
                int images;
                if (isDaylightFolder)
                {
                    YC sequence = PP.JM.YM(node.ID);
                    images = sequence != null ? sequence.Elements.Count : 0;
                }
                else
                {
                    MJ luminaire = PP.JM.TM(node.ID);
                    images = luminaire != null ? luminaire.NJ.Count : 0;
                }
                list.Items.Add(node.Name + " (" + images + ")");
            }
        }
    }
}
