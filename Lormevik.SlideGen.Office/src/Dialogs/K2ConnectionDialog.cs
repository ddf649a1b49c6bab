namespace Lormevik.SlideGen.Office.Dialogs
{
    using Lormevik.SlideGen.Dialogs;
    using Lormevik.SlideGen.Office.Properties;

    /// <summary>
    /// The K2 SmartObject connection dialog. The association dialog only creates and disposes it,
    /// so it holds no fields beyond its header.
    /// </summary>
    public class K2ConnectionDialog : DialogParent
    {
        public K2ConnectionDialog()
        {
            this.HeaderPictureBox.Image = Resources.SignIn_64;
            this.HeaderLabel.Text = "K2 connection";
            this.Text = "K2 connection";
        }
    }
}
