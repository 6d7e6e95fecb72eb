/*
 * Turns a list of note objects into XML by appending one "object" element per note under a given
 * parent element. Each element carries timing, geometry, animation and shadow attributes, plus
 * type-specific data chosen by a chain of type checks. A group note recurses into DumpNoteToXml
 * with its own child list, so nested notes end up inside the group's element. Passing a
 * non-negative slide start time switches on theme-save mode: times become relative to the slide,
 * some flags are forced, and multi-position notes are replaced by placeholder grid elements from
 * AppendGridObj. DumpChromaKeyInfo is shared by the image, grid and multi-position branches, and
 * project-save mode also writes video thumbnails to disk.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using NoteEditEngine.Notes;
using System.Drawing;
using static NoteEditEngine.NoteEditApi;
using System.Drawing.Imaging;

namespace NoteEditEngine {
    /// <summary>
    /// 可編輯筆記的UserControl基底類別
    /// Note object們必須自行處理解除其參考路徑後才可能做這兩個Function
    /// Project的match工作交由WndEdit做 
    /// 
    /// 20120606 reason that should not optimize drawing
    /// 不做的理由：1.會增加一個flag. 2.效果可能僅幾個ms的差異，但會增加初始設定的量及增加未來開發時的檢查項目.
    /// 這些附帶的差異可能大於少繪製圖形所帶來的效果.另備忘不做的理由：
    /// 繪製的圖形其實是吃介面目視的大小，在透過連續編輯(select+move,crop)改變的過程會連續呼叫更新，導致不實際顯示的pixel與應該縮放的pixel
    /// 不對等，只要將原始的scaledPlayAreaImage縮放的話，物件上的可視pixel就會有差異.
    /// Update ver9：改成完全不檢查那個判斷，理由上述。
    /// </summary>
    public partial class BaseEditWnd : UserControl {

        // Not a perfect solution, but it can satisfy our current needs. 
        public static void DumpNoteToXml(XmlDocument doc, List<CNoteObject> listNote, XmlElement objects, bool bToAbsoluteImagePath = false,
            bool bForSaveProject = false, int nSlideStartTimeForThemeSave = -1) {
            // Notes are written in list order, and each one's zOrder is the parent's child count
            // at that moment, so list position decides stacking in the output.
            for (int i = 0; i < listNote.Count; i++) {
                CNoteObject obj = listNote[i];

                // In theme-save mode a multi-position note produces only a placeholder grid
                // element with its geometry and relative end time; the continue skips every
                // attribute below for that note.
                if (nSlideStartTimeForThemeSave >= 0 && obj is CNoteMultiPos) { // For theme save
                    AppendGridObj(doc, objects, nSlideStartTimeForThemeSave, obj);
                    continue; // Ignore to dump multi-pos in theme
                }

                XmlElement objInfo = doc.CreateElement("object");
                objInfo.SetAttribute("type", (((int)obj.m_type)).ToString());
                objInfo.SetAttribute("alias", obj.m_strAlias);
                // Theme times are relative to the slide: with slide start 5000 and note end 12000,
                // the note is saved as start 0, end 7000. The note's own start time is dropped.
                if (nSlideStartTimeForThemeSave >= 0) { // For theme save
                    int nSlideEndTimeToSave = obj.m_nEndTime - nSlideStartTimeForThemeSave;
                    objInfo.SetAttribute("start", 0.ToString());
                    objInfo.SetAttribute("end", nSlideEndTimeToSave.ToString());
                } else {
                    objInfo.SetAttribute("start", obj.m_nStartTime.ToString());
                    objInfo.SetAttribute("end", obj.m_nEndTime.ToString());
                }
                // This is read before objInfo is appended at the end of the loop. With three
                // existing children, the new element gets zOrder 3, and the next note gets 4.
                objInfo.SetAttribute("zOrder", objects.ChildNodes.Count.ToString());
                objInfo.SetAttribute("left", obj.m_rcRect.left.ToString());
                objInfo.SetAttribute("top", obj.m_rcRect.top.ToString());
                // Width and height come from the rect edges: left 100 and right 400 give width
                // 300. Position keeps left and top only.
                objInfo.SetAttribute("width", (obj.m_rcRect.right - obj.m_rcRect.left).ToString());
                objInfo.SetAttribute("height", (obj.m_rcRect.bottom - obj.m_rcRect.top).ToString());
                // GetSavedCrop(0) is called once per attribute, so all four crop fields come from
                // separate calls for the same index.
                if (obj is ICroppable) {
                    objInfo.SetAttribute("cropX", ((obj as ICroppable).GetSavedCrop(0)).X.ToString()); //暫時只有影片有 故只拿0的資訊
                    objInfo.SetAttribute("cropY", ((obj as ICroppable).GetSavedCrop(0)).Y.ToString());
                    objInfo.SetAttribute("cropWidth", ((obj as ICroppable).GetSavedCrop(0)).Width.ToString());
                    objInfo.SetAttribute("cropHeight", ((obj as ICroppable).GetSavedCrop(0)).Height.ToString());
                }
                objInfo.SetAttribute("startani", ((int)obj.m_StartAni).ToString());
                objInfo.SetAttribute("endani", ((int)obj.m_EndAni).ToString());
                objInfo.SetAttribute("startanidur", obj.m_nStartAniDuration.ToString());
                objInfo.SetAttribute("endanidur", obj.m_nEndAniDuration.ToString());
                objInfo.SetAttribute("startanioption", obj.m_nStartAniOption.ToString());
                objInfo.SetAttribute("endanioption", obj.m_nEndAniOption.ToString());

                string sThemeBK = obj.m_bThemeBK.ToString();
                // In theme-save mode every note that is neither a textbox nor a grid is saved with
                // themeBK True, whatever its own flag holds.
                if (nSlideStartTimeForThemeSave >= 0 && !(obj is CNoteTextBox) && !(obj is CNoteGrid)) // For theme save, Only dump textbox or grid obj.
                    sThemeBK = true.ToString();
                objInfo.SetAttribute("themeBK", sThemeBK);
                // For textboxes this value is replaced at the "layout" write further down, because
                // SetAttribute overwrites an attribute that already exists.
                objInfo.SetAttribute("layout", obj.m_bLayoutObj.ToString());
                objInfo.SetAttribute("pauseVideo", obj.m_bPauseVideo.ToString());

                // Every object element gets a shadowInfo child, even when the shadow is not
                // visible. Inside a group, this child is already present when the recursion runs,
                // which affects the zOrder count there.
                XmlElement shadowInfo = doc.CreateElement("shadowInfo");
                shadowInfo.SetAttribute("shadowVisible", obj.m_Shadow.Visible.ToString());
                shadowInfo.SetAttribute("shadowHOffset", obj.m_Shadow.m_HorizontalOffset.ToString());
                shadowInfo.SetAttribute("shadowVOffset", obj.m_Shadow.m_VerticalOffset.ToString());
                // Colors in shadowInfo are saved as signed decimal ARGB, so opaque white is "-1".
                // Elsewhere colors are written as hex.
                shadowInfo.SetAttribute("shadowColor", obj.m_Shadow.m_ShadowColor.ToArgb().ToString());
                shadowInfo.SetAttribute("shadowBlurRadius", obj.m_Shadow.m_BlurRadius.ToString());
                shadowInfo.SetAttribute("shadowTransparency", obj.m_Shadow.m_Transparency.ToString());
                objInfo.AppendChild(shadowInfo);

                if (obj is CNoteShape) {
                    CNoteShape ns = (CNoteShape)obj;

                    // A border attribute is written only when the width is positive, so a missing
                    // attribute means no border. With width 2 and opaque white, the value ends in
                    // "0xFFFFFFFF"; the middle part is the dash type's ToString text.
                    if (ns.m_nBorderWidth > 0) {
                        int nColorARGB = ns.m_clrBorderColor.ToArgb();
                        // {0:X} gives no leading zeros: a fully transparent red (ARGB 0x00FF0000)
                        // becomes "FF0000". A negative ARGB, which is any alpha of 0x80 or above,
                        // always prints eight digits.
                        string sColorHex = string.Format("{0:X}", nColorARGB);
                        objInfo.SetAttribute("border", ns.m_nBorderWidth.ToString() + "px " + ns.m_BorderDashType.ToString() + " 0x" + sColorHex);
                    }

                    // The background color is saved only when fill is on. The gradient attributes
                    // below are written for every shape regardless.
                    if (ns.m_bFillBackground) {
                        int nColorARGB = ns.m_clrBKColor.ToArgb();
                        string sColorHex = string.Format("{0:X}", nColorARGB);
                        objInfo.SetAttribute("background", "0x" + sColorHex);
                    }

                    objInfo.SetAttribute("gradienttype", ((int)ns.m_gtGradientType).ToString());
                    objInfo.SetAttribute("gradientdirection", ns.m_nGradientDirection.ToString());
                    int nGradientColorARGB = ns.m_clrGradientEnd.ToArgb();
                    string sGradientColorHex = string.Format("{0:X}", nGradientColorARGB);
                    objInfo.SetAttribute("gradientendcolor", "0x" + sGradientColorHex);

                    if (obj is CNoteRoundedRect) {
                        objInfo.SetAttribute("radius", ((CNoteRoundedRect)obj).m_nRadius.ToString());
                    }

                    // Every arc gets its start and sweep angles. The callout point is added only
                    // when the object is also an ellipse callout.
                    if (obj is CNoteEllipseArc) {
                        if (obj is CNoteEllipseCallout) {
                            CNoteEllipseCallout ne = (CNoteEllipseCallout)obj;
                            objInfo.SetAttribute("calloutptx", ne.m_fCallOutX.ToString());
                            objInfo.SetAttribute("calloutpty", ne.m_fCallOutY.ToString());
                        }
                        CNoteEllipseArc na = (CNoteEllipseArc)obj;
                        objInfo.SetAttribute("startangle", na.m_fStartAngle.ToString());
                        objInfo.SetAttribute("sweepangle", na.m_fSweepAngle.ToString());
                    }
                    // The rect callout and rounded-rect callout checks are independent ifs that
                    // write the same five attribute names, so a type matching both would have the
                    // second write win.
                    if (obj is CNoteRectCallout) {
                        CNoteRectCallout nr = (CNoteRectCallout)obj;
                        objInfo.SetAttribute("calloutptx", nr.m_Callout.m_fX.ToString());
                        objInfo.SetAttribute("calloutpty", nr.m_Callout.m_fY.ToString());
                        objInfo.SetAttribute("calloutstartx", nr.m_Callout.m_fStartX.ToString());
                        objInfo.SetAttribute("calloutstarty", nr.m_Callout.m_fStartY.ToString());
                        objInfo.SetAttribute("calloutopenoffset", nr.m_Callout.m_fOpenOffset.ToString());
                    }
                    if (obj is CNoteRoundedRectCallout) {
                        CNoteRoundedRectCallout nr = (CNoteRoundedRectCallout)obj;
                        objInfo.SetAttribute("calloutptx", nr.m_Callout.m_fX.ToString());
                        objInfo.SetAttribute("calloutpty", nr.m_Callout.m_fY.ToString());
                        objInfo.SetAttribute("calloutstartx", nr.m_Callout.m_fStartX.ToString());
                        objInfo.SetAttribute("calloutstarty", nr.m_Callout.m_fStartY.ToString());
                        objInfo.SetAttribute("calloutopenoffset", nr.m_Callout.m_fOpenOffset.ToString());
                    }

                    // Grid fit settings: the fit method is stored as its integer value, and the
                    // 1:1 flag as a bool string.
                    if (obj is CNoteBaseGrid) {
                        CNoteBaseGrid nbd = (CNoteBaseGrid)obj;
                        objInfo.SetAttribute("FitMethod", ((int)nbd.m_gfmFitMethod).ToString());
                        objInfo.SetAttribute("Max1bi1", nbd.m_bMax1bi1.ToString());
                    }

                    // The one-vertex and two-vertex checks are independent, so a type matching
                    // both writes "vertex" and "vertex2".
                    if (obj is CNoteOneVertex) {
                        CNoteOneVertex nov = (CNoteOneVertex)obj;
                        objInfo.SetAttribute("vertex", nov.m_fVertexXOffset.ToString());
                    }

                    if (obj is CNoteTwoVertex) {
                        CNoteTwoVertex ntv = (CNoteTwoVertex)obj;
                        objInfo.SetAttribute("vertex2", ntv.m_fVertexYOffset.ToString());
                    }

                    // This overwrites the "layout" attribute set earlier. In theme-save mode a
                    // textbox is always saved as a layout object.
                    if (obj is CNoteTextBox) {
                        CNoteTextBox ntb = (CNoteTextBox)obj;
                        string sLayoutObj = ntb.m_bLayoutObj.ToString();
                        if (nSlideStartTimeForThemeSave >= 0) // For theme save
                            sLayoutObj = true.ToString();
                        objInfo.SetAttribute("layout", sLayoutObj);
                    }

                    // Free-form points are written as flat posinfo children, with the related
                    // width and height saved alongside them.
                    if (obj is CNoteFreeForm) {
                        CNoteFreeForm nf = (CNoteFreeForm)obj;
                        objInfo.SetAttribute("RelatedWidth", nf.m_nRelatedWidth.ToString());
                        objInfo.SetAttribute("RelatedHeight", nf.m_nRelatedHeight.ToString());

                        foreach (Point pt in nf.m_listBezierPoint) {
                            XmlElement posInfo = doc.CreateElement("posinfo");
                            posInfo.SetAttribute("XPos", pt.X.ToString());
                            posInfo.SetAttribute("YPos", pt.Y.ToString());
                            objInfo.AppendChild(posInfo);
                        }
                    }

                    // The teacher grid is tested before the fs grid, so a type matching both takes
                    // only the first branch. Both branches write chroma key children and the hide
                    // flag.
                    if (obj is CNoteTeacherGrid) {
                        CNoteTeacherGrid ntg = (CNoteTeacherGrid)obj;
                        DumpChromaKeyInfo(doc, objInfo, ntg.m_arrayChromaKeyInfo, ntg.m_nChromaKeyColorSpaceType);
                        objInfo.SetAttribute("hide", ntg.m_bHide.ToString());
                    }
                    else if (obj is CNoteFsGrid) {
                        CNoteFsGrid nfsg = (CNoteFsGrid)obj;
                        DumpChromaKeyInfo(doc, objInfo, nfsg.m_arrayChromaKeyInfo, nfsg.m_nChromaKeyColorSpaceType);
                        objInfo.SetAttribute("hide", nfsg.m_bHide.ToString());
                    }

                    // Every shape gets a textarea child, even when its text is empty, holding
                    // font, style, shadow, color, padding, alignment and border.
                    XmlElement textarea = doc.CreateElement("textarea");
                    CNoteText textInfo = ns.m_ntNoteText;
                    // FontFamily.GetName(0) returns the family name in the neutral language.
                    textarea.SetAttribute("font", textInfo.m_fontFamily.GetName(0));
                    textarea.SetAttribute("underline", textInfo.m_bUnderline.ToString());
                    textarea.SetAttribute("italic", textInfo.m_bItalic.ToString());
                    textarea.SetAttribute("bold", textInfo.m_bBold.ToString());

                    // Text shadow uses the same attribute names and the same signed decimal color
                    // format as the object shadow, but sits inside the textarea.
                    XmlElement txtshadowInfo = doc.CreateElement("txtshadowInfo");
                    txtshadowInfo.SetAttribute("shadowVisible", textInfo.m_TextShadow.Visible.ToString());
                    txtshadowInfo.SetAttribute("shadowHOffset", textInfo.m_TextShadow.m_HorizontalOffset.ToString());
                    txtshadowInfo.SetAttribute("shadowVOffset", textInfo.m_TextShadow.m_VerticalOffset.ToString());
                    txtshadowInfo.SetAttribute("shadowColor", textInfo.m_TextShadow.m_ShadowColor.ToArgb().ToString());
                    txtshadowInfo.SetAttribute("shadowBlurRadius", textInfo.m_TextShadow.m_BlurRadius.ToString());
                    txtshadowInfo.SetAttribute("shadowTransparency", textInfo.m_TextShadow.m_Transparency.ToString());
                    textarea.AppendChild(txtshadowInfo);

                    textarea.SetAttribute("Vertical", textInfo.m_bVertical.ToString());


                    textarea.SetAttribute("size", textInfo.m_fFontSize.ToString());
                    int nTextColorARGB = textInfo.m_clrColor.ToArgb();
                    string sTextColorHex = string.Format("{0:X}", nTextColorARGB);
                    textarea.SetAttribute("color", "0x" + sTextColorHex);
                    textarea.SetAttribute("text", textInfo.m_strText);
                    // Padding is saved in top, right, bottom, left order: top 5, right 10, bottom
                    // 5, left 10 gives "(5,10,5,10)".
                    string sPaddingInfo = String.Format("({0},{1},{2},{3})", textInfo.m_rcPadding.top,
                        textInfo.m_rcPadding.right, textInfo.m_rcPadding.bottom, textInfo.m_rcPadding.left);
                    textarea.SetAttribute("padding", sPaddingInfo);
                    // Near maps to "left", Center to "center", and any other value to "right".
                    if (textInfo.m_Alignment == StringAlignment.Near) {
                        textarea.SetAttribute("align", "left");
                    }
                    else if (textInfo.m_Alignment == StringAlignment.Center) {
                        textarea.SetAttribute("align", "center");
                    }
                    else {
                        textarea.SetAttribute("align", "right");
                    }
                    // Vertical alignment reuses the horizontal names: Near is written as "left"
                    // and any value other than Near or Center as "right".
                    if (textInfo.m_LineAlignment == StringAlignment.Near) {
                        textarea.SetAttribute("alignV", "left");
                    }
                    else if (textInfo.m_LineAlignment == StringAlignment.Center) {
                        textarea.SetAttribute("alignV", "center");
                    }
                    else {
                        textarea.SetAttribute("alignV", "right");
                    }
                    // The text border follows the same rule and format as the shape border: it is
                    // written only when the width is positive.
                    if (textInfo.m_nBorderWidth > 0) {
                        int nColorARGB2 = textInfo.m_clrBorderColor.ToArgb();
                        string sColorHex2 = string.Format("{0:X}", nColorARGB2);
                        textarea.SetAttribute("border", textInfo.m_nBorderWidth.ToString() + "px " + textInfo.m_BorderDashType.ToString() + " 0x" + sColorHex2);
                    }
                    objInfo.AppendChild(textarea);
                }
                else if (obj is CNoteLine) {
                    CNoteLine nl = (CNoteLine)obj;
                    int nColorARGB = nl.m_clrPenColor.ToArgb();
                    string sColorHex = string.Format("{0:X}", nColorARGB);
                    objInfo.SetAttribute("color", "0x" + sColorHex);
                    objInfo.SetAttribute("penWidth", nl.m_nPenWidth.ToString());
                    objInfo.SetAttribute("penDashType", ((int)nl.m_nDashType).ToString());
                    objInfo.SetAttribute("startpoint", ((int)nl.m_penStartCap).ToString());
                    objInfo.SetAttribute("endpoint", ((int)nl.m_penEndCap).ToString());

                    objInfo.SetAttribute("IsArrow", nl.m_bArrow.ToString());

                    // A Bezier note is tested before the base-pen branch and writes one flat list
                    // of posinfo points.
                    if (obj is CNoteBezier) {
                        CNoteBezier nb = (CNoteBezier)obj;

                        objInfo.SetAttribute("RelatedWidth", nb.m_nRelatedWidth.ToString());
                        objInfo.SetAttribute("RelatedHeight", nb.m_nRelatedHeight.ToString());

                        foreach (Point pt in nb.m_listBezierPoint) {
                            XmlElement posInfo = doc.CreateElement("posinfo");
                            posInfo.SetAttribute("XPos", pt.X.ToString());
                            posInfo.SetAttribute("YPos", pt.Y.ToString());
                            objInfo.AppendChild(posInfo);
                        }
                    }
                    else if (obj is CNoteBasePen) {
                        CNoteBasePen nbp = (CNoteBasePen)obj;

                        objInfo.SetAttribute("RelatedWidth", nbp.m_nRelatedWidth.ToString());
                        objInfo.SetAttribute("RelatedHeight", nbp.m_nRelatedHeight.ToString());

                        // A pen note writes one poslist per stroke, each holding its points. An
                        // empty stroke still yields an empty poslist.
                        foreach (List<Point> pl in nbp.m_listPoint) {
                            XmlElement ptList = doc.CreateElement("poslist");
                            // The poslist is attached before it is filled; this works because its
                            // children are appended to the same element afterwards.
                            objInfo.AppendChild(ptList);
                            foreach (Point pt in pl) {
                                XmlElement posInfo = doc.CreateElement("posinfo");
                                posInfo.SetAttribute("XPos", pt.X.ToString());
                                posInfo.SetAttribute("YPos", pt.Y.ToString());
                                ptList.AppendChild(posInfo);
                            }
                        }
                    }
                }
                else if (obj is CNoteImage) {
                    CNoteImage no = (CNoteImage)obj;
                    // A relative file path is saved by default. In absolute mode the reference
                    // path and file path are joined with a backslash, e.g. "C:\proj" and "a.png"
                    // give "C:\proj\a.png".
                    if (!bToAbsoluteImagePath) {
                        objInfo.SetAttribute("file", no.m_strFilePath);
                    }
                    else {
                        objInfo.SetAttribute("file", no.m_strReferencePath + "\\" + no.m_strFilePath);
                    }
                    objInfo.SetAttribute("imagealpha", no.m_nAlpha.ToString());

                    if (no.m_nBorderWidth > 0) {
                        int nColorARGB = no.m_clrBorderColor.ToArgb();
                        string sColorHex = string.Format("{0:X}", nColorARGB);
                        objInfo.SetAttribute("border", no.m_nBorderWidth.ToString() + "px " + no.m_BorderDashType.ToString() + " 0x" + sColorHex);
                    }
                    // This is called for every image, but it writes nothing when the image has no
                    // chroma key entries.
                    DumpChromaKeyInfo(doc, objInfo, no.m_arrayChromaKeyInfo, no.m_nChromaKeyColorSpaceType);
                }
                else if (obj is CNoteMosaic) {
                    CNoteMosaic nm = (CNoteMosaic)obj;
                    objInfo.SetAttribute("blockwidth", nm.BlockWidth.ToString());
                }
                else if (obj is CNoteMultiPos) {
                    CNoteMultiPos nm = (CNoteMultiPos)obj;
                    DumpChromaKeyInfo(doc, objInfo, nm.m_arrayChromaKeyInfo, nm.m_nChromaKeyColorSpaceType);

                    if (obj is CNoteVideo) {
                        CNoteVideo nv = (CNoteVideo)obj;
                        // The thumbnail is written only when saving a project and a thumbnail
                        // bitmap exists. For "clip.mp4" it goes to the thumbnails subfolder of the
                        // reference path as "clip.jpg", and File.Create overwrites any earlier
                        // file.
                        if (bForSaveProject && nv.m_bmpThumbnail != null) {
                            string strThumbnailFile = nv.m_strReferencePath + "\\thumbnails\\" + System.IO.Path.GetFileNameWithoutExtension(nv.m_strFilePath) + ".jpg";
                            // CreateDirectory does nothing when the folder already exists, so
                            // repeated saves are fine.
                            System.IO.Directory.CreateDirectory(nv.m_strReferencePath + "\\thumbnails");
                            using (System.IO.FileStream fs = System.IO.File.Create(strThumbnailFile))
                                nv.m_bmpThumbnail.Save(fs, ImageFormat.Jpeg);
                        }
                        objInfo.SetAttribute("srcDuration", nv.m_nVideoDuration.ToString());
                    }

                    // The file path follows the same relative/absolute rule as images.
                    if (!bToAbsoluteImagePath) {
                        objInfo.SetAttribute("file", nm.m_strFilePath);
                    }
                    else {
                        objInfo.SetAttribute("file", nm.m_strReferencePath + "\\" + nm.m_strFilePath);
                    }
                    objInfo.SetAttribute("status", ((int)nm.m_nStatus).ToString());
                    objInfo.SetAttribute("srcStarPos", nm.m_nSrcBeginPos.ToString());
                    objInfo.SetAttribute("srcEndPos", nm.m_nSrcEndPos.ToString());
                    objInfo.SetAttribute("srcWidth", nm.m_nSrcWidth.ToString());
                    objInfo.SetAttribute("srcHeight", nm.m_nSrcHeight.ToString());
                    objInfo.SetAttribute("YRotate", nm.m_f3DRotateDegree.ToString());
                    objInfo.SetAttribute("AudioVolume", nm.m_fAudioVolume.ToString());
                    objInfo.SetAttribute("SrcHeadOffset", nm.m_nSrcHeadOffset.ToString());
                    objInfo.SetAttribute("SrcTailOffset", nm.m_nSrcTailOffset.ToString());
                    objInfo.SetAttribute("useSrcAudio", nm.m_bUseAudio.ToString());

                    // The multi-position border uses the same format and the same positive-width
                    // rule as shapes and images.
                    if (nm.m_nBorderWidth > 0) {
                        int nColorARGB = nm.m_clrBorderColor.ToArgb();
                        string sColorHex = string.Format("{0:X}", nColorARGB);
                        objInfo.SetAttribute("border", nm.m_nBorderWidth.ToString() + "px " + nm.m_BorderDashType.ToString() + " 0x" + sColorHex);
                    }

                    objInfo.SetAttribute("MainRole", nm.m_bMainRole.ToString());
                    objInfo.SetAttribute("TopMost", nm.m_bTopMost.ToString());

                    // Cursor and full-screen-only flags exist only for the full-screen player
                    // subtype.
                    if (obj is CNoteFsPlayer) {
                        CNoteFsPlayer ncp = (CNoteFsPlayer)obj;
                        objInfo.SetAttribute("ShowCursor", ncp.m_bShowCursor.ToString());
                        objInfo.SetAttribute("HideOnlyFs", ncp.m_bHideOnlyFs.ToString());
                    }
                    // One posinfo child is written per position entry. Unlike the object itself,
                    // each entry stores right and bottom edges rather than width and height, plus
                    // its own crop, time, status, rotation and transition settings.
                    foreach (PositionInfo pi in nm.m_listPosInfo) {
                        XmlElement posInfo = doc.CreateElement("posinfo");
                        posInfo.SetAttribute("left", pi.m_rcRect.left.ToString());
                        posInfo.SetAttribute("top", pi.m_rcRect.top.ToString());
                        posInfo.SetAttribute("right", pi.m_rcRect.right.ToString());
                        posInfo.SetAttribute("bottom", pi.m_rcRect.bottom.ToString());
                        posInfo.SetAttribute("cropX", pi.m_rcSavedCrop.X.ToString());
                        posInfo.SetAttribute("cropY", pi.m_rcSavedCrop.Y.ToString());
                        posInfo.SetAttribute("cropWidth", pi.m_rcSavedCrop.Width.ToString());
                        posInfo.SetAttribute("cropHeight", pi.m_rcSavedCrop.Height.ToString());
                        posInfo.SetAttribute("time", pi.m_nTime.ToString());
                        posInfo.SetAttribute("status", ((int)pi.m_nStatus).ToString());
                        posInfo.SetAttribute("YRotate", pi.m_f3DRotateDegree.ToString());
                        posInfo.SetAttribute("PrevEndAni", ((int)pi.m_PrevEndAni).ToString());
                        posInfo.SetAttribute("StartAni", ((int)pi.m_StartAni).ToString());
                        posInfo.SetAttribute("PrevEndAniDuration", pi.m_nPrevEndAniDuration.ToString());
                        posInfo.SetAttribute("StartAniDuration", pi.m_nStartAniDuration.ToString());
                        posInfo.SetAttribute("PrevEndAniOption", pi.m_nPrevEndAniOption.ToString());
                        posInfo.SetAttribute("StartAniOption", pi.m_nStartAniOption.ToString());
                        objInfo.AppendChild(posInfo);
                    }
                }
                else if (obj is CNoteGroup) {
                    // The group's children are written into the group's own element with the same
                    // flags. Because objInfo already holds shadowInfo, the first child gets zOrder
                    // 1.
                    CNoteGroup ng = (CNoteGroup)obj;
                    DumpNoteToXml(doc, ng.m_listNote, objInfo, bToAbsoluteImagePath, bForSaveProject, nSlideStartTimeForThemeSave);
                }
                // The element is attached only after all of its attributes and children are built,
                // which is also why zOrder above excludes it.
                objects.AppendChild(objInfo);
            }
        }

        /// <summary>
        /// Builds a placeholder grid element that keeps only the source note's geometry and
        /// slide-relative end time. Every other attribute is a fixed default, including a border, a
        /// red centered prompt text and fixed animation values.
        /// </summary>
        private static void AppendGridObj(XmlDocument doc, XmlElement objects,
            int nSlideStartTimeForThemeSave, CNoteObject obj) {
            XmlElement xNewObj = doc.CreateElement("object");
            xNewObj.SetAttribute("type", (((int)ObjectType.kSimpleGrid)).ToString());
            // This uses the same relative end-time rule as the main loop: slide start 2000 and
            // note end 9000 give end 7000.
            int nSlideEndTimeToSave = obj.m_nEndTime - nSlideStartTimeForThemeSave;
            xNewObj.SetAttribute("start", 0.ToString());
            xNewObj.SetAttribute("end", nSlideEndTimeToSave.ToString());
            // zOrder follows the same child-count rule as the main loop, so the placeholder keeps
            // the stacking position of the note it replaces.
            xNewObj.SetAttribute("zOrder", objects.ChildNodes.Count.ToString());
            xNewObj.SetAttribute("left", obj.m_rcRect.left.ToString());
            xNewObj.SetAttribute("top", obj.m_rcRect.top.ToString());
            xNewObj.SetAttribute("width", (obj.m_rcRect.right - obj.m_rcRect.left).ToString());
            xNewObj.SetAttribute("height", (obj.m_rcRect.bottom - obj.m_rcRect.top).ToString());
            xNewObj.SetAttribute("startani", "1");
            xNewObj.SetAttribute("endani", "1");
            xNewObj.SetAttribute("startanidur", "500");
            xNewObj.SetAttribute("endanidur", "500");
            xNewObj.SetAttribute("startanioption", "0");
            xNewObj.SetAttribute("endanioption", "0");
            xNewObj.SetAttribute("themeBK", "False");
            // This fixed border uses the same "width, dash, hex color" format that the shape
            // branch writes.
            xNewObj.SetAttribute("border", "2px Dash 0xFFFFFFFF");
            xNewObj.SetAttribute("gradienttype", "0");
            xNewObj.SetAttribute("gradientdirection", "0");
            xNewObj.SetAttribute("gradientendcolor", "0");
            xNewObj.SetAttribute("FitMethod", "0");
            XmlElement textarea = doc.CreateElement("textarea");
            textarea.SetAttribute("font", "Arial");
            textarea.SetAttribute("underline", "False");
            textarea.SetAttribute("italic", "False");
            textarea.SetAttribute("bold", "False");
            textarea.SetAttribute("size", "28");
            textarea.SetAttribute("color", "0xFFFF0000");
            // A fixed prompt text is always written, whatever text the replaced note had.
            textarea.SetAttribute("text", "請將圖片或影片拖曳至此");
            textarea.SetAttribute("padding", "(0,0,0,0)");
            textarea.SetAttribute("align", "center");
            textarea.SetAttribute("alignV", "center");
            xNewObj.AppendChild(textarea);
            objects.AppendChild(xNewObj);
            return;
        }

        /// <summary>
        /// Appends one chromakeyinfo child per entry, then records the color space type once on the
        /// owning element. A null or empty array leaves the element untouched, with no colorspace
        /// attribute either.
        /// </summary>
        public static void DumpChromaKeyInfo(XmlDocument doc, XmlElement objNode,
            ChromaKeyInfo[] arrayChromaKeyInfo, int nChromaKeyColorSpaceType) {
            if (arrayChromaKeyInfo != null && arrayChromaKeyInfo.Length > 0) {
                foreach (ChromaKeyInfo info in arrayChromaKeyInfo) {
                    XmlElement infoNode = doc.CreateElement("chromakeyinfo");
                    // The key color is written as hex with no leading zeros, so 0x0000FF00 is
                    // saved as "0xFF00".
                    string sColorHex = string.Format("{0:X}", info.nChromaKey);
                    infoNode.SetAttribute("chromakey", "0x" + sColorHex);
                    infoNode.SetAttribute("chromatolerance", info.nTolerance.ToString());
                    infoNode.SetAttribute("Huetolerance", info.nHueTolerance.ToString());
                    objNode.AppendChild(infoNode);
                }
                // This is set only after at least one entry has been written, so a colorspace
                // attribute always comes with chroma key children.
                objNode.SetAttribute("colorspace", nChromaKeyColorSpaceType.ToString());
            }
        }
    }
}
