// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here), built on standard WinForms:
// the alignment enums and a plain appearance object that the stand-in controls apply to their WinForms base.
namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>Which of the appearance's values are applied.</summary>
    public class AppearanceOptions
    {
        readonly Action changed;
        bool useFont, useForeColor, useBackColor, useTextOptions;
        internal AppearanceOptions(Action changed) { this.changed = changed; }

        public bool UseFont { get => useFont; set { useFont = value; changed(); } }
        public bool UseForeColor { get => useForeColor; set { useForeColor = value; changed(); } }
        public bool UseBackColor { get => useBackColor; set { useBackColor = value; changed(); } }
        public bool UseTextOptions { get => useTextOptions; set { useTextOptions = value; changed(); } }
    }

    /// <summary>Text alignment and wrapping of an appearance.</summary>
    public class TextOptions
    {
        readonly Action changed;
        HorzAlignment hAlignment;
        VertAlignment vAlignment;
        WordWrap wordWrap;
        internal TextOptions(Action changed) { this.changed = changed; }

        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; changed(); } }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; changed(); } }
        public WordWrap WordWrap { get => wordWrap; set { wordWrap = value; changed(); } }

        /// <summary>The WinForms alignment for these options; Default keeps the given one's part.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment current)
        {
            int col = current switch
            {
                ContentAlignment.TopLeft or ContentAlignment.MiddleLeft or ContentAlignment.BottomLeft => 0,
                ContentAlignment.TopCenter or ContentAlignment.MiddleCenter or ContentAlignment.BottomCenter => 1,
                _ => 2,
            };
            int row = current switch
            {
                ContentAlignment.TopLeft or ContentAlignment.TopCenter or ContentAlignment.TopRight => 0,
                ContentAlignment.MiddleLeft or ContentAlignment.MiddleCenter or ContentAlignment.MiddleRight => 1,
                _ => 2,
            };
            col = hAlignment switch { HorzAlignment.Near => 0, HorzAlignment.Center => 1, HorzAlignment.Far => 2, _ => col };
            row = vAlignment switch { VertAlignment.Top => 0, VertAlignment.Center => 1, VertAlignment.Bottom => 2, _ => row };
            ContentAlignment[,] table =
            {
                { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight },
                { ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight },
                { ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight },
            };
            return table[row, col];
        }
    }

    /// <summary>Font, colours and text options; setting a value also turns on its Use... option.</summary>
    public class AppearanceObject
    {
        readonly Action changed;
        Font font;
        Color foreColor, backColor;

        public AppearanceObject() : this(null) { }

        internal AppearanceObject(Action changed)
        {
            this.changed = changed ?? (() => { });
            Options = new AppearanceOptions(this.changed);
            TextOptions = new TextOptions(this.changed);
        }

        public Font Font { get => font; set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        /// <summary>
        /// As in DevExpress, assigning a colour switches its Use option on; in this stub, assigning
        /// Color.Empty switches it off.
        /// </summary>
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
    }
}
