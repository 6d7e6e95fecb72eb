/*
 * Holds the text and its style for a note: colour, alignment, font, padding, border and shadow.
 * The font style and the string format are built from these fields when read. CopyData moves the
 * style from another instance and moves the text too unless only the attributes are being applied.
 */
using System.Drawing;
using BasicUtility;

namespace NoteEditEngine.Notes
{
    public class CNoteText
    {
        public string m_strText;
        public Color m_clrColor;
        public StringAlignment m_Alignment;
        public StringAlignment m_LineAlignment;
        public FontFamily m_fontFamily;
        public Area m_rcPadding;
        public float m_fFontSize;
        public bool m_bBold;
        public bool m_bItalic;
        public bool m_bUnderline;
        public bool m_bVertical;
        public CNoteTextShadow m_TextShadow { get; set; }

        public int m_nBorderWidth;
        public Color m_clrBorderColor;
        public NotePenDashType m_BorderDashType;

        /// <summary>
        /// Packs the three bools into FontStyle flags and unpacks them again: setting Bold |
        /// Underline turns on m_bBold and m_bUnderline and turns off m_bItalic. Strikeout is
        /// dropped, because no field stores it.
        /// </summary>
        public FontStyle m_fontStyle
        {
            get
            {
                FontStyle fontStyle = FontStyle.Regular;

                if (m_bBold) fontStyle |= FontStyle.Bold;
                if (m_bItalic) fontStyle |= FontStyle.Italic;
                if (m_bUnderline) fontStyle |= FontStyle.Underline;

                return fontStyle;
            }
            set
            {
                m_bBold = ((int)value & (int)FontStyle.Bold) > 0;
                m_bItalic = ((int)value & (int)FontStyle.Italic) > 0;
                m_bUnderline = ((int)value & (int)FontStyle.Underline) > 0;
            }
        }

        /// <summary>
        /// Each get builds a new StringFormat; vertical text also reads right to left, so the first
        /// column appears on the right.
        /// </summary>
        public StringFormat m_StringFormat
        {
            get
            {
                StringFormat stringFormat = new StringFormat();
                if (m_bVertical)
                {
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft |
                        StringFormatFlags.DirectionVertical;
                }
                stringFormat.Alignment = m_Alignment;
                stringFormat.LineAlignment = m_LineAlignment;
                return stringFormat;
            }
        }

        public CNoteText()
        {
            m_strText = "";
            m_clrColor = Color.Black;
            m_Alignment = StringAlignment.Center;
            m_LineAlignment = StringAlignment.Center;
            m_rcPadding = new Area(0,0,0,0);
            m_fFontSize = 16.0f;
            m_bBold = false;
            m_bItalic = false;
            m_bUnderline = false;
            m_bVertical = false;
            m_fontFamily = SystemFonts.DefaultFont.FontFamily;
            m_nBorderWidth = 0;
            m_clrBorderColor = Color.White;
            m_BorderDashType = NotePenDashType.Solid;

        }

        public void CopyData(CNoteText textSrc, bool bApplyAttribute = false )
        {
            // when only the attributes of an existing note are applied, the text is not copied.
            m_clrColor = textSrc.m_clrColor;
            m_Alignment = textSrc.m_Alignment;
            m_LineAlignment = textSrc.m_LineAlignment;
            m_fontFamily = textSrc.m_fontFamily;
            m_rcPadding = textSrc.m_rcPadding;
            m_fFontSize = textSrc.m_fFontSize;
            m_bBold = textSrc.m_bBold;
            m_bItalic = textSrc.m_bItalic;
            m_bUnderline = textSrc.m_bUnderline;
            m_bVertical = textSrc.m_bVertical;
            // The shadow is cloned, so changing the copy's shadow leaves the source's shadow as it
            // was.
            m_TextShadow = textSrc.m_TextShadow.Clone() as CNoteTextShadow;

            m_nBorderWidth = textSrc.m_nBorderWidth;
            m_clrBorderColor = textSrc.m_clrBorderColor;
            m_BorderDashType = textSrc.m_BorderDashType;

            if (!bApplyAttribute)
            {
                m_strText = textSrc.m_strText;
            }
        }
    }
}
