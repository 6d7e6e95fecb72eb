/*
 * Rebuilds note objects from a project's XML. Each "object" child of the given element becomes one
 * CNoteObject subclass, chosen by its integer "type" attribute. Each note is filled first from the
 * attributes all notes share (timing, bounds, animation, shadow) and then from those of its own
 * kind, and is appended to one of four caller-supplied lists. Group objects recurse into the same
 * method with their own child list. Missing fonts and image files are reported through m_IProject,
 * which also marks the project dirty. Required attributes are parsed with Convert without checks,
 * so a missing or malformed one throws out of the whole call, and the lists keep only the notes
 * added before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NoteEditEngine.Notes;
using BasicUtility;

using System.Xml;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        /// <summary>
        /// Appends to the lists rather than clearing them, so the caller decides whether they start
        /// empty. strReferencePath goes to the media-based note constructors and
        /// strImageReferencePath to CNoteImage, which also uses it to find image files. bInitTheme
        /// set to true stops a font fallback from being reported to m_IProject. Each parsed note
        /// lands in exactly one of the four lists, or in none when it is skipped.
        /// </summary>
        public static void ParseXmlToNote(XmlElement nodeobjects, XmlDocument doc, List<CNoteObject> listNote, List<CNoteObject> listThemeBK, List<CNoteObject> listMainRole, List<CNoteObject> listTopMost, string strReferencePath, 
            string strImageReferencePath, string strXPath, bool bInitTheme)
        {
            XmlElement nodeobject;
            // The relative XPath "object" selects only direct children of nodeobjects, so objects
            // nested deeper, such as the members of a group, are reached only through the
            // recursive call for that group.
            XmlNodeList nodelist = nodeobjects.SelectNodes("object");

            for (int i = 0; i < nodelist.Count; i++)
            {
                // The cast assumes every selected node is an element, which holds because
                // SelectNodes("object") matches only element nodes named object.
                nodeobject = (XmlElement)nodelist.Item(i);

                CNoteObject note = null;
                // GetAttribute returns an empty string when "type" is absent, and Convert.ToInt32
                // throws FormatException on that, so every object element must carry a numeric
                // type. The integer codes are the stored format: changing a case number changes
                // which class reads existing files.
                switch (Convert.ToInt32(nodeobject.GetAttribute("type")))
                {
                    case 2 :
                        note = new CNoteRect(TypeOfNote.Rect);
                        break;
                    case 1 :
                        note = new CNoteLine(TypeOfNote.Line);
                        break;
                    case 0 :
                        note = new CNoteTextBox();
                        break;
                    case 3:
                        note = new CNoteEllipse(TypeOfNote.Ellipse);
                        break;
                    case 4:
                        note = new CNoteMosaic();
                        break;
                    case 5:
                        // Only image notes get the image reference path. The media notes below
                        // (codes 10 to 13) get strReferencePath, and the rest take no path.
                        note = new CNoteImage(strImageReferencePath);
                        break;
                    case 6:
                        note = new CNoteRoundedRect(TypeOfNote.RoundedRect);
                        break;
                    case 7:
                        note = new CNoteEllipseCallout();
                        break;
                    case 8:
                        note = new CNoteRectCallout();
                        break;
                    case 9:
                        note = new CNoteRoundedRectCallout();
                        break;
                    case 10:
                        note = new CNoteTeacher(strReferencePath);
                        break;
                    case 11:
                        note = new CNoteFsPlayer(strReferencePath);
                        break;
                    case 12:
                        note = new CNoteVideo(strReferencePath);
                        break;
                    case 13:
                        note = new CNoteVideoPlayer(strReferencePath);
                        break;
                    case 14:
                        note = new CNoteGrid();
                        break;
                    case 15:
                        note = new CNoteTriangle();
                        break;
                    case 16:
                        note = new CNoteBezier();
                        break;
                    case 17:
                        note = new CNoteGroup();
                        break;
                    case 18:
                        note = new CNoteRightTriangle();
                        break;
                    case 19:
                        note = new CNoteDiamond();
                        break;
                    case 20:
                        note = new CNotePentagon();
                        break;
                    case 21:
                        note = new CNoteParallelogram();
                        break;
                    case 22:
                        note = new CNoteEchelon();
                        break;
                    case 23:
                        note = new CNoteHexagon();
                        break;
                    case 24:
                        note = new CNoteEllipseArc(TypeOfNote.EllipseArc);
                        break;
                    case 25:
                        note = new CNoteRightArrow();
                        break;
                    case 26:
                        note = new CNoteDownArrow();
                        break;
                    case 27:
                        note = new CNoteFreeForm();
                        break;
                    case 28:
                        note = new CNotePen();
                        break;
                    case 29:
                        note = new CNoteHighLighter();
                        break;
                    case 30:
                        note = new CNoteFsGrid();
                        break;
                    case 31:
                        note = new CNoteTeacherGrid();
                        break;
                    // An unknown type code leaves note null, so the element is passed over without
                    // error and without any report.
                    default :
                        break;
                }

                // Everything below runs only for recognised types; a skipped element leaves no
                // trace in any list.
                if (note != null)
                {
                    // The start and end times are required for every note, and missing or
                    // non-numeric values throw.
                    note.m_nStartTime = Convert.ToInt32(nodeobject.GetAttribute("start"));
                    note.m_nEndTime = Convert.ToInt32(nodeobject.GetAttribute("end"));

                    // The file stores position plus size, while m_rcRect keeps edges, so right and
                    // bottom are derived from them. For left=10, top=20, width=100 and height=50
                    // the rect becomes left 10, top 20, right 110, bottom 70. left and top must be
                    // set first because the two sums read them.
                    note.m_rcRect.left = Convert.ToInt32(nodeobject.GetAttribute("left"));
                    note.m_rcRect.top = Convert.ToInt32(nodeobject.GetAttribute("top"));
                    note.m_rcRect.right = Convert.ToInt32(nodeobject.GetAttribute("width")) + note.m_rcRect.left;
                    note.m_rcRect.bottom = Convert.ToInt32(nodeobject.GetAttribute("height")) + note.m_rcRect.top;

                    // Crop is applied only when the note type implements ICroppable and the
                    // element has cropX. Once cropX is present, cropY, cropWidth and cropHeight
                    // must also be present, or Convert.ToSingle throws.
                    if (note is ICroppable && nodeobject.HasAttribute("cropX"))
                    {
                        (note as ICroppable).SetSavedCrop(
                            Convert.ToSingle(nodeobject.GetAttribute("cropX")),
                            Convert.ToSingle(nodeobject.GetAttribute("cropY")),
                            Convert.ToSingle(nodeobject.GetAttribute("cropWidth")),
                            Convert.ToSingle(nodeobject.GetAttribute("cropHeight")));
                    }

                    // All six animation attributes are required. The two kinds are cast to
                    // TypeOfNoteAni, and the durations and options are kept as plain integers.
                    note.m_StartAni = (TypeOfNoteAni)Convert.ToInt32(nodeobject.GetAttribute("startani"));
                    note.m_EndAni = (TypeOfNoteAni)Convert.ToInt32(nodeobject.GetAttribute("endani"));
                    note.m_nStartAniDuration = Convert.ToInt32(nodeobject.GetAttribute("startanidur"));
                    note.m_nEndAniDuration = Convert.ToInt32(nodeobject.GetAttribute("endanidur"));
                    note.m_nStartAniOption = Convert.ToInt32(nodeobject.GetAttribute("startanioption"));
                    note.m_nEndAniOption = Convert.ToInt32(nodeobject.GetAttribute("endanioption"));

                    // These four attributes are optional, and an absent one keeps whatever the
                    // constructor set. themeBK also decides below which list the note goes to.
                    if (nodeobject.HasAttribute("themeBK"))
                    {
                        note.m_bThemeBK = Convert.ToBoolean(nodeobject.GetAttribute("themeBK"));
                    }
                    if (nodeobject.HasAttribute("layout"))
                    {
                        note.m_bLayoutObj = Convert.ToBoolean(nodeobject.GetAttribute("layout"));
                    }
                    if (nodeobject.HasAttribute("pauseVideo"))
                    {
                        note.m_bPauseVideo = Convert.ToBoolean(nodeobject.GetAttribute("pauseVideo"));
                    }
                    if (nodeobject.HasAttribute("alias"))
                    {
                        note.m_strAlias = nodeobject.GetAttribute("alias");
                    }

                    String strShadow;

                    // Shadow is stored as "shadow" plus "shadowAttributes", a space-separated list
                    // of four decimal integers: colour as a signed ARGB value, horizontal offset,
                    // vertical offset and blur radius. For example "-16777216 3 3 5" gives opaque
                    // black (0xFF000000), offsets 3 and 3, and blur 5. Fewer than four parts
                    // throws IndexOutOfRangeException.
                    if (nodeobject.HasAttribute("shadow"))
                    {
                        note.m_Shadow.Visible = Convert.ToBoolean(nodeobject.GetAttribute("shadow"));

                        strShadow = nodeobject.GetAttribute("shadowAttributes");

                        string[] strshadowAttributes = strShadow.Split(' ');

                        note.m_Shadow.m_ShadowColor = Color.FromArgb(Convert.ToInt32(strshadowAttributes[0]));
                        note.m_Shadow.m_HorizontalOffset = Convert.ToInt32(strshadowAttributes[1]);
                        note.m_Shadow.m_VerticalOffset = Convert.ToInt32(strshadowAttributes[2]);
                        note.m_Shadow.m_BlurRadius = Convert.ToInt32(strshadowAttributes[3]);

                    }

                    // A "shadowInfo" child element is read after the attributes, so when both are
                    // present its values win. It is also the only source of m_Transparency.
                    if (nodeobject.SelectSingleNode("shadowInfo") != null)
                    {
                        XmlElement elementShadowInfo = nodeobject.SelectSingleNode("shadowInfo") as XmlElement;

                        note.m_Shadow.Visible = Convert.ToBoolean(elementShadowInfo.GetAttribute("shadowVisible"));
                        note.m_Shadow.m_HorizontalOffset = Convert.ToInt32(elementShadowInfo.GetAttribute("shadowHOffset"));
                        note.m_Shadow.m_VerticalOffset = Convert.ToInt32(elementShadowInfo.GetAttribute("shadowVOffset"));
                        note.m_Shadow.m_ShadowColor = Color.FromArgb(Convert.ToInt32(elementShadowInfo.GetAttribute("shadowColor")));
                        note.m_Shadow.m_BlurRadius = Convert.ToInt32(elementShadowInfo.GetAttribute("shadowBlurRadius"));
                        note.m_Shadow.m_Transparency = Convert.ToInt32(elementShadowInfo.GetAttribute("shadowTransparency"));
                    }

                    // Shape-derived notes read their border, fill, gradient, type-specific
                    // geometry, and optional text area. The type checks inside are independent
                    // ifs, so a note matching several of them runs each block that applies.
                    if (note is CNoteShape)
                    {
                        CNoteShape nsNoteShape = (CNoteShape)note;

                        // The border string is "<width>px <dash> <hex colour>", split on single
                        // spaces. For "3px <dash> ff0000ff" the width is 3, the dash token goes to
                        // NoteEditUtility.MapPenDashType, and the colour parses base 16 to
                        // 0xFF0000FF, which is opaque blue. A six-digit hex value leaves the alpha
                        // byte at 0.
                        String strborder = nodeobject.GetAttribute("border");
                        if (strborder.Length > 0)
                        {
                            string[] strBorderInfo = strborder.Split(' ');
                            string strnBorderWidth = strBorderInfo[0].Replace("px", "");

                            nsNoteShape.m_nBorderWidth = Convert.ToInt32(strnBorderWidth);
                            nsNoteShape.m_BorderDashType = NoteEditUtility.MapPenDashType(strBorderInfo[1]);
                            nsNoteShape.m_clrBorderColor = Color.FromArgb(Convert.ToInt32(strBorderInfo[2], 16));
                        }
                        else
                        {
                            // An absent or empty border attribute means no border, so the width is
                            // forced to 0 and the dash type and colour keep their defaults.
                            nsNoteShape.m_nBorderWidth = 0;
                        }

                        // The presence of "background" alone turns filling on. Its value is a
                        // base-16 ARGB colour, read the same way as the border colour.
                        XmlAttribute _xmlAttr = nodeobject.GetAttributeNode("background");
                        if (_xmlAttr != null)
                        {
                            nsNoteShape.m_clrBKColor = Color.FromArgb(Convert.ToInt32(_xmlAttr.Value, 16));
                            nsNoteShape.m_bFillBackground = true;
                        }
                        else
                        {
                            nsNoteShape.m_bFillBackground = false;
                        }


                        // Gradient settings are optional, but once gradienttype exists,
                        // gradientdirection and a base-16 gradientendcolor must exist too.
                        XmlAttribute xmlAttr = nodeobject.GetAttributeNode("gradienttype");
                        if (xmlAttr != null)
                        {
                            nsNoteShape.m_gtGradientType = (GradientType)Convert.ToInt32(nodeobject.GetAttribute("gradienttype"));
                            nsNoteShape.m_nGradientDirection = Convert.ToInt32(nodeobject.GetAttribute("gradientdirection"));
                            nsNoteShape.m_clrGradientEnd = Color.FromArgb(Convert.ToInt32(nodeobject.GetAttribute("gradientendcolor"), 16));
                        }

                        // Rounded rectangles, including any subclass that also matches this check,
                        // need a "radius" attribute.
                        if (note is CNoteRoundedRect)
                        {
                            ((CNoteRoundedRect)note).m_nRadius = Convert.ToInt32(nodeobject.GetAttribute("radius"));
                        }

                        // Start and sweep angles are required for any note matching
                        // CNoteEllipseArc. The callout point is read only when the note also
                        // matches CNoteEllipseCallout.
                        if (note is CNoteEllipseArc)
                        {
                            // This block is reached only for notes that pass both type checks, so
                            // an ellipse callout that were not also a CNoteEllipseArc would never
                            // read its callout point here.
                            if (note is CNoteEllipseCallout)
                            {
                                CNoteEllipseCallout ellipsecallout = (CNoteEllipseCallout)note;
                                ellipsecallout.m_fCallOutX = Convert.ToSingle(nodeobject.GetAttribute("calloutptx"));
                                ellipsecallout.m_fCallOutY = Convert.ToSingle(nodeobject.GetAttribute("calloutpty"));
                            }
                            // The angles are parsed with Convert.ToSingle, which follows the
                            // current culture's decimal separator.
                            CNoteEllipseArc ellipseArc = (CNoteEllipseArc)note;
                            ellipseArc.m_fStartAngle = Convert.ToSingle(nodeobject.GetAttribute("startangle"));
                            ellipseArc.m_fSweepAngle = Convert.ToSingle(nodeobject.GetAttribute("sweepangle"));
                        }

                        // Rectangle and rounded-rectangle callouts store the same five callout
                        // values: tip point, start point and open offset. All five are required
                        // for either type.
                        if (note is CNoteRectCallout)
                        {
                            CNoteRectCallout araectCallout = (CNoteRectCallout)note;
                            araectCallout.m_Callout.m_fX = Convert.ToSingle(nodeobject.GetAttribute("calloutptx"));
                            araectCallout.m_Callout.m_fY = Convert.ToSingle(nodeobject.GetAttribute("calloutpty"));
                            araectCallout.m_Callout.m_fStartX = Convert.ToSingle(nodeobject.GetAttribute("calloutstartx"));
                            araectCallout.m_Callout.m_fStartY = Convert.ToSingle(nodeobject.GetAttribute("calloutstarty"));
                            araectCallout.m_Callout.m_fOpenOffset = Convert.ToSingle(nodeobject.GetAttribute("calloutopenoffset"));
                        }

                        if (note is CNoteRoundedRectCallout)
                        {
                            CNoteRoundedRectCallout araectCallout = (CNoteRoundedRectCallout)note;
                            araectCallout.m_Callout.m_fX = Convert.ToSingle(nodeobject.GetAttribute("calloutptx"));
                            araectCallout.m_Callout.m_fY = Convert.ToSingle(nodeobject.GetAttribute("calloutpty"));
                            araectCallout.m_Callout.m_fStartX = Convert.ToSingle(nodeobject.GetAttribute("calloutstartx"));
                            araectCallout.m_Callout.m_fStartY = Convert.ToSingle(nodeobject.GetAttribute("calloutstarty"));
                            araectCallout.m_Callout.m_fOpenOffset = Convert.ToSingle(nodeobject.GetAttribute("calloutopenoffset"));
                        }

                        // Grid fitting options are optional, and the fit method is cast straight
                        // to GridFitMethod from its stored integer.
                        if (note is CNoteBaseGrid)
                        {
                            CNoteBaseGrid theGrid = (CNoteBaseGrid)note;
                            if (nodeobject.HasAttribute("FitMethod"))
                            {
                                theGrid.m_gfmFitMethod = (GridFitMethod)Convert.ToInt32(nodeobject.GetAttribute("FitMethod"));
                            }
                            if (nodeobject.HasAttribute("Max1bi1"))
                            {
                                theGrid.m_bMax1bi1 = Convert.ToBoolean(nodeobject.GetAttribute("Max1bi1"));
                            }
                        }

                        // Teacher grids and Fs grids share the optional "hide" flag, read the same
                        // way for both.
                        if (note is CNoteTeacherGrid)
                        {
                            CNoteTeacherGrid theGrid = (CNoteTeacherGrid)note;
                            if (nodeobject.HasAttribute("hide"))
                            {
                                theGrid.m_bHide = Convert.ToBoolean(nodeobject.GetAttribute("hide"));
                            }
                        }

                        if (note is CNoteFsGrid)
                        {
                            CNoteFsGrid theGrid = (CNoteFsGrid)note;
                            if (nodeobject.HasAttribute("hide"))
                            {
                                theGrid.m_bHide = Convert.ToBoolean(nodeobject.GetAttribute("hide"));
                            }
                        }

                        // Vertex offsets are required once a note matches CNoteOneVertex or
                        // CNoteTwoVertex. A note matching both reads "vertex" and "vertex2".
                        if (note is CNoteOneVertex)
                        {
                            CNoteOneVertex oneVertex = (CNoteOneVertex)note;
                            oneVertex.m_fVertexXOffset = Convert.ToSingle(nodeobject.GetAttribute("vertex"));
                        }

                        if (note is CNoteTwoVertex)
                        {
                            CNoteTwoVertex twoVertex = (CNoteTwoVertex)note;
                            twoVertex.m_fVertexYOffset = Convert.ToSingle(nodeobject.GetAttribute("vertex2"));
                        }

                        if (note is CNoteTextBox)
                        {
                            CNoteTextBox theTextBox = (CNoteTextBox)note;
                            if (nodeobject.HasAttribute("layout"))
                            {
                                theTextBox.m_bLayoutObj = Convert.ToBoolean(nodeobject.GetAttribute("layout"));
                            }
                        }

                        // Free-form shapes keep the reference size their points were recorded at,
                        // plus a flat, ordered list of "posinfo" points. The points are appended
                        // to m_listBezierPoint after any it already holds.
                        if (note is CNoteFreeForm)
                        {
                            CNoteFreeForm theFree = (CNoteFreeForm)note;
                            theFree.m_nRelatedWidth = Convert.ToInt32(nodeobject.GetAttribute("RelatedWidth"));
                            theFree.m_nRelatedHeight = Convert.ToInt32(nodeobject.GetAttribute("RelatedHeight"));
                            XmlNodeList nodePosList = nodeobject.SelectNodes("posinfo");
                            for (int j = 0; j < nodePosList.Count; ++j )
                            {
                                XmlElement element = (XmlElement)nodePosList.Item(j);
                                Point pt = new Point();
                                pt.X = Convert.ToInt32(element.GetAttribute("XPos"));
                                pt.Y = Convert.ToInt32(element.GetAttribute("YPos"));
                                theFree.m_listBezierPoint.Add(pt);
                            }
                        }

                        // The text area is optional. Without it the shape's m_ntNoteText keeps its
                        // constructor defaults.
                        XmlElement textarea = (XmlElement)nodeobject.SelectSingleNode("textarea");
                        if (textarea != null)
                        {
                            // The FontFamily constructor throws ArgumentException when the family
                            // is not installed. That case falls back to the system default font
                            // instead of failing the load.
                            try
                            {
                                nsNoteShape.m_ntNoteText.m_fontFamily = new FontFamily(textarea.GetAttribute("font"));
                            }
                            catch
                            {
                                nsNoteShape.m_ntNoteText.m_fontFamily = SystemFonts.DefaultFont.FontFamily;
                                // During theme initialisation the fallback is silent. Otherwise
                                // the project is flagged as having a missing font and marked dirty
                                // so the substitution gets saved.
                                if (bInitTheme == false)
                                {
                                    m_IProject.SetLoadProjectFontMissing();
                                    m_IProject.SetProjectDirty();
                                }
                            }

                            // Line endings are normalised to "\n". "\r\n" must be replaced before
                            // lone "\r", or each CRLF would become two newlines. For example
                            // "a\r\nb\rc" becomes "a\nb\nc".
                            nsNoteShape.m_ntNoteText.m_strText = textarea.GetAttribute("text");
                            nsNoteShape.m_ntNoteText.m_strText = nsNoteShape.m_ntNoteText.m_strText.Replace("\r\n", "\n");
                            nsNoteShape.m_ntNoteText.m_strText = nsNoteShape.m_ntNoteText.m_strText.Replace("\r", "\n");
                            // The text colour is base-16 ARGB like the border colour. The size is
                            // a culture-dependent float, and bold, italic and underline must each
                            // parse as "True" or "False" (any case), or Convert.ToBoolean throws.
                            nsNoteShape.m_ntNoteText.m_clrColor = Color.FromArgb(Convert.ToInt32(textarea.GetAttribute("color"), 16));
                            nsNoteShape.m_ntNoteText.m_fFontSize = Convert.ToSingle(textarea.GetAttribute("size"));
                            nsNoteShape.m_ntNoteText.m_bBold = Convert.ToBoolean(textarea.GetAttribute("bold"));
                            nsNoteShape.m_ntNoteText.m_bItalic = Convert.ToBoolean(textarea.GetAttribute("italic"));
                            nsNoteShape.m_ntNoteText.m_bUnderline = Convert.ToBoolean(textarea.GetAttribute("underline"));

                            // Text shadow mirrors the object shadow, with two differences:
                            // visibility and the four-part attribute list are checked separately
                            // here, and a "txtshadowInfo" child read afterwards overrides both and
                            // supplies transparency.
                            if (textarea.HasAttribute("shadow"))
                            {
                                nsNoteShape.m_ntNoteText.m_TextShadow.Visible = Convert.ToBoolean(textarea.GetAttribute("shadow"));
                            }

                            if (textarea.HasAttribute("shadowAttributes"))
                            {
                                String strTxtShadow;

                                strTxtShadow = textarea.GetAttribute("shadowAttributes");

                                // The parts are colour as signed decimal ARGB, horizontal offset,
                                // vertical offset and blur radius, in that order, and all four
                                // must be present.
                                string[] strtxtshadowAttributes = strTxtShadow.Split(' ');

                                nsNoteShape.m_ntNoteText.m_TextShadow.m_ShadowColor = Color.FromArgb(Convert.ToInt32(strtxtshadowAttributes[0]));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_HorizontalOffset = Convert.ToInt32(strtxtshadowAttributes[1]);
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_VerticalOffset = Convert.ToInt32(strtxtshadowAttributes[2]);
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_BlurRadius = Convert.ToInt32(strtxtshadowAttributes[3]);
                            }

                            if (textarea.SelectSingleNode("txtshadowInfo") != null)
                            {
                                XmlElement elementTxtShadowInfo = textarea.SelectSingleNode("txtshadowInfo") as XmlElement;

                                nsNoteShape.m_ntNoteText.m_TextShadow.Visible = Convert.ToBoolean(elementTxtShadowInfo.GetAttribute("shadowVisible"));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_HorizontalOffset = Convert.ToInt32(elementTxtShadowInfo.GetAttribute("shadowHOffset"));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_VerticalOffset = Convert.ToInt32(elementTxtShadowInfo.GetAttribute("shadowVOffset"));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_ShadowColor = Color.FromArgb(Convert.ToInt32(elementTxtShadowInfo.GetAttribute("shadowColor")));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_BlurRadius = Convert.ToInt32(elementTxtShadowInfo.GetAttribute("shadowBlurRadius"));
                                nsNoteShape.m_ntNoteText.m_TextShadow.m_Transparency = Convert.ToInt32(elementTxtShadowInfo.GetAttribute("shadowTransparency"));
                            }

                            // Vertical text is optional and keeps its default when absent.
                            if (textarea.HasAttribute("Vertical"))
                            {
                                nsNoteShape.m_ntNoteText.m_bVertical = Convert.ToBoolean(textarea.GetAttribute("Vertical"));
                            }

                            String align = textarea.GetAttribute("align");

                            // Horizontal alignment maps left to Near, right to Far and center to
                            // Center. Any other value, including an absent attribute, leaves the
                            // existing alignment untouched.
                            if (align == "left")
                                nsNoteShape.m_ntNoteText.m_Alignment = StringAlignment.Near;
                            else if (align == "right")
                                nsNoteShape.m_ntNoteText.m_Alignment = StringAlignment.Far;
                            else if (align == "center")
                                nsNoteShape.m_ntNoteText.m_Alignment = StringAlignment.Center;

                            // Vertical alignment reuses the words left, right and center for Near,
                            // Far and Center, following the same rule for unknown values.
                            String alignV = textarea.GetAttribute("alignV");
                            if (alignV == "left")
                            {
                                nsNoteShape.m_ntNoteText.m_LineAlignment = StringAlignment.Near;
                            }
                            else if (alignV == "right")
                            {
                                nsNoteShape.m_ntNoteText.m_LineAlignment = StringAlignment.Far;
                            }
                            else if (alignV == "center")
                            {
                                nsNoteShape.m_ntNoteText.m_LineAlignment = StringAlignment.Center;
                            }

                            // The text area's own border uses the same "<width>px <dash> <hex
                            // colour>" format as the shape border. It reuses the strborder local,
                            // and an empty value again sets the width to 0.
                            strborder = textarea.GetAttribute("border");
                            if (strborder.Length > 0)
                            {
                                string[] strBorderInfo = strborder.Split(' ');
                                string strnBorderWidth = strBorderInfo[0].Replace("px", "");

                                nsNoteShape.m_ntNoteText.m_nBorderWidth = Convert.ToInt32(strnBorderWidth);
                                nsNoteShape.m_ntNoteText.m_BorderDashType = NoteEditUtility.MapPenDashType(strBorderInfo[1]);
                                nsNoteShape.m_ntNoteText.m_clrBorderColor = Color.FromArgb(Convert.ToInt32(strBorderInfo[2], 16));
                            }
                            else
                            {
                                nsNoteShape.m_ntNoteText.m_nBorderWidth = 0;
                            }

                            XmlAttribute paddingattrib = textarea.GetAttributeNode("padding");
                            if (paddingattrib != null)
                            {
                                // The padding value looks like "(top,right,bottom,left)".
                                // Splitting on parentheses and commas with RemoveEmptyEntries
                                // drops the empty piece before "(" and the one after ")". For
                                // example "(5,10,15,20)" yields top 5, right 10, bottom 15 and
                                // left 20. The repeated comma in the delimiter array has no extra
                                // effect.
                                char[] delimiterChars = { '(', ',', ',', ',', ')' };
                                string[] strPadding = paddingattrib.Value.Split(delimiterChars, 5, System.StringSplitOptions.RemoveEmptyEntries);

                                nsNoteShape.m_ntNoteText.m_rcPadding.top = Convert.ToInt32(strPadding[0]);
                                nsNoteShape.m_ntNoteText.m_rcPadding.right = Convert.ToInt32(strPadding[1]);
                                nsNoteShape.m_ntNoteText.m_rcPadding.bottom = Convert.ToInt32(strPadding[2]);
                                nsNoteShape.m_ntNoteText.m_rcPadding.left = Convert.ToInt32(strPadding[3]);
                            }
                        }
                    }
                    else if (note is CNoteLine)
                    {
                        // Line-derived notes require colour (base-16 ARGB), pen width, dash type,
                        // start and end caps and the arrow flag. The dash and caps are integers
                        // cast to their enums.
                        CNoteLine nlNotePen = (CNoteLine)note;
                        nlNotePen.m_clrPenColor = Color.FromArgb(Convert.ToInt32(nodeobject.GetAttribute("color"), 16));
                        nlNotePen.m_nPenWidth = Convert.ToInt32(nodeobject.GetAttribute("penWidth"));
                        nlNotePen.m_nDashType = (NotePenDashType)Convert.ToInt32(nodeobject.GetAttribute("penDashType"));
                        nlNotePen.m_penStartCap = (TypeOfPenCap)Convert.ToInt32(nodeobject.GetAttribute("startpoint"));
                        nlNotePen.m_penEndCap = (TypeOfPenCap)Convert.ToInt32(nodeobject.GetAttribute("endpoint"));
                        nlNotePen.m_bArrow = Convert.ToBoolean(nodeobject.GetAttribute("IsArrow"));

                        // Bezier is checked before CNoteBasePen, so a note matching both takes
                        // only the flat "posinfo" list here. Its points are appended in document
                        // order to m_listBezierPoint.
                        if (note is CNoteBezier)
                        {
                            CNoteBezier theBezier = (CNoteBezier)note;
                            theBezier.m_nRelatedWidth = Convert.ToInt32(nodeobject.GetAttribute("RelatedWidth"));
                            theBezier.m_nRelatedHeight = Convert.ToInt32(nodeobject.GetAttribute("RelatedHeight"));
                            XmlNodeList nodePosList = nodeobject.SelectNodes("posinfo");
                            for (int j = 0; j < nodePosList.Count; ++j)
                            {
                                XmlElement element = (XmlElement)nodePosList.Item(j);
                                Point pt = new Point();
                                pt.X = Convert.ToInt32(element.GetAttribute("XPos"));
                                pt.Y = Convert.ToInt32(element.GetAttribute("YPos"));
                                theBezier.m_listBezierPoint.Add(pt);
                            }
                        }
                        else if (note is CNoteBasePen)
                        {
                            // Freehand pens store strokes: each "poslist" child becomes one
                            // List<Point> of its "posinfo" points, kept in document order. An
                            // empty poslist still adds an empty stroke.
                            CNoteBasePen thePen = (CNoteBasePen)note;
                            thePen.m_nRelatedWidth = Convert.ToInt32(nodeobject.GetAttribute("RelatedWidth"));
                            thePen.m_nRelatedHeight = Convert.ToInt32(nodeobject.GetAttribute("RelatedHeight"));
                            XmlNodeList nodePosList = nodeobject.SelectNodes("poslist");
                            for (int j = 0; j < nodePosList.Count; ++j)
                            {
                                XmlElement element = (XmlElement)nodePosList.Item(j);
                                List<Point> lstp = new List<Point>();
                                XmlNodeList nodePosList2 = element.SelectNodes("posinfo");
                                for (int k = 0; k < nodePosList2.Count; ++k)
                                {
                                    XmlElement element2 = (XmlElement)nodePosList2.Item(k);
                                    Point pt = new Point();
                                    pt.X = Convert.ToInt32(element2.GetAttribute("XPos"));
                                    pt.Y = Convert.ToInt32(element2.GetAttribute("YPos"));
                                    lstp.Add(pt);
                                }
                                thePen.m_listPoint.Add(lstp);
                            }
                        }
                    }
                    else
                    {
                        // Notes that are neither shapes nor lines are handled by concrete kind,
                        // and any kind not listed here keeps only the common fields.
                        if (note is CNoteImage)
                        {
                            // The image path and alpha are required, and the path is stored
                            // exactly as written, whether relative or absolute.
                            CNoteImage note_CNoteImage = (CNoteImage)note;
                            note_CNoteImage.m_strFilePath = nodeobject.GetAttribute("file");
                            note_CNoteImage.m_nAlpha = Convert.ToInt32(nodeobject.GetAttribute("imagealpha"));

                            // Unlike shapes, an image with an empty border attribute keeps its
                            // constructor border settings rather than being forced to width 0.
                            String strborder = nodeobject.GetAttribute("border");
                            if (strborder.Length > 0)
                            {
                                string[] strBorderInfo = strborder.Split(' ');
                                string strnBorderWidth = strBorderInfo[0].Replace("px", "");

                                note_CNoteImage.m_nBorderWidth = Convert.ToInt32(strnBorderWidth);
                                note_CNoteImage.m_BorderDashType = NoteEditUtility.MapPenDashType(strBorderInfo[1]);
                                note_CNoteImage.m_clrBorderColor = Color.FromArgb(Convert.ToInt32(strBorderInfo[2], 16));
                            }

                            // ParseChromaKeyInfo fills the chroma key array and colour space type
                            // by reference, straight into the note's fields.
                            ParseChromaKeyInfo(nodeobject, ref note_CNoteImage.m_arrayChromaKeyInfo, ref note_CNoteImage.m_nChromaKeyColorSpaceType);

                            // The file is looked for first under the image reference path and then
                            // as the stored path itself. When neither exists the project is
                            // flagged and marked dirty, and continue drops the note so it reaches
                            // no list.
                            if (File.Exists(strImageReferencePath + "\\" + note_CNoteImage.m_strFilePath) == false &&
                                File.Exists(note_CNoteImage.m_strFilePath) == false)
                            {
                                m_IProject.SetLoadProjectImageMissing();
                                m_IProject.SetProjectDirty();
                                continue;
                            }
                        }
                        else if (note is CNoteMosaic)
                        {
                            // Mosaic notes need only the required block width beyond the common
                            // fields.
                            CNoteMosaic nm = (CNoteMosaic)note;
                            nm.BlockWidth = Convert.ToInt32(nodeobject.GetAttribute("blockwidth"));
                        }
                        else if (note is CNoteMultiPos)
                        {
                            // Multi-position notes (video, players, the teacher and similar media)
                            // share chroma key data, a required status, optional source range and
                            // size, rotation, audio settings, border, layer flags and a keyframe
                            // list.
                            CNoteMultiPos ncMultiPos = (CNoteMultiPos)note;

                            ParseChromaKeyInfo(nodeobject, ref ncMultiPos.m_arrayChromaKeyInfo, ref ncMultiPos.m_nChromaKeyColorSpaceType);
                            ncMultiPos.m_nStatus = (PosStatus)Convert.ToInt32(nodeobject.GetAttribute("status"));
                            if (nodeobject.HasAttribute("file"))
                            {
                                ncMultiPos.m_strFilePath = nodeobject.GetAttribute("file");
                            }
                            if (nodeobject.HasAttribute("srcStarPos"))
                            {
                                ncMultiPos.m_nSrcBeginPos = Convert.ToInt32(nodeobject.GetAttribute("srcStarPos"));
                            }
                            if (nodeobject.HasAttribute("srcEndPos"))
                            {
                                ncMultiPos.m_nSrcEndPos = Convert.ToInt32(nodeobject.GetAttribute("srcEndPos"));
                            }
                            if (nodeobject.HasAttribute("srcWidth"))
                            {
                                ncMultiPos.m_nSrcWidth = Convert.ToInt32(nodeobject.GetAttribute("srcWidth"));
                            }
                            if (nodeobject.HasAttribute("srcHeight"))
                            {
                                ncMultiPos.m_nSrcHeight = Convert.ToInt32(nodeobject.GetAttribute("srcHeight"));

                            }
                            if (nodeobject.HasAttribute("YRotate"))
                            {
                                ncMultiPos.m_f3DRotateDegree = Convert.ToSingle(nodeobject.GetAttribute("YRotate"));
                            }
                            if (nodeobject.HasAttribute("AudioVolume"))
                            {
                                ncMultiPos.m_fAudioVolume = Convert.ToSingle(nodeobject.GetAttribute("AudioVolume"));
                            }
                            if (nodeobject.HasAttribute("SrcHeadOffset"))
                            {
                                ncMultiPos.m_nSrcHeadOffset = Convert.ToInt32(nodeobject.GetAttribute("SrcHeadOffset"));
                            }
                            if (nodeobject.HasAttribute("SrcTailOffset"))
                            {
                                ncMultiPos.m_nSrcTailOffset = Convert.ToInt32(nodeobject.GetAttribute("SrcTailOffset"));
                            }
                            if (nodeobject.HasAttribute("useSrcAudio"))
                            {
                                ncMultiPos.m_bUseAudio = Convert.ToBoolean(nodeobject.GetAttribute("useSrcAudio"));
                            }

                            // The border is applied only when the attribute exists and is
                            // non-empty. Otherwise the constructor defaults stay.
                            if (nodeobject.HasAttribute("border"))
                            {
                                string strBorder = nodeobject.GetAttribute("border");
                                if (strBorder.Length > 0)
                                {
                                    string[] strBorderInfo = strBorder.Split(' ');
                                    string strnBorderWidth = strBorderInfo[0].Replace("px", "");

                                    ncMultiPos.m_nBorderWidth = Convert.ToInt32(strnBorderWidth);
                                    ncMultiPos.m_BorderDashType = NoteEditUtility.MapPenDashType(strBorderInfo[1]);
                                    ncMultiPos.m_clrBorderColor = Color.FromArgb(Convert.ToInt32(strBorderInfo[2], 16));
                                }
                            }

                            // MainRole and TopMost are optional here, but they decide which output
                            // list receives the note at the end of the loop.
                            if (nodeobject.HasAttribute("MainRole"))
                            {
                                ncMultiPos.m_bMainRole = Convert.ToBoolean(nodeobject.GetAttribute("MainRole"));
                            }

                            if (nodeobject.HasAttribute("TopMost"))
                            {
                                ncMultiPos.m_bTopMost = Convert.ToBoolean(nodeobject.GetAttribute("TopMost"));
                            }

                            // Each "posinfo" child is one keyframe. Its rect is stored as absolute
                            // right and bottom edges, unlike the object's width and height. Status
                            // and time are required, and the rotation, crop and animation fields
                            // are optional. Keyframes are appended in document order.
                            XmlNodeList nodePosinfoList = nodeobject.SelectNodes("posinfo");
                            for (int j = 0; j < nodePosinfoList.Count; ++j)
                            {
                                XmlElement element = (XmlElement)nodePosinfoList.Item(j);
                                PositionInfo posinfo = new PositionInfo();

                                posinfo.m_rcRect.left = Convert.ToInt32(element.GetAttribute("left"));
                                posinfo.m_rcRect.top = Convert.ToInt32(element.GetAttribute("top"));
                                posinfo.m_rcRect.right = Convert.ToInt32(element.GetAttribute("right"));
                                posinfo.m_rcRect.bottom = Convert.ToInt32(element.GetAttribute("bottom"));

                                // As on the note itself, cropX gates the whole crop, and the other
                                // three crop values must then be present.
                                if (element.HasAttribute("cropX"))
                                {
                                    posinfo.m_rcSavedCrop.X = Convert.ToSingle(element.GetAttribute("cropX"));
                                    posinfo.m_rcSavedCrop.Y = Convert.ToSingle(element.GetAttribute("cropY"));
                                    posinfo.m_rcSavedCrop.Width = Convert.ToSingle(element.GetAttribute("cropWidth"));
                                    posinfo.m_rcSavedCrop.Height = Convert.ToSingle(element.GetAttribute("cropHeight"));
                                }

                                posinfo.m_nStatus = (PosStatus)Convert.ToInt32(element.GetAttribute("status"));
                                posinfo.m_nTime = Convert.ToInt32(element.GetAttribute("time"));
                                if (element.HasAttribute("YRotate"))
                                {
                                    posinfo.m_f3DRotateDegree = Convert.ToSingle(element.GetAttribute("YRotate"));
                                }
                                if (element.HasAttribute("PrevEndAni"))
                                {
                                    posinfo.m_PrevEndAni = (TypeOfNoteAni)Convert.ToInt32(element.GetAttribute("PrevEndAni"));
                                }
                                if (element.HasAttribute("StartAni"))
                                {
                                    posinfo.m_StartAni = (TypeOfNoteAni)Convert.ToInt32(element.GetAttribute("StartAni"));
                                }
                                if (element.HasAttribute("PrevEndAniDuration"))
                                {
                                    posinfo.m_nPrevEndAniDuration = Convert.ToInt32(element.GetAttribute("PrevEndAniDuration"));
                                }
                                if (element.HasAttribute("StartAniDuration"))
                                {
                                    posinfo.m_nStartAniDuration = Convert.ToInt32(element.GetAttribute("StartAniDuration"));
                                }

                                if (element.HasAttribute("PrevEndAniOption"))
                                {
                                    posinfo.m_nPrevEndAniOption = Convert.ToInt32(element.GetAttribute("PrevEndAniOption"));
                                }
                                if (element.HasAttribute("StartAniOption"))
                                {
                                    posinfo.m_nStartAniOption = Convert.ToInt32(element.GetAttribute("StartAniOption"));
                                }

                                ncMultiPos.m_listPosInfo.Add(posinfo);

                            }

                            if (note is CNoteVideo)
                            {
                                CNoteVideo ncVideo = (CNoteVideo)note;
                                // srcDuration is required for video notes.
                                ncVideo.m_nVideoDuration = Convert.ToInt32(nodeobject.GetAttribute("srcDuration"));

                                // The thumbnail is expected in a "thumbnails" folder under the
                                // video's reference path, named after the video file with ".jpg".
                                // For m_strFilePath "clips\intro.mp4" it is "<reference
                                // path>\thumbnails\intro.jpg". Its result is stored as the
                                // thumbnail whether or not that file exists.
                                string thumbNailPath = ncVideo.m_strReferencePath + "\\thumbnails\\" + System.IO.Path.GetFileNameWithoutExtension(ncVideo.m_strFilePath) + ".jpg";
                                ncVideo.m_bmpThumbnail = BasicUtility.FSUtility.LoadUnlockedBitmap(thumbNailPath);
                            }

                            if (note is CNoteFsPlayer)
                            {
                                CNoteFsPlayer ncFs = (CNoteFsPlayer)note;

                                // Both player flags are optional and keep their defaults when
                                // absent.
                                if (nodeobject.HasAttribute("ShowCursor"))
                                {
                                    ncFs.m_bShowCursor = Convert.ToBoolean(nodeobject.GetAttribute("ShowCursor"));
                                }
                                if (nodeobject.HasAttribute("HideOnlyFs"))
                                {
                                    ncFs.m_bHideOnlyFs = Convert.ToBoolean(nodeobject.GetAttribute("HideOnlyFs"));
                                }
                                
                            }
                        }
                        else if (note is CNoteGroup)
                        {
                            // Group members are parsed by recursing with the group's own
                            // m_listNote passed for all four lists. Every child therefore stays in
                            // the group regardless of its theme-background, main-role or top-most
                            // flags, and a missing image inside a group drops only that child.
                            CNoteGroup theGroup = (CNoteGroup)note;
                            BaseEditWnd.ParseXmlToNote(nodeobject, doc, theGroup.m_listNote, theGroup.m_listNote, theGroup.m_listNote, theGroup.m_listNote, strReferencePath, strImageReferencePath, "", bInitTheme);
                        }
                    }

                    // Routing runs in this order: main role first, then top-most, then theme
                    // background, then the plain list. A multi-position note with both MainRole
                    // and TopMost set goes only to listMainRole, and a theme-background note with
                    // either flag leaves listThemeBK.
                    if (note is CNoteMultiPos && (note as CNoteMultiPos).m_bMainRole == true)
                        listMainRole.Add(note);

                    else if (note is CNoteMultiPos && (note as CNoteMultiPos).m_bTopMost == true)
                        listTopMost.Add(note);

                    else if (note.m_bThemeBK == true)
                        listThemeBK.Add(note);
                    else
                        listNote.Add(note);
                }
            }
        }
    }
}
