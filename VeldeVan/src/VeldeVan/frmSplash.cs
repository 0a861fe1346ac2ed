/*
 * Builds, entirely in code, a borderless black 320x120 window that is centred on screen and kept
 * out of the taskbar. A label fills it and shows the program name in white bold text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VeldeVan
{
    // 起動中に表示するスプラッシュ
    public class frmSplash : Form
    {
        public frmSplash()
        {
            Label lblTitle = new Label();
            lblTitle.Dock = DockStyle.Fill;
            // The label reuses the form's font family, so only the size (24 points) and the weight
            // change.
            lblTitle.Font = new Font(this.Font.FontFamily, 24, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Text = "VeldeVan";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(320, 120);
            this.Controls.Add(lblTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VeldeVan";
        }
    }
}
