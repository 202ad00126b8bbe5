// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here), built on standard WinForms:
// XtraForm is a Form, SimpleButton a Button, LabelControl a Label and CheckEdit a CheckBox.
using System.ComponentModel;
using System.Text.RegularExpressions;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Where the image sits beside the text: the first word is the side, the second the alignment along it.</summary>
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LineLocation { Default, Left, Right, Top, Bottom, Center }

    /// <summary>A Form whose Appearance.BackColor and IconOptions.Image are applied to it.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject(ApplyAppearance);
            IconOptions = new FormIconOptions(ApplyIcon);
        }

        public AppearanceObject Appearance { get; }
        public FormIconOptions IconOptions { get; }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
                BackColor = Appearance.BackColor;
        }

        void ApplyIcon()
        {
            if (IconOptions.Image == null)
                return;
            try
            {
                using var bitmap = new Bitmap(IconOptions.Image, 32, 32);
                Icon = Icon.FromHandle(bitmap.GetHicon());
            }
            catch (Exception)
            {
                // The window keeps its default icon where the platform can't make one from a bitmap.
            }
        }
    }

    public class FormIconOptions
    {
        readonly Action changed;
        Image image;
        internal FormIconOptions(Action changed) { this.changed = changed; }

        public Image Image { get => image; set { image = value; changed(); } }
    }

    /// <summary>A Button showing ImageOptions.Image at the place that ImageOptions asks for.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(ApplyImage);
        }

        public SimpleButtonImageOptions ImageOptions { get; }

        void ApplyImage()
        {
            var o = ImageOptions;
            Image = o.Image;
            TextAlign = ContentAlignment.MiddleCenter;
            if (o.ImageToTextAlignment != ImageAlignToText.None)
            {
                string name = o.ImageToTextAlignment.ToString();
                // Only the side in the name is used here, so LeftTop, LeftCenter and LeftBottom
                // all lay out the same way, whereas DevExpress aligns the image with the top,
                // centre or bottom of the text.
                ImageAlign = ContentAlignment.MiddleCenter;
                if (name.StartsWith("Left"))
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                else if (name.StartsWith("Right"))
                    TextImageRelation = TextImageRelation.TextBeforeImage;
                else if (name.StartsWith("Top"))
                    TextImageRelation = TextImageRelation.ImageAboveText;
                else
                {
                    // Image under the text: placed apart (Mono lays TextAboveImage out past the bottom edge).
                    TextImageRelation = TextImageRelation.Overlay;
                    ImageAlign = ContentAlignment.BottomCenter;
                }
                return;
            }
            // The corner values are folded into centre placements in this stub: the top corners go
            // top-centre and the bottom corners go bottom-centre. MiddleLeft and any other value
            // go to the left, whereas DevExpress puts the image at the named corner.
            switch (o.Location)
            {
                case ImageLocation.TopLeft: case ImageLocation.TopCenter: case ImageLocation.TopRight:
                    TextImageRelation = TextImageRelation.ImageAboveText; ImageAlign = ContentAlignment.TopCenter; break;
                case ImageLocation.BottomLeft: case ImageLocation.BottomCenter: case ImageLocation.BottomRight:
                    TextImageRelation = TextImageRelation.Overlay; ImageAlign = ContentAlignment.BottomCenter; break;
                case ImageLocation.MiddleRight:
                    TextImageRelation = TextImageRelation.TextBeforeImage; ImageAlign = ContentAlignment.MiddleRight; break;
                case ImageLocation.MiddleCenter:
                    TextImageRelation = TextImageRelation.Overlay; ImageAlign = ContentAlignment.MiddleCenter; break;
                default:
                    TextImageRelation = TextImageRelation.ImageBeforeText; ImageAlign = ContentAlignment.MiddleLeft; break;
            }
        }
    }

    public class SimpleButtonImageOptions
    {
        readonly Action changed;
        Image image;
        ImageLocation location;
        ImageAlignToText imageToTextAlignment;
        internal SimpleButtonImageOptions(Action changed) { this.changed = changed; }

        public Image Image { get => image; set { image = value; changed(); } }
        public ImageLocation Location { get => location; set { location = value; changed(); } }
        public ImageAlignToText ImageToTextAlignment { get => imageToTextAlignment; set { imageToTextAlignment = value; changed(); } }
        /// <summary>Kept only: the stand-in shows bitmaps, not vector images.</summary>
        public Size SvgImageSize { get; set; }
    }

    /// <summary>
    /// A Label with Appearance (font, colour, text options) applied, AutoSizeMode, and AllowHtmlString,
    /// which drops the tags (such as &lt;b&gt;) from the text shown.
    /// </summary>
    public class LabelControl : Label
    {
        string rawText;
        bool allowHtmlString;
        LabelAutoSizeMode autoSizeMode;
        bool fitting;

        public LabelControl()
        {
            Appearance = new AppearanceObject(ApplyAppearance);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public bool AllowHtmlString
        {
            get => allowHtmlString;
            set { rawText ??= base.Text; allowHtmlString = value; base.Text = Shown(rawText); }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        /// <summary>Kept only: no line is drawn.</summary>
        public LineLocation LineLocation { get; set; }

        /// <summary>Setting keeps the text as given; the text shown (and read back) has its tags dropped when AllowHtmlString is on.</summary>
        public override string Text
        {
            get => base.Text;
            set { rawText = value ?? ""; base.Text = Shown(rawText); }
        }

        string Shown(string text)
        {
            if (!allowHtmlString || string.IsNullOrEmpty(text))
                return text;
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
        }

        void ApplyAppearance()
        {
            var a = Appearance;
            if (a.Options.UseFont && a.Font != null) Font = a.Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) BackColor = a.BackColor;
            if (a.Options.UseTextOptions) TextAlign = a.TextOptions.ToContentAlignment(TextAlign);
        }

        /// <summary>Vertical mode: the width stays, the height grows to fit the wrapped text.</summary>
        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || fitting || Width <= 0)
                return;
            fitting = true;
            try
            {
                var needed = TextRenderer.MeasureText(base.Text ?? "", Font,
                    new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
                int height = needed.Height + Padding.Vertical;
                // In this stub the label only ever grows to fit its wrapped text. DevExpress's
                // Vertical mode sets the height to fit the text, so there a label also shrinks
                // when its text gets shorter.
                if (height > Height)
                    Height = height;
            }
            finally { fitting = false; }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }
    }

    /// <summary>A CheckBox whose Properties.Caption is its text and whose ToolTip is shown on hover.</summary>
    public class CheckEdit : CheckBox
    {
        System.Windows.Forms.ToolTip toolTip;
        string toolTipText;

        public CheckEdit()
        {
            Properties = new CheckEditProperties(ApplyProperties);
        }

        public CheckEditProperties Properties { get; }

        public string ToolTip
        {
            get => toolTipText;
            set
            {
                toolTipText = value;
                toolTip ??= new System.Windows.Forms.ToolTip();
                toolTip.SetToolTip(this, value);
            }
        }

        void ApplyProperties()
        {
            Text = Properties.Caption ?? "";
            var a = Properties.Appearance;
            if (a.Options.UseFont && a.Font != null) Font = a.Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) BackColor = a.BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class CheckEditProperties : ISupportInitialize
    {
        readonly Action changed;
        string caption;
        internal CheckEditProperties(Action changed)
        {
            this.changed = changed;
            Appearance = new AppearanceObject(changed);
        }

        public string Caption { get => caption; set { caption = value; changed(); } }
        public AppearanceObject Appearance { get; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() => changed();
    }
}
