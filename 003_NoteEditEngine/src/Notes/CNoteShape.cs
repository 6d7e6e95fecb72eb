/*
 * Draws shape notes: a filled, bordered outline with a text block laid out inside it, scaled from
 * source coordinates to the current view. CNoteShape does all the drawing and hit testing.
 * Subclasses only supply the outline through GetGraphicsPath and the text inset through
 * GetShapeTextArea. DrawNoteRect renders fill and outline into an offscreen bitmap, draws that
 * bitmap's shadow and then the bitmap itself, and finally draws the text as a path with its own
 * shadow and border. Radius-gradient fills are kept in m_shapeCache and keyed by colors, gradient
 * settings and extra data from PrepareShapeExtraData. CNoteOneVertex adds a draggable handle on
 * the top edge at a fraction of the width, and CNoteHexagon uses that fraction for its slanted
 * corners.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace NoteEditEngine.Notes
{
    public class CNoteShape : CNoteObject
    {
        /// <summary>
        /// When false, DrawNoteRect skips the fill and PtInObject only accepts clicks on the
        /// outline band.
        /// </summary>
        public bool m_bFillBackground;
        /// <summary>
        /// Solid fill color and also the start color of both gradient kinds; its alpha is
        /// recomputed from the current note alpha by ComputeCurColor when drawing.
        /// </summary>
        public Color m_clrBKColor;
        public CNoteText m_ntNoteText;
        /// <summary>
        /// Border width in source units; scaled by fRatioX when drawn, zero turns the outline off,
        /// and it also widens the offscreen bitmap so the stroke is not clipped.
        /// </summary>
        public int m_nBorderWidth;
        public Color m_clrBorderColor;
        public NotePenDashType m_BorderDashType;

        /// <summary>
        /// GetCurBrush picks Linear, Radius, or a solid brush for any other value.
        /// </summary>
        public GradientType m_gtGradientType;
        public Color m_clrGradientEnd;
        /// <summary>
        /// Cast to LineadGradientDirection or RadiusGradientDirection depending on
        /// m_gtGradientType, so the same number selects a different direction for each gradient
        /// type.
        /// </summary>
        public int m_nGradientDirection;

        /// <summary>
        /// Holds the last rendered radius-gradient fill bitmap; DrawNoteRect reuses it whenever
        /// GetCache finds a match.
        /// </summary>
        protected CShapCache m_shapeCache;

        /// <summary>
        /// Defaults are an opaque yellow fill, a solid red border of width 3, no gradient, and a
        /// text block whose shadow is bound to this shape.
        /// </summary>
        public CNoteShape(TypeOfNote type)
            : base(type)
        {
			m_bFillBackground = true;
            const int SOLID = 255;
			m_clrBKColor = Color.FromArgb(SOLID, 255, 255, 0);
            m_ntNoteText = new CNoteText();
            // The text shadow is given both this shape and the text as owners; CopyData rebinds
            // the owner to this shape after copying text from another note.
            m_ntNoteText.m_TextShadow = new NoteEditEngine.Notes.CNoteTextShadow(this, m_ntNoteText); 
            m_nBorderWidth = 3;
			m_clrBorderColor = Color.Red;
            m_BorderDashType = NotePenDashType.Solid;


            m_gtGradientType = GradientType.None;
            m_clrGradientEnd = Color.FromArgb(SOLID, Color.Black);
            m_nGradientDirection = 0;

            m_shapeCache = new CShapCache();
        }

        /// <summary>
        /// Default text area is the whole note rectangle; overrides shrink it, and GetTextDrawArea
        /// subtracts the text padding afterwards.
        /// </summary>
        protected virtual void GetShapeTextArea(ref Area rcShape)
        {
            rcShape.top = m_rcRect.top;
            rcShape.right = m_rcRect.right;
            rcShape.bottom = m_rcRect.bottom;
            rcShape.left = m_rcRect.left;
        }

        /// <summary>
        /// Strokes the path built with bForFillPath false, so a subclass can return a different
        /// outline for stroking than for filling.
        /// </summary>
        protected virtual void DrawShape(Graphics g, Pen pen, Rectangle rect, float fRatio)
        {
            g.DrawPath(pen, GetGraphicsPath(rect, fRatio, false));
        }

        protected virtual void FillShape(Graphics g, Brush brush, Rectangle rect, float fRatio)
        {
            g.FillPath(brush, GetGraphicsPath(rect, fRatio, true));
        }

        /// <summary>
        /// Hook for shapes whose drawing extends past the note rectangle; the result sets the
        /// offscreen bitmap bounds and the gradient bounds. The base returns the rectangle
        /// unchanged.
        /// </summary>
        protected virtual Rectangle ExtentCallOutPos(Rectangle rc)
        {
            return rc;
        }

        // small thumbnail 지 present 시 shape cache, shadow cache 에 사용된다..
        protected virtual void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
        }

        /// <summary>
        /// Builds a fresh extra-data object and lets the override fill it, the same way
        /// DrawNoteRect builds the cache key.
        /// </summary>
        public CShapeExtraData GetCShapeExtraData()
        {
            CShapeExtraData shapeExtraData = new CShapeExtraData();
            PrepareShapeExtraData(shapeExtraData);
            return shapeExtraData;
        }

        /// <summary>
        /// The base returns null. PtInObject treats null as "no geometry" and falls back to
        /// BasicPtInObject, so concrete shapes must return a real path to draw.
        /// </summary>
        protected virtual GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath) { return null; }

        /// <summary>
        /// Maps the direction to a start and end point on the rectangle. For example, rc
        /// (10,20,100,50) with LeftTop_RightBottom runs from (10,20) to (110,70). The axis-aligned
        /// cases put 0 on the unused axis because the colour only changes along one axis. A
        /// direction outside the eight cases leaves the result null.
        /// </summary>
        public static Brush CreateLinearGradientBrush(Rectangle rc, Color clrGradientBegin, Color clrGradientEnd, LineadGradientDirection nGradientDirection) 
        {
            int left = rc.Left;
            int right = rc.Right;
            int top = rc.Top;
            int bottom = rc.Bottom;
            Brush fillBrush = null;

            switch (nGradientDirection)
            {
                case LineadGradientDirection.LeftTop_RightBottom:
                    fillBrush = new LinearGradientBrush(new Point(left, top), new Point(right, bottom), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.Top_Bottom:
                    fillBrush = new LinearGradientBrush(new Point(0, top), new Point(0, bottom), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.RightTop_LeftBottom:
                    fillBrush = new LinearGradientBrush(new Point(right, top), new Point(left, bottom), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.Left_Right:
                    fillBrush = new LinearGradientBrush(new Point(left, 0), new Point(right, 0), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.Right_Left:
                    fillBrush = new LinearGradientBrush(new Point(right, 0), new Point(left, 0), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.LeftBottom_RightTop:
                    fillBrush = new LinearGradientBrush(new Point(left, bottom), new Point(right, top), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.Bottom_Top:
                    fillBrush = new LinearGradientBrush(new Point(0, bottom), new Point(0, top), clrGradientBegin, clrGradientEnd);
                    break;
                case LineadGradientDirection.RightBottom_LeftTop:
                    fillBrush = new LinearGradientBrush(new Point(right, bottom), new Point(left, top), clrGradientBegin, clrGradientEnd);
                    break;
            }

            return fillBrush;
        }

        /// <summary>
        /// The ellipse is the rectangle scaled by sqrt(2) about its center, which puts the
        /// rectangle's corners exactly on the ellipse edge, so the surround color is reached at the
        /// corners. For example, a 100x50 rectangle gets an ellipse about 141.4x70.7, starting
        /// about 20.7 left and 10.4 above the rectangle.
        /// </summary>
        public static Brush CreateRadiusGradientBrush(Rectangle rc, Color clrGradientBegin, Color clrGradientEnd, RadiusGradientDirection nGradientDirection) 
        {
            GraphicsPath ellipse = new GraphicsPath();
            float scale = (float)Math.Sqrt(2.0);
            ellipse.AddEllipse(rc.Left - (scale - 1) * rc.Width/2, rc.Top - (scale - 1) * rc.Height/2, scale * rc.Width, scale * rc.Height);
            PathGradientBrush brush = new PathGradientBrush(ellipse);

            brush.CenterColor = clrGradientBegin;
            brush.SurroundColors = new Color[] { clrGradientEnd };

            switch (nGradientDirection)
            {
                case RadiusGradientDirection.FromRightBottom:
                    brush.CenterPoint = new PointF(rc.Right, rc.Bottom);
                    break;
                case RadiusGradientDirection.FromLeftBottom:
                    brush.CenterPoint = new PointF(rc.Left, rc.Bottom);
                    break;
                case RadiusGradientDirection.FromCenter:
                    // Integer division truncates the center, e.g. Left 0 and Right 101 give x 50.
                    brush.CenterPoint = new PointF( (rc.Left + rc.Right)/2, (rc.Top + rc.Bottom)/2);
                    break;
                case RadiusGradientDirection.FromRightTop:
                    brush.CenterPoint = new PointF(rc.Right, rc.Top);
                    break;
                case RadiusGradientDirection.FromLeftTop:
                    brush.CenterPoint = new PointF(rc.Left, rc.Top);
                    break;
            }

            // The ellipse is only needed to build the brush, so it is released before the brush is
            // returned.
            ellipse.Dispose();
            return brush;
        }

        /// <summary>
        /// Applies nGlobalAlpha to both colors and uses the ExtentCallOutPos bounds for gradients.
        /// DrawNoteRect passes 255 when filling the cache bitmap, because alpha is applied later by
        /// a color matrix, and passes the real alpha otherwise. The caller disposes the returned
        /// brush.
        /// </summary>
        protected Brush GetCurBrush(int nGlobalAlpha, Rectangle rc) {
            if (m_gtGradientType == GradientType.Linear) {
                rc = ExtentCallOutPos(rc); // LinearGradient 의 경우혹시나 calloutpos 에서 좌표변화가 있으면 call out 끝부분 색상이 왜곡된다

                Color clrBKColor = ComputeCurColor(nGlobalAlpha, m_clrBKColor);
                Color clrGradientEnd = ComputeCurColor(nGlobalAlpha, m_clrGradientEnd);
                return CreateLinearGradientBrush(rc, clrBKColor, clrGradientEnd, (LineadGradientDirection)m_nGradientDirection);
            }
            else if (m_gtGradientType == GradientType.Radius) {
                rc = ExtentCallOutPos(rc); // LinearGradient 의 경우혹시나 calloutpos 에서 좌표변화가 있으면 call out 끝부분 색상이 왜곡된다

                Color clrBKColor = ComputeCurColor(nGlobalAlpha, m_clrBKColor);
                Color clrGradientEnd = ComputeCurColor(nGlobalAlpha, m_clrGradientEnd);
                return CreateRadiusGradientBrush(rc, clrBKColor, clrGradientEnd, (RadiusGradientDirection)m_nGradientDirection);
            }
            else return new SolidBrush(ComputeCurColor(nGlobalAlpha, m_clrBKColor));
        }

        /// <summary>
        /// Takes the shape text area minus the text padding, then opens the box outward by 5000
        /// units on the side away from the line alignment, so only the anchored edge keeps its true
        /// position.
        /// </summary>
        private Area GetTextDrawArea()
        {
            Area rcShape = new Area(0, 0, 0, 0);
            GetShapeTextArea(ref rcShape);

            Area rc = new Area(rcShape.left + m_ntNoteText.m_rcPadding.left, 
                               rcShape.top + m_ntNoteText.m_rcPadding.top, 
                               rcShape.right - m_ntNoteText.m_rcPadding.right, 
                               rcShape.bottom - m_ntNoteText.m_rcPadding.bottom);

            // Tracing horizontal text: Near sets bottom to the absolute 5000, Far sets top to the
            // absolute -5000, and Center moves both edges 5000 outward, which keeps the middle.
            // Vertical text does the same on left and right.
            switch (m_ntNoteText.m_LineAlignment)
            {
                case StringAlignment.Near:
                    if (m_ntNoteText.m_bVertical)
                        rc.left = -5000;
                    else
                        rc.bottom = 5000;
                    break;
                case StringAlignment.Center:
                    if (m_ntNoteText.m_bVertical)
                    {
                        rc.left = rc.left - 5000;
                        rc.right = rc.right + 5000;
                    }
                    else
                    {
                        rc.top = rc.top - 5000;
                        rc.bottom = rc.bottom + 5000;
                    }
                    break;
                case StringAlignment.Far:
                    if (m_ntNoteText.m_bVertical)
                        rc.right = rc.right + 5000;
                    else
                        rc.top = -5000;
                    break;
            }

            return rc;
        }

        /// <summary>
        /// The scale is the usable view size after removing the offset on both sides, divided by
        /// the source size. For example, width 820, offset 10 and source 400 give (820-20)/400 = 2,
        /// so a text left of 50 maps to 10 + 100 = 110. The result is normalized in case an edge
        /// ended up flipped.
        /// </summary>
        public RectangleF GetResizedTextRect(int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight)
        {
            float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)(nSrcWidth);
            float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)(nSrcHeight);

            Area rcText = GetTextDrawArea();

            RectangleF drawArea = new RectangleF();
            drawArea.X = nOffsetX + rcText.left * fRatioX;
            drawArea.Y = nOffsetY + rcText.top * fRatioY;
            drawArea.Width  = (rcText.right - rcText.left) * fRatioX;
            drawArea.Height = (rcText.bottom - rcText.top) * fRatioY;

            NoteEditUtility.NormalizeRectangle(ref drawArea);
            return drawArea;
        }

        protected string GetDrawString() {
            // Drawing, measuring in GetTextDrawnRect and the shadow check all use this string, so
            // they all see the same appended space.
            string viewText = m_ntNoteText.m_strText;

            // 맨마지막이 \n으로 끝날때 answer cell width 버그가 있다 -_-
            // 개행문자로 끝나면 width 계산에 잡히지 않아서 때문에 size 가 1 줄 낮아진다;... 그래서 맨 마지막줄에 공백을 1칸 추가해줘.. -_-
            if (viewText.Length > 0 && viewText[viewText.Length - 1] == '\n')
            {
                viewText += " ";
            }

            return viewText;
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
			// Only the horizontal ratio is used later for border width, font size and shadow
			// scaling; fRatioY is used just for positions.
			float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)(nSrcWidth);
			float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)(nSrcHeight);

			Area rcResized = new Area(0, 0, 0, 0);
			ResizeRect(m_rcRect, ref rcResized, nOffsetX, nOffsetY, fRatioX, fRatioY);

            // Combines the time-based alpha with the caller's base alpha, e.g. 200 * 128 / 255 =
            // 100 in integer math. At zero nothing is drawn, not even the text.
            int nCurAlpha = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if (nCurAlpha == 0)
                return;

			// A zero width or height returns before a Bitmap of that size would be created; Bitmap
			// rejects zero dimensions.
			if( rcResized.right - rcResized.left == 0 || rcResized.bottom - rcResized.top == 0 )
                return;

			Rectangle rcShape = new Rectangle(rcResized.left, rcResized.top, rcResized.right - rcResized.left, rcResized.bottom - rcResized.top);
			// The target grows by the scaled border width on every side; Inflate adds to both
			// sides. For example, border 3 at ratio 1.5 is ceil(4.5) = 5 pixels each way, so 10 in
			// total.
			Rectangle rcTarget = ExtentCallOutPos(rcShape);
			NoteEditUtility.NormalizeRectangle(ref rcTarget);
			rcTarget.Inflate((int)Math.Ceiling(m_nBorderWidth * fRatioX), (int)Math.Ceiling(m_nBorderWidth * fRatioY));						

			// Fill and outline go into this bitmap with rcTarget's corner translated to (0,0). The
			// bitmap then serves as the source for the shape shadow and is drawn once onto g.
			using (Bitmap bitmap = new Bitmap(rcTarget.Width, rcTarget.Height)) {
				using (Graphics maskGraphics = Graphics.FromImage(bitmap)) {
					maskGraphics.SmoothingMode = SmoothingMode.AntiAlias;
					maskGraphics.TranslateTransform(-rcTarget.Left, -rcTarget.Top);

					if( m_bFillBackground ) {
						// Only radius gradients outside thumbnail drawing go through the cache;
						// every other fill is redrawn directly on each call.
						bool bUseCache = m_gtGradientType == GradientType.Radius && BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail;	// radius gradient, small thumbnail 은 예외처리!

						PixelOffsetMode nPixelOffsetMode = maskGraphics.PixelOffsetMode;
						// Half pixel offset applies only while filling and is put back before the
						// outline is stroked.
						maskGraphics.PixelOffsetMode = PixelOffsetMode.Half;

						if (bUseCache)
						{
							CShapeExtraData shapeExtraData = new CShapeExtraData();																 
							PrepareShapeExtraData(shapeExtraData);
							// A null result is a miss, so the fill is rendered at full alpha into
							// a new bitmap the size of rcTarget.
							Bitmap bmpCache = m_shapeCache.GetCache(rcTarget, m_clrBKColor, m_gtGradientType, m_clrGradientEnd, m_nGradientDirection, shapeExtraData);
							if( bmpCache == null ) {
								bmpCache = new Bitmap(rcTarget.Width, rcTarget.Height);
								using (Graphics cacheGraphics = Graphics.FromImage(bmpCache))
								{
									cacheGraphics.SmoothingMode = SmoothingMode.AntiAlias;
									cacheGraphics.PixelOffsetMode = PixelOffsetMode.Half;
									cacheGraphics.TranslateTransform(-rcTarget.Left, -rcTarget.Top);
									// Alpha 255 keeps the cached pixels independent of the current
									// fade, so one bitmap serves every alpha value.
									Brush fillBrush = GetCurBrush(255, rcShape);
									FillShape(cacheGraphics, fillBrush, rcShape, fRatioX);
									fillBrush.Dispose();
									cacheGraphics.TranslateTransform(rcTarget.Left, rcTarget.Top);
								}
								// The new bitmap is handed to the cache and not disposed here,
								// because the next call reuses it.
								m_shapeCache.SetCache(bmpCache, m_clrBKColor, m_gtGradientType, m_clrGradientEnd, m_nGradientDirection, shapeExtraData);
							}
							if (nCurAlpha == 255)
							{
								maskGraphics.DrawImage(bmpCache, rcTarget, 0, 0, bmpCache.Width, bmpCache.Height, GraphicsUnit.Pixel);
							}
							else
							{
								ImageAttributes imageAttributes = new ImageAttributes();	
								ColorMatrix matrix = new ColorMatrix();
								// Matrix33 scales only the alpha channel, e.g. nCurAlpha 128 draws
								// the cached fill at about 0.5 opacity.
								matrix.Matrix33 = nCurAlpha / 255.0f;						
								imageAttributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
								maskGraphics.DrawImage(bmpCache, rcTarget, 0, 0, bmpCache.Width, bmpCache.Height, GraphicsUnit.Pixel, imageAttributes);
							}
						}
						else
						{
							// Without the cache, the brush colors already carry nCurAlpha.
							using (Brush fillBrush = GetCurBrush(nCurAlpha, rcShape))
							{
								FillShape(maskGraphics, fillBrush, rcShape, fRatioX);
							}							
						}
						maskGraphics.PixelOffsetMode = nPixelOffsetMode;
					}

					// 3. Draw Outline
					if (m_nBorderWidth > 0)
					{
						// The outline goes into the same bitmap as the fill, so the shadow built
						// below includes it. The pen width is scaled by the horizontal ratio only.
						Pen pen = CNoteObject.GiveMeAPen(ComputeCurColor(nCurAlpha, m_clrBorderColor), m_nBorderWidth * fRatioX, m_BorderDashType);
						DrawShape(maskGraphics, pen, rcShape, fRatioX);
					}

					// 4. Draw Shape Shadow
					maskGraphics.TranslateTransform(rcTarget.Left, rcTarget.Top);
					// The translation is undone first, so the bitmap draws with plain coordinates.
					// The shadow is drawn onto g before the bitmap so the shape sits on top. In
					// thumbnail mode the shadow comes from GetThumbnail, placed at the shadow
					// offsets scaled by the ratios, instead of GetShadow and GetShadowPosition.
					if (m_Shadow.Visible)
					{
						if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail)
						{
							PointF p = m_Shadow.GetShadowPosition(rcTarget, fRatioX, fRatioY);
							g.DrawImage(m_Shadow.GetShadow(bitmap, fRatioX, nCurAlpha), p);
						}
						else
						{
							using (Bitmap thumbnail = m_Shadow.GetThumbnail(bitmap, fRatioX))
							{
								g.DrawImage(thumbnail, rcTarget.X + m_Shadow.m_HorizontalOffset * fRatioX,
															rcTarget.Y + m_Shadow.m_VerticalOffset * fRatioY);
							}
						}						
					}					
					// Composites the finished fill and outline at the target rectangle, over the
					// shadow.
					g.DrawImage(bitmap, rcTarget);
				}
			}

            // 5. Draw Tetxt
            using (Font font = new Font(m_ntNoteText.m_fontFamily, m_ntNoteText.m_fFontSize * fRatioX * 96f / 72f, m_ntNoteText.m_fontStyle, GraphicsUnit.Pixel))
            {
                // One brush fills both the text shadow mask and the visible text, so both fade
                // with nCurAlpha.
                using (Brush textBrush = new SolidBrush(ComputeCurColor(nCurAlpha, m_ntNoteText.m_clrColor)))
                {
                    // This rectangle is the opened-out area from GetTextDrawArea, so text can run
                    // past the shape on the unanchored sides.
                    RectangleF rectText = GetResizedTextRect(nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight);																																								

                    using (GraphicsPath textPath = new GraphicsPath())
                    {
                        StringFormat stringFormat = m_ntNoteText.m_StringFormat;
                        // Font points are converted to pixels at 96 per inch and scaled, e.g. 12pt
                        // at ratio 1 is 16 pixels. This matches the size of the Font object, which
                        // is passed to the text editor below.
                        textPath.AddString(GetDrawString(), m_ntNoteText.m_fontFamily, (int)m_ntNoteText.m_fontStyle, 96 * m_ntNoteText.m_fFontSize * fRatioX / 72, rectText, stringFormat);
                        // An empty layout rectangle skips all text output, including the editor
                        // selection.
                        if (!rectText.IsEmpty)
                        {
                            // The shadow needs a visible setting, non-empty text and a path with
                            // real bounds. The bounds also size the mask bitmap, so an empty path
                            // would give a zero-sized Bitmap.
                            if (m_ntNoteText.m_TextShadow.Visible && !string.IsNullOrEmpty(GetDrawString()) && !textPath.GetBounds().IsEmpty)
                            {
                                RectangleF rectTextPath = textPath.GetBounds();
                                using (Bitmap bmpShadow = new Bitmap((int)Math.Ceiling(rectTextPath.Width), (int)Math.Ceiling(rectTextPath.Height)))
                                {
                                    using (Graphics gShadow = Graphics.FromImage(bmpShadow))
                                    {
                                        using (Matrix matrix = new Matrix())
                                        {
                                            using (GraphicsPath gpShadow = textPath.Clone() as GraphicsPath)
                                            {
                                                gShadow.SmoothingMode = SmoothingMode.AntiAlias;

                                                // Moves the copied path so its bounding box starts
                                                // at (0,0) in the mask; the shadow is later placed
                                                // back using rectTextPath.
                                                matrix.Translate(-rectTextPath.X, -rectTextPath.Y);

                                                gpShadow.Transform(matrix);
                                                gShadow.FillPath(textBrush, gpShadow);
                                                if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail)
                                                {
                                                    g.DrawImage(m_ntNoteText.m_TextShadow.GetShadow(bmpShadow, fRatioX, nCurAlpha), m_ntNoteText.m_TextShadow.GetShadowPosition(rectTextPath, fRatioX, fRatioY));
                                                }
                                                else
                                                {
                                                    using (Bitmap thumbnail = m_ntNoteText.m_TextShadow.GetThumbnail(bmpShadow, fRatioX))
                                                    {
                                                        g.DrawImage(thumbnail, rectTextPath.X + m_ntNoteText.m_TextShadow.m_HorizontalOffset * fRatioX,
                                                                                rectTextPath.Y + m_ntNoteText.m_TextShadow.m_VerticalOffset * fRatioY);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Text is filled after its shadow so it stays on top, and its border
                            // is stroked over the fill.
                            g.FillPath(textBrush, textPath);
                            if (m_ntNoteText.m_nBorderWidth > 0)
                            {
                                g.DrawPath(CNoteObject.GiveMeAPen(ComputeCurColor(nCurAlpha, m_ntNoteText.m_clrBorderColor), m_ntNoteText.m_nBorderWidth * fRatioX, m_ntNoteText.m_BorderDashType), textPath);
                            }

                            // The editor overlay is drawn only outside thumbnail mode and only
                            // when the editor owns this note. It gets the same font, rectangle and
                            // format used for layout, so the selection lines up with the drawn
                            // text.
                            if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail)
                            {
                                if (BaseEditWnd.m_TextEditor != null &&
                                    BaseEditWnd.m_TextEditor.IsOwned(this))
                                {
                                    BaseEditWnd.m_TextEditor.InitTextInfo(font, rectText, stringFormat);
                                    BaseEditWnd.m_TextEditor.DrawSelectionText(g);
                                }
                            }
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Handles found by the base win. Only when the base reports None or Mid is the measured
        /// text box checked, so text spilling outside the shape still reports OnText.
        /// </summary>
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            TypeOfHandle typeOfHandle = base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);

            if (typeOfHandle == TypeOfHandle.None || typeOfHandle == TypeOfHandle.Mid) // 원래 shape 영역에 포함되어 있지 않아도
            {
                RectangleF rectText = GetResizedTextRect(nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight);
                // The font is sized from the horizontal ratio, as in DrawNoteRect, so the measured
                // box matches the drawn text.
                float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)(nSrcWidth);
                using (Font font = new Font(m_ntNoteText.m_fontFamily, m_ntNoteText.m_fFontSize * fRatioX * 96f / 72f, m_ntNoteText.m_fontStyle, GraphicsUnit.Pixel))
                {
                    StringFormat sf = m_ntNoteText.m_StringFormat;
                    RectangleF rectDrawn = GetTextDrawnRect(font, rectText, sf);
                    if (rectDrawn.Contains(pt))
                    {
                        typeOfHandle = TypeOfHandle.OnText;
                    }
                }
            }            

            return typeOfHandle;
        }

        /// <summary>
        /// Measures the string with a scratch 1x1 bitmap's Graphics, wrapping at the layout width,
        /// then places the measured size inside rc by Alignment and LineAlignment. Because rc is
        /// opened out by 5000 on both sides for Center, centering there lands on the middle of the
        /// original area. For example, top-5000 to bottom+5000 has the same midpoint as top to
        /// bottom.
        /// </summary>
        public RectangleF GetTextDrawnRect(Font font, RectangleF rc, StringFormat strFormat)
        {
            using (Bitmap bm = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bm))
                {
                    SizeF size = g.MeasureString(GetDrawString(), font, (int)rc.Width, strFormat);
                    RectangleF drawnRect = new RectangleF(rc.Left, rc.Top, size.Width, size.Height);

                    switch (m_ntNoteText.m_Alignment)
                    {
                        case StringAlignment.Center:
                            if (m_ntNoteText.m_bVertical)
                                drawnRect.Y += (rc.Height - drawnRect.Height) / 2.0f;
                            else
                                drawnRect.X += (rc.Width - drawnRect.Width) / 2.0f;
                            break;
                        case StringAlignment.Far:
                            if (m_ntNoteText.m_bVertical)
                                drawnRect.Y = rc.Bottom - drawnRect.Height;
                            else
                                drawnRect.X = rc.Right - drawnRect.Width;
                            break;
                        case StringAlignment.Near:
                            break;
                    }

                    // For vertical text, Far leaves x at rc.Left and Near snaps the box to the
                    // right edge; horizontal Near keeps the top edge.
                    switch (m_ntNoteText.m_LineAlignment)
                    {
                        case StringAlignment.Center:
                            if (m_ntNoteText.m_bVertical)
                                drawnRect.X += (rc.Width - drawnRect.Width) / 2.0f;
                            else
                                drawnRect.Y += (rc.Height - drawnRect.Height) / 2.0f;
                            break;
                        case StringAlignment.Far:
                            if (!m_ntNoteText.m_bVertical)
                                drawnRect.Y = rc.Bottom - drawnRect.Height;
                            break;
                        case StringAlignment.Near:
                            if (m_ntNoteText.m_bVertical)
                                drawnRect.X = rc.Right - drawnRect.Width;
                            break;
                    }

                    return drawnRect;
                }
            }
        }

        /// <summary>
        /// Uses the position from GetObjPosition(nCurPos) rather than m_rcRect. The interior counts
        /// only when filled. The outline test uses a pen 4 pixels wider than the scaled border, so
        /// with border 3 at ratio 1 the hit band is 7 wide, 3.5 on each side of the path.
        /// </summary>
        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
			Area rcResized = new Area(0, 0, 0, 0);
			ResizeRect(GetObjPosition(nCurPos), ref rcResized, nOffsetX, nOffsetY, fRatioX, fRatioY);
			Rectangle rcShape = new Rectangle(rcResized.left, rcResized.top, rcResized.right - rcResized.left, rcResized.bottom - rcResized.top);
			GraphicsPath mousePath = GetGraphicsPath(rcShape, fRatioX, true);
			if( mousePath == null )
				return BasicPtInObject(pt, nOffsetX, nOffsetY, fRatioX, fRatioY, nCurPos);
			
			if( m_bFillBackground && mousePath.IsVisible(pt) )
				return true;

			if( mousePath.IsOutlineVisible(pt, new Pen(Color.Black, m_nBorderWidth * fRatioX + 4)) )
				return true;

			return false;
        }

        /// <summary>
        /// The abstract base cannot create itself; concrete shapes override this to build an
        /// instance of their own type and CopyData into it.
        /// </summary>
        public override CNoteObject Duplicate()
        {
            return null;
        }

        /// <summary>
        /// Shape fields are copied only from another CNoteShape. Text is copied into the existing
        /// m_ntNoteText object, and the cache is not copied, so it is rebuilt on the first radius
        /// draw.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteShape)
            {
                CNoteShape noteShape = noteSrc as CNoteShape;

                this.m_bFillBackground = noteShape.m_bFillBackground;
                this.m_clrBKColor = noteShape.m_clrBKColor;
                this.m_ntNoteText.CopyData(noteShape.m_ntNoteText, bApplyAttribute);
                this.m_ntNoteText.m_TextShadow.SetOwner(this); // 전자지침용.. shape 에 있는데.. text 에도 있음..
                this.m_nBorderWidth = noteShape.m_nBorderWidth;
                this.m_clrBorderColor = noteShape.m_clrBorderColor;
                this.m_BorderDashType = noteShape.m_BorderDashType;
                this.m_gtGradientType = noteShape.m_gtGradientType;
                this.m_clrGradientEnd = noteShape.m_clrGradientEnd;
                this.m_nGradientDirection = noteShape.m_nGradientDirection;
            }
        }
    }

    /// <summary>
    /// Plain rectangle shape with extra text inset so text keeps clear of the border.
    /// </summary>
    public class CNoteRect : CNoteShape
    {
        private const int X_PADDING = 15;
        private const int Y_PADDING = 10;

        public CNoteRect(TypeOfNote type = TypeOfNote.Rect)
            : base(type)
        {
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();
            // A non-positive size yields an empty path, which draws nothing and gives no hits in
            // PtInObject.
            if (rect.Width > 0 && rect.Height > 0)
                path.AddRectangle(rect);

            return path;
        }

        protected override void GetShapeTextArea(ref Area rcShape)
        {
            base.GetShapeTextArea(ref rcShape);

            // Area padding
            if (rcShape.right - rcShape.left > X_PADDING * 2)
            {
                // The inset applies only when the width exceeds 30: width 30 stays untouched,
                // while width 31 leaves a 1-unit wide text area.
                rcShape.left = rcShape.left + X_PADDING;
                rcShape.right = rcShape.right - X_PADDING;
            }
            // The vertical inset needs a height above 20.
            if (rcShape.bottom - rcShape.top > Y_PADDING * 2)
            {
                rcShape.top = rcShape.top + Y_PADDING;
                rcShape.bottom = rcShape.bottom - Y_PADDING;
            }
        }

        public override CNoteObject Duplicate() {
            CNoteRect note = new CNoteRect(TypeOfNote.Rect);
            note.CopyData(this);

            return note;
        }
    }

    /// <summary>
    /// Shape with one extra handle on the top edge at m_fVertexXOffset of the width; the drag
    /// handle and the cache key both use the offset.
    /// </summary>
    public class CNoteOneVertex : CNoteShape 
    {
        /// <summary>
        /// Fraction of the width from the left edge, 0.5 by default. GetMaxVertexXOffset reports
        /// the upper bound for each type, which this class does not enforce.
        /// </summary>
        public float m_fVertexXOffset;

        public CNoteOneVertex(TypeOfNote type)
            : base(type)
        {
            m_fVertexXOffset = 0.5f;
        }

        protected override void GetShapeTextArea(ref Area rcShape) 
        {
            base.GetShapeTextArea(ref rcShape);
        }

        /// <summary>
        /// The base selection outline is drawn on a normalized copy, while the vertex handle uses
        /// the original rectangle so it follows the same edge HitTest uses.
        /// </summary>
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            Rectangle oriRect = rect;
            NoteEditUtility.NormalizeRectangle(ref rect);
            base.DrawSelectOutline(g, rect, fRatio); // 일단 객체의 selection 표시부터 그린다

            // 이제 추가로 selection 한개 더 그림

            rect = oriRect;

            // 캠테마 수정모드일 때 y 좌표만 바뀌는 모드에서는 Handle 을 그리지 않는다..
            if(CNoteObject.m_pIModeChecker != null && 
               CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode() && 
             !CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
            {
                return;
            }

            Brush brush = new SolidBrush(Color.Yellow);
            Pen pen = new Pen(Color.Black);

            // * 주의사항 : + 2 나 - 2 등의 펑션들은 Normalize 된 Rect...에서 쓰여야한다...그렇지 않으면 한픽셀이 어긋데를림...
            Point ptSelect = new Point((int)(rect.Left + rect.Width * this.m_fVertexXOffset), rect.Top);
            // The handle is 7x7, centred on the point (from -3 to +3). For example, left 100,
            // width 200 and offset 0.5 put the point at x 200 and the handle at 197..203.
            Rectangle rcSelect = new Rectangle(ptSelect.X - 3, ptSelect.Y - 3, 7, 7);
            g.FillRectangle(brush, rcSelect.Left, rcSelect.Top, rcSelect.Width, rcSelect.Height);
            // Width and height minus one make the outline cover the same 7x7 pixels as the fill.
            g.DrawRectangle(pen, rcSelect.Left, rcSelect.Top, rcSelect.Width - 1, rcSelect.Height - 1);

            brush.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Checks the vertex handle before the base handles, and only on a selected note, so the
        /// handle wins where it overlaps a base handle. The rectangle is scaled from m_rcRect in
        /// the same way as for drawing.
        /// </summary>
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
			float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)(nSrcWidth);
			float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)(nSrcHeight);

			Area rcResized = new Area(0, 0, 0, 0);
			ResizeRect(m_rcRect, ref rcResized, nOffsetX, nOffsetY, fRatioX, fRatioY);

            Rectangle rect = new Rectangle(rcResized.left, rcResized.top, rcResized.right - rcResized.left, rcResized.bottom - rcResized.top);
            if (m_bSelected)
            {
                // 캠테마 수정모드일 때 y 좌표만 바뀌는 모드에서는 Handle 을 그리지 않는다..
                if (CNoteObject.m_pIModeChecker == null ||
                    ! CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode() || 
                    CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                {
                    Point ptSelect = new Point((int)(rect.Left + rect.Width * this.m_fVertexXOffset), rect.Top);
                    Rectangle rcSelect = new Rectangle(ptSelect.X - 3, ptSelect.Y - 3, 7, 7);
                    if (rcSelect.Contains(pt))
                        return TypeOfHandle.Vertex;
                }
            }

            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }

        public override void NormalizeRect()
        {
            // Shape에서는 비율 변하지 않도록...  또 내부의 Vertex 비율도 고정시킨다
        }

        /// <summary>
        /// Putting the offset into the cache key means moving the vertex changes the key, so the
        /// radius cache no longer matches and is redrawn.
        /// </summary>
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_fVertexXOffset = this.m_fVertexXOffset;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteOneVertex)
            {
                CNoteOneVertex noteOneVertex = noteSrc as CNoteOneVertex;
                this.m_fVertexXOffset = noteOneVertex.m_fVertexXOffset;
            }
        }

        /// <summary>
        /// The base allows the vertex anywhere along the top edge, up to the full width.
        /// </summary>
        public virtual float GetMaxVertexXOffset()
        {
            return 1.0f;
        }
    }

    public class CNoteHexagon : CNoteOneVertex 
    {
        public CNoteHexagon()
            : base(TypeOfNote.Hexagon)
        {
            // Hexagon starts with each slanted corner taking 20% of the width.
            this.m_fVertexXOffset = 0.2f;
        }

        /// <summary>
        /// The corner inset is the truncated width times the offset. For rect (0,0,100,60) at 0.2,
        /// the inset is 20, tracing (20,0), (80,0), (100,30), (80,60), (20,60), (0,30) and back to
        /// (20,0). The same path is used for fill and outline.
        /// </summary>
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            if (rect.Width != 0 && rect.Height != 0)
            {
                int nVertexOffset = (int)((rect.Width) * this.m_fVertexXOffset);
                path.AddLine(rect.Left + nVertexOffset, rect.Top, rect.Right - nVertexOffset, rect.Top);
                path.AddLine(rect.Right - nVertexOffset, rect.Top, rect.Right, rect.Top + rect.Height / 2);
                path.AddLine(rect.Right, rect.Top + rect.Height / 2, rect.Right - nVertexOffset, rect.Bottom);
                path.AddLine(rect.Right - nVertexOffset, rect.Bottom, rect.Left + nVertexOffset, rect.Bottom);
                path.AddLine(rect.Left + nVertexOffset, rect.Bottom, rect.Left, rect.Top + rect.Height / 2);
                path.AddLine(rect.Left, rect.Top + rect.Height / 2, rect.Left + nVertexOffset, rect.Top);
            }

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteHexagon note = new CNoteHexagon();
            note.CopyData(this);

            return note;
        }

        /// <summary>
        /// At 0.5 the two top insets meet at the center and the top edge becomes a point; larger
        /// values would make them cross.
        /// </summary>
        public override float GetMaxVertexXOffset()
        {
            return 0.5f;
        }
    }
}
