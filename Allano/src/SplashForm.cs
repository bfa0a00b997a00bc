/*
 * Borderless, topmost splash showing a resource image. Its DarkCyan background is the transparency
 * key, so it is not drawn. It opens centred on the screen or over a parent form.
 */
using System.Windows.Forms;

namespace Allano
{
    public partial class SplashForm : Form
    {
        public SplashForm()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        public SplashForm(Form parent)
        {
            InitializeComponent();
            if (parent != null)
            {
                this.StartPosition = FormStartPosition.Manual;
                // Centres the splash over the parent. For example, a parent at (200,100) sized
                // 800×600 and a 100×100 splash give (200+400−50, 100+300−50) = (550, 350).
                this.Location = new System.Drawing.Point(
                        parent.Location.X + parent.Width / 2 - this.Width / 2,
                        parent.Location.Y + parent.Height / 2 - this.Height / 2);
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }
        public void CloseSplashForm()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
            // The label image is disposed only after Close has run.
            if (label1.Image != null) { label1.Image.Dispose(); }
        }
    }
}
