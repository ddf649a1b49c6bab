using System;
using System.Windows.Forms;
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    public partial class ImageTagDialog : DialogParent
    {
        public int ImageWidth
        {
            get
            {
                // A blank or whitespace-only field reads as 0 instead of being parsed.
                if (this.WidthTextBox.Text.Trim() == string.Empty)
                    return 0;
                else
                    return int.Parse(this.WidthTextBox.Text);
            }
            set
            {
                this.WidthTextBox.Text = value.ToString();
            }
        }

        public int ImageHeight
        {
            get
            {
                // Same rule as ImageWidth: a blank field reads as 0.
                if (this.HeightTextBox.Text.Trim() == string.Empty)
                    return 0;
                else
                    return int.Parse(this.HeightTextBox.Text);
            }
            set
            {
                this.HeightTextBox.Text = value.ToString();
            }
        }

        public ImageTagDialog()
        {
            InitializeComponent();
            this.BannerPictureBox.Visible = false;
            
        }

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            // Writing the filtered text back raises TextChanged again only if the text actually
            // changed, so the handler settles after one extra pass.
            this.WidthTextBox.Text = CommonFunctions.RemoveStringCharacters(this.WidthTextBox.Text);
        }

        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            this.HeightTextBox.Text = CommonFunctions.RemoveStringCharacters(this.HeightTextBox.Text);
        }
    }
}
