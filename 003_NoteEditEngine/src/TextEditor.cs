/*
 * Keeps an editing caret and selection over the text of one note shape and turns mouse and
 * keyboard input into caret moves and text edits. Every layout question goes through
 * MeasureCharacterRanges, which yields one GDI+ region per character index. Drawing, HitTest, row
 * navigation and Home/End all work from those boxes, using either the painting Graphics or one
 * made from m_hWndParent. A caller first passes a shape to SetTarget and the font, layout and
 * format to InitTextInfo, because measuring and IsVertical read those fields. m_SelBegin is the
 * fixed end and m_SelEnd the moving end of the selection; edits change m_strText in place and call
 * FitTextArea afterwards for CNoteTextBox targets. Vertical formats swap the roles of the two axes
 * throughout, with each new column lying to the left of the one before.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
	public class TextEditor
	{
        /// <summary>
        /// The shape whose text is being edited; null means no editing. Most members read
        /// m_ntNoteText.m_strText through it without a null check, so they need a shape set by
        /// SetTarget first.
        /// </summary>
        private CNoteShape m_noteTarget;

        /// <summary>
        /// Caret positions between characters, each in 0..text length, or -1 for no caret.
        /// m_SelBegin stays put while a range is extended and m_SelEnd moves, so either may be the
        /// larger; code that needs bounds takes Min and Max.
        /// </summary>
        private int m_SelBegin;
		private int m_SelEnd;
		/// <summary>
		/// When set, caret index n is drawn at the trailing edge of character n-1 instead of the
		/// leading edge of character n. The two differ when n starts a wrapped row: the flag keeps
		/// the caret at the end of the previous row after a click past a row's end or an End key.
		/// </summary>
		private bool m_bFromPrevCharEnd;

        /// <summary>
        /// Private copy of the font, plus the layout rectangle and format, all set by InitTextInfo;
        /// every measurement and IsVertical depend on them.
        /// </summary>
        private Font	        m_Font;
		private	RectangleF		m_rcLayout;
		private	StringFormat	m_sfFormat;

		/// <summary>
		/// Fill and outline used for each selected row's rectangle in DrawSelection.
		/// </summary>
		private	Brush		m_brushSelBK;
		private	Pen			m_penSelBorder;
        /// <summary>
        /// True between HandleMouseDown and HandleMouseUp; HandleMouseMove only extends the
        /// selection while it is set.
        /// </summary>
        private bool        m_bDragSel;
		/// <summary>
		/// Remembered column across repeated line moves: the x (or y in vertical layout) of the
		/// caret centre when a run of line moves began. Any value at or below -1000 means none is
		/// remembered, so the next line move records the current caret position.
		/// </summary>
		private	int			m_UpDownBeginXPos;

		/// <summary>
		/// Window whose Graphics is created for HitTest, line moves and Home/End, which run outside
		/// painting.
		/// </summary>
		public IntPtr		m_hWndParent;
        /// <summary>
        /// When false, DrawIBeam draws nothing; key presses and added characters set it back to
        /// true.
        /// </summary>
        public bool         m_bDrawIBream;
        /// <summary>
        /// Set after a cut or paste; the next typed character or single-character Delete checks in
        /// an undo step before changing the text and clears the flag.
        /// </summary>
        public bool         m_bNeedChecking;
        /// <summary>
        /// Optional undo manager; when null every undo check-in is skipped.
        /// </summary>
        public IUndoMgr     m_curUndoMgr;

        /// <summary>
        /// Read-only access to the target; it changes only through SetTarget.
        /// </summary>
        public CNoteShape m_NoteTarget
		{
			get{
				return m_noteTarget;
			}
		}

		public	TextEditor()
		{
			m_brushSelBK = new SolidBrush(Color.FromArgb(0x66, 90, 128, 178));
			m_penSelBorder = new Pen(Color.FromArgb(94, 255, 255, 255));

			// -1 means no caret yet; DrawSelectionText draws nothing until a click or
			// SelectLastChar places one.
			m_SelBegin = -1;
			m_SelEnd = -1;
			m_bFromPrevCharEnd=false;

		    m_UpDownBeginXPos = -1000;
            m_bDrawIBream = true;
            m_curUndoMgr = null;
            m_bNeedChecking = false;
		}

		public bool IsEditing()
		{
			return (m_noteTarget != null);
		}

		/// <summary>
		/// Compares by reference with the current target.
		/// </summary>
		public	bool IsOwned(CNoteObject noteShape)
		{
			return (m_noteTarget == noteShape);
		}

		/// <summary>
		/// Reads the format given to InitTextInfo, so it needs that call first. In vertical layout
		/// characters run top to bottom and later columns lie to the left, which is why the code
		/// below pairs a Bottom/Top test for rows with a Left/Right test for columns.
		/// </summary>
		public	bool IsVertical()
		{
			return (((m_sfFormat.FormatFlags & StringFormatFlags.DirectionVertical) & StringFormatFlags.DirectionVertical ) == StringFormatFlags.DirectionVertical);
		}

		/// <summary>
		/// Switching targets drops the caret (-1), so nothing is drawn until a click or
		/// SelectLastChar, and clears the remembered column and the row-end flag. The font and
		/// layout from InitTextInfo are kept until the next call to it.
		/// </summary>
		public	void SetTarget(CNoteShape noteShape)
		{
			m_noteTarget = noteShape;
			
            m_SelBegin = -1;
			m_SelEnd = -1;
			m_bFromPrevCharEnd = false;
			
            m_UpDownBeginXPos = -1000;
            m_bDrawIBream = true;
		}

        /// <summary>
        /// Places a caret after the last character; for empty text that is index 0.
        /// </summary>
        public void SelectLastChar()
        {
            m_SelBegin = m_noteTarget.m_ntNoteText.m_strText.Length;
            m_SelEnd = m_SelBegin;
        }

		/// <summary>
		/// Takes the font, layout and format the owning shape has just drawn its text with. The shape
		/// disposes its font when the paint ends, so the editor measures with a copy of its own.
		/// </summary>
		public	void InitTextInfo(Font font, RectangleF rcLayout, StringFormat sfFormat)
		{
            // Disposing the previous copy before replacing it means only one clone is held at a
            // time.
            if (m_Font != null)
            {
                m_Font.Dispose();
            }
            m_Font = (Font)font.Clone();
			m_rcLayout = rcLayout;
			m_sfFormat = sfFormat;
		}

		/// <summary>
		/// Returns a list where entry i is the layout box of character i, then shifts the boxes on
		/// the last row of each line so they match centre or far alignment. The list has one entry
		/// more than the text when the text ends with '\n'. Every caller builds a fresh list, so it
		/// always reflects the current text.
		/// </summary>
		private List<Region> MeasureCharacterRanges(Graphics g)
		{
			List<Region> rgnList = new List<Region>();
            string strText = m_noteTarget.m_ntNoteText.m_strText;
            // A trailing newline has no character after it, so a space is appended to give the
            // empty last row a box for the caret. Example: "ab\n" is measured as "ab\n ", giving
            // four boxes, with box 3 on the new row.
            if (strText.Length > 0 && strText[strText.Length - 1] == '\n')
            {
                strText += " ";
            }

			// GDI+ accepts at most 32 measurable ranges per format, so the text is measured in
			// chunks of 32 one-character ranges; 70 characters become chunks starting at 0, 32 and
			// 64, the last holding 6.
			for (int nStart=0; nStart < strText.Length; nStart += 32)
			{
				int nCount = Math.Min(strText.Length-nStart, 32);
                // A copy per chunk leaves m_sfFormat untouched; MeasureTrailingSpaces gives spaces
                // real widths so they can hold a caret.
                StringFormat format = new StringFormat(m_sfFormat);
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                CharacterRange[] cranges = new CharacterRange[nCount];
				for (int i=0; i < nCount; i++)
				{
					cranges[i].First = nStart + i;
					cranges[i].Length = 1;
				}
				format.SetMeasurableCharacterRanges(cranges);

                // Each call lays out the whole string but returns regions only for this chunk's
                // ranges; appending them in order keeps the list index equal to the character
                // index.
                Region[] regions = g.MeasureCharacterRanges(strText, m_Font, m_rcLayout, format);
				foreach (Region r in regions )
				{
					rgnList.Add(r);
				}
			}

            // Second pass: walk the text one '\n'-separated line at a time, with nStartOffsetAll
            // the index of the line's first character. For "ab\ncd" the lines start at 0 and 3.
            string strSplitContent = strText;
			int nStartOffsetAll = 0;
			string[] arrContent = strSplitContent.Split(new Char[]{'\n'});
			foreach (string strLine in arrContent)
			{
				int nEndOffsetAll = nStartOffsetAll + strLine.Length;
				// nEndOffsetAll is the index just past the line, which holds the newline unless
				// this is the final line.
				if (nEndOffsetAll < strText.Length && strText[nEndOffsetAll] == '\n')
				{
					// need process 
					RectangleF rcEnter = rgnList[nEndOffsetAll].GetBounds(g);

					// A box whose bottom lies below the newline's top shares its row. Shifting
					// that row by half the newline's width for centre alignment, or all of it for
					// far alignment, places the boxes as if the newline took no room: a row of
					// width W+w centred in L starts at (L-W-w)/2, a row of W at (L-W)/2, a
					// difference of w/2.
					float fMaxBottom = rcEnter.Top;
                    float fMaxRight = rcEnter.Right;
					// The walk starts at the newline itself and goes back only through the line's
					// last visual row.
					for (int nIndex=nEndOffsetAll; nIndex >= nStartOffsetAll; nIndex--)
					{
						RectangleF rcText = rgnList[nIndex].GetBounds(g);

						if (rcText.Bottom > fMaxBottom && !IsVertical())
						{
							if (m_sfFormat.Alignment == StringAlignment.Center)
							{
								rgnList[nIndex].Translate((rcEnter.Width)/2, 0);
							}
							else if (m_sfFormat.Alignment == StringAlignment.Far)
							{
								rgnList[nIndex].Translate((rcEnter.Width), 0);
							}
						}
                        else if (rcText.Left < fMaxRight && IsVertical())
                        {
                            if (m_sfFormat.Alignment == StringAlignment.Center)
                            {
                                rgnList[nIndex].Translate(0, (rcEnter.Height) / 2);
                            }
                            else if (m_sfFormat.Alignment == StringAlignment.Far)
                            {
                                rgnList[nIndex].Translate(0, (rcEnter.Height));
                            }
                        }
                        else
                        {
                            // The first box on an earlier wrapped row ends the walk; those rows
                            // end without a newline and are not shifted here.
                            break;
                        }
					}
				}

				// Same correction for a line ending in spaces, shifting by the total size of the
				// trailing run. A row ending in spaces and then a newline receives both shifts.
				if (strLine.Length > 0 && strLine[strLine.Length-1] == ' ')
				{
					// need process 
					float fTotalWidth = 0;
					float fTotalHeight = 0;
					// Sums the trailing spaces from the end, stopping at the first other
					// character. Example: two spaces each 5 wide give fTotalWidth 10, so a centred
					// row moves 5.
					for (int nIndex=strLine.Length-1; nIndex >= 0; nIndex--)
					{
						if (strLine[nIndex] != ' ')
						{
							break;
						}
						fTotalWidth += rgnList[nStartOffsetAll+nIndex].GetBounds(g).Width;
                        fTotalHeight += rgnList[nStartOffsetAll + nIndex].GetBounds(g).Height;
					}

					// The line's last space is the reference box for deciding which boxes share
					// its row.
					int nBeginFixNoSpaceIndex = nStartOffsetAll+strLine.Length-1;
					RectangleF rcFirst = rgnList[nBeginFixNoSpaceIndex].GetBounds(g);
					float fMaxBottom = rcFirst.Top;
                    float fMaxRight = rcFirst.Right;
					for (int nIndex=nEndOffsetAll; nIndex >= nStartOffsetAll; nIndex--)
					{
						// On the final line nEndOffsetAll is one past the list, so that index is
						// skipped.
						if (nIndex >= strText.Length)
						{
							continue;
						}

						RectangleF rcText = rgnList[nIndex].GetBounds(g);

						if (rcText.Bottom > fMaxBottom && !IsVertical())
						{
							if (m_sfFormat.Alignment == StringAlignment.Center)
							{
								rgnList[nIndex].Translate(fTotalWidth/2, 0);
							}
							else if (m_sfFormat.Alignment == StringAlignment.Far)
							{
								rgnList[nIndex].Translate(fTotalWidth, 0);
							}
						}
                        else if (rcText.Left < fMaxRight && IsVertical())
                        {
                            if (m_sfFormat.Alignment == StringAlignment.Center)
                            {
                                rgnList[nIndex].Translate(0, fTotalHeight / 2);
                            }
                            else if (m_sfFormat.Alignment == StringAlignment.Far)
                            {
                                rgnList[nIndex].Translate(0, fTotalHeight);
                            }
                        }
                        else
                        {
                            break;
                        }
					}
				}

				// The +1 steps over the '\n' that Split removed.
				nStartOffsetAll += strLine.Length + 1;
			}

			return rgnList;
		}

        /// <summary>
        /// Fills the selected characters [min, max) one visual row at a time. Boxes are unioned
        /// while they stay on the current row. When a box starts a new row (its top at or below the
        /// previous box's bottom, or in vertical layout its right at or left of the previous box's
        /// left), the row so far is drawn and a new run starts. The last run is drawn after the
        /// loop.
        /// </summary>
        private void DrawSelection(Graphics g, List<Region> rgnList)
        {
            Region rgnSelTotal = new Region();
            rgnSelTotal.MakeEmpty();

            float fMaxBottom = (float)0.0;
            float fMaxRight = (float)0.0;
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);
            for (int nIndex = nStart; nIndex <= nEnd - 1; nIndex++)
            {
                if (rgnSelTotal.IsEmpty(g))
                {
                    rgnSelTotal = rgnList[nIndex].Clone();
                    RectangleF rc = rgnSelTotal.GetBounds(g);
                    fMaxBottom = rc.Bottom;
                    // fMaxRight holds the box's left edge, the value the vertical new-column test
                    // compares with.
                    fMaxRight = rc.Left;
                    continue;
                }

                RectangleF rcText = rgnList[nIndex].GetBounds(g);
                if ((fMaxBottom <= rcText.Top && !IsVertical()) || (fMaxRight >= rcText.Right && IsVertical()))
                {
                    RectangleF rc = rgnSelTotal.GetBounds(g);
                    // Only the bounding rectangle of the union is painted, so each row shows as
                    // one rectangle.
                    g.FillRectangle(m_brushSelBK, rc);
		            g.DrawRectangle(m_penSelBorder, rc.X, rc.Y, rc.Width, rc.Height);

                    rgnSelTotal = rgnList[nIndex].Clone();
                }
                else
                {
                    rgnSelTotal.Union(rgnList[nIndex]);
                }

                fMaxBottom = rcText.Bottom;
                fMaxRight = rcText.Left; 
            }

            RectangleF rcLast = rgnSelTotal.GetBounds(g);
            g.FillRectangle(m_brushSelBK, rcLast);
            g.DrawRectangle(m_penSelBorder, rcLast.X, rcLast.Y, rcLast.Width, rcLast.Height);
        }

		/// <summary>
		/// True when nIndex begins a visual row: index 0, or a box whose top is at or below the
		/// previous box's bottom (vertical: whose right is at or left of the previous box's left).
		/// An index past the list counts as not first.
		/// </summary>
		private	bool IsFirstText(int nIndex, Graphics g, List<Region> rgnList)
		{
			if (nIndex == 0)
			{
				return true;
			}

            if (nIndex >= rgnList.Count)
            {
                return false;
            }

			RectangleF rcCur = rgnList[nIndex].GetBounds(g);
			RectangleF rcPrev = rgnList[nIndex-1].GetBounds(g);
			if ((rcCur.Top >= rcPrev.Bottom && !IsVertical())
				|| (rcCur.Right <= rcPrev.Left && IsVertical()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the index of the first character on nIndex's row by walking back until a box
		/// lies wholly before that row and answering the index after it. Example: with rows "abc"
		/// and "def", nIndex 4 ('e') walks back to 'c' at 2, whose bottom is at or above the top of
		/// 'e', and returns 3.
		/// </summary>
		private int FindFirstText(int nIndex, Graphics g, List<Region> rgnList)
		{
			if (nIndex == 0)
			{
				return 0;
			}

			// Clamping lets a caret index equal to the list length use the last box's row.
			nIndex = Math.Min(rgnList.Count-1, nIndex);
			RectangleF rcCur = rgnList[nIndex].GetBounds(g);
			for (; nIndex >= 0; nIndex--)
			{
				RectangleF rc = rgnList[nIndex].GetBounds(g);
				if ((rc.Bottom <= rcCur.Top && !IsVertical())
					|| (rc.Left >= rcCur.Right && IsVertical()))
				{
					return nIndex+1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the index of the last character on nIndex's row by walking forward until a box
		/// lies wholly after the row and answering the one before it. An index at or past the text
		/// length, or a row that runs to the end of the list, gives the text length instead.
		/// Example: with rows "abc" and "def", nIndex 1 stops at 'd' (3) and returns 2.
		/// </summary>
		private int FindLastText(int nIndex, Graphics g, List<Region> rgnList)
		{
            if (nIndex >= m_noteTarget.m_ntNoteText.m_strText.Length)
			{
                return m_noteTarget.m_ntNoteText.m_strText.Length;
			}

			nIndex = Math.Max(0, nIndex);
			RectangleF rcCur = rgnList[nIndex].GetBounds(g);
			for (; nIndex < rgnList.Count; nIndex++)
			{
				RectangleF rc = rgnList[nIndex].GetBounds(g);
				if ((rc.Top >= rcCur.Bottom && !IsVertical())
					|| (rc.Right <= rcCur.Left && IsVertical()))
				{
					return nIndex-1;
				}
			}

            return m_noteTarget.m_ntNoteText.m_strText.Length;
		}

		/// <summary>
		/// Returns the caret bar for caret index nIndex: 2 units wide and one character tall in
		/// horizontal layout, or one character wide and 2 units tall in vertical layout.
		/// </summary>
		private Rectangle GetIBeamRect(int nIndex, Graphics g, List<Region> rgnList)
		{
			Rectangle rc = new Rectangle();
            // With no text there are no boxes, so the letter "A" is measured to find where and how
            // tall the first character would be, and the bar is centred in that box.
            if (m_noteTarget.m_ntNoteText.m_strText.Length == 0)
			{
                StringFormat format = new StringFormat(m_sfFormat);

				CharacterRange[] cranges = new CharacterRange[1];
				cranges[0].First = 0;
				cranges[0].Length = 1;
				format.SetMeasurableCharacterRanges(cranges);

				Region[] regions = g.MeasureCharacterRanges("A", m_Font, m_rcLayout, format);

				RectangleF rcText = regions[0].GetBounds(g);

				if (!IsVertical())
				{
					rc.Width = 2;
					rc.Height = (int)rcText.Height;
					rc.Y = (int)rcText.Y;
					rc.X = (int)(rcText.X + (rcText.Width-rc.Width)/2);
				}
				else
				{
					rc.Width = (int)rcText.Width;
					rc.Height = 2;
					rc.X = (int)rcText.X;
					rc.Y = (int)(rcText.Y + (rcText.Height-rc.Height)/2);
				}

				return rc;
			}

			// After a click past a row's end or an End key, the bar sits on the trailing edge of
			// the previous character, which keeps it on that row.
			if (m_bFromPrevCharEnd && nIndex > 0)
			{
				int nRects = nIndex-1;
				// Clamped so an index past the list still finds a box.
				nRects = Math.Min(rgnList.Count-1, nRects);
				RectangleF rcText = rgnList[nRects].GetBounds(g);
				if (!IsVertical())
				{
					rc = new Rectangle((int)rcText.Right-1, (int)rcText.Y-1, 2, (int)rcText.Height+2);
				}
				else
				{
					rc = new Rectangle((int)rcText.X-1, (int)rcText.Bottom-1, (int)rcText.Width+2, 2);
				}
			}
			else
			{
				// Otherwise the bar takes its along-row position from the leading edge of
				// character nIndex. Its cross-row extent comes from that same character when it
				// starts a row, and from the previous character otherwise; bAddRight moves the bar
				// to the last box's trailing edge. Example: text "ab" and nIndex 2: nLeft clamps
				// to 1, IsFirstText(2) is false so nRight is 1, and X becomes the right of 'b'
				// minus 1.
				int nLeft = nIndex;
				bool bAddRight = (nIndex >= rgnList.Count);

				nLeft = Math.Min(rgnList.Count-1, nLeft);
				int nRight = (IsFirstText(nIndex, g, rgnList)) ? nIndex : nIndex-1;
				nRight = Math.Max(0, nRight);
				nRight = Math.Min(rgnList.Count-1, nRight);

				RectangleF rcLeft = rgnList[nLeft].GetBounds(g);
				RectangleF rcRight = rgnList[nRight].GetBounds(g);
				if (!IsVertical())
				{
					rc = new Rectangle((int)rcLeft.X-1, (int)rcRight.Y-1, 2, (int)rcRight.Height+2);
					if (bAddRight)
					{
						rc.X = (int)rcLeft.Right-1;
					}
				}
				else
				{
					rc = new Rectangle((int)rcRight.X-1, (int)rcLeft.Y-1, (int)rcRight.Width+2, 2);
					if (bAddRight)
					{
						rc.Y = (int)rcLeft.Bottom-1;
					}
				}
			}

            return rc;
		}

		/// <summary>
		/// Draws the caret by inverting the pixels under its rectangle so it stays visible over any
		/// background. The area is copied from the target device context into a bitmap, every byte
		/// becomes 255 minus itself, and the bitmap is drawn back in place.
		/// </summary>
		private void DrawIBeam(Graphics g, List<Region> rgnList)
		{
            const uint SRCCOPY = 0x00CC0020;

            if (!m_bDrawIBream)
            {
                return;
            }

			// The caret is drawn at m_SelBegin, which equals m_SelEnd in this mode.
			Rectangle rc = GetIBeamRect(m_SelBegin, g, rgnList);

			using (Bitmap bmp = new Bitmap(rc.Width, rc.Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g2 = Graphics.FromImage(bmp))
                {
                    Win32API.POINT oldPt;
                    Matrix transform = g.Transform.Clone();
                    // The transform's translation is applied to the HDC's viewport origin so that
                    // BitBlt reads from the same spot DrawImage later paints in transformed
                    // coordinates; the second call moves the origin back. Only the offsets are
                    // applied, not scaling or rotation.
                    IntPtr hdc = g.GetHdc();
                    IntPtr hdc2 = g2.GetHdc();
                    Win32API.OffsetViewportOrgEx(hdc, (int)transform.OffsetX, (int)transform.OffsetY, out oldPt);
                    Win32API.BitBlt(hdc2, 0, 0, rc.Width, rc.Height, hdc, rc.X, rc.Y, SRCCOPY);
                    Win32API.OffsetViewportOrgEx(hdc, -(int)transform.OffsetX, -(int)transform.OffsetY, out oldPt);
                    // A Graphics cannot be drawn on while its HDC is held, so both are released
                    // before the bitmap is locked and drawn.
                    g2.ReleaseHdc();
                    g.ReleaseHdc();
                }

                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, rc.Width, rc.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);

                // Stride includes any row padding, so the whole buffer, padding included, is
                // inverted; a byte of 30 becomes 225.
                int bmpLen = bmpData.Stride * bmpData.Height;
                byte[] data = new byte[bmpLen];
                Marshal.Copy(bmpData.Scan0, data, 0, bmpLen);

                for (int i = 0; i < bmpLen; i++)
                {
                    data[i] = (byte)(255 - data[i]);
                }

                Marshal.Copy(data, 0, bmpData.Scan0, bmpLen);

                bmp.UnlockBits(bmpData);

                g.DrawImage(bmp, rc);
            }
		}

		/// <summary>
		/// A placed caret with both ends equal, as opposed to a range.
		/// </summary>
		public bool IsIBeamMode()
		{
			return (m_SelBegin >= 0 && m_SelBegin == m_SelEnd);
		}

        /// <summary>
        /// Painting entry point: it does nothing without a caret, otherwise it measures once and
        /// draws either the inverted caret or the selection rectangles.
        /// </summary>
        public void DrawSelectionText(Graphics g)
        {
            if (m_SelBegin == -1)
            {
                return;
            }

            List<Region> rgnList = MeasureCharacterRanges(g);

			if (IsIBeamMode())
			{
				DrawIBeam(g, rgnList);
			}
			else
            {
                DrawSelection(g, rgnList);
			}
		}

        /// <summary>
        /// Maps a point, in the same coordinates as the layout rectangle, to a caret index from 0
        /// to the text length. It also decides m_bFromPrevCharEnd, clearing it first so that only a
        /// click in the empty area past a row's end sets it.
        /// </summary>
        private int HitTest(Point pt)
        {
            m_bFromPrevCharEnd = false;
            if (m_noteTarget.m_ntNoteText.m_strText.Length == 0)
            {
                return 0;
            }

            using (Graphics g = Graphics.FromHwnd(m_hWndParent))
            {
                List<Region> rgnList = MeasureCharacterRanges(g);

                RectangleF rc = rgnList[0].GetBounds(g);
                float fMaxBottom = rc.Bottom;
                float fMaxRight = rc.Left;

                // A point before the first box on its row (vertical: above it) gives 0.
                if ((pt.X < rc.X && pt.Y < rc.Bottom && !IsVertical())
                    || (pt.Y < rc.Y && pt.X > rc.Left && IsVertical()))
                {
                    return 0;
                }

                int nFirstInRow = 0;
                // Boxes are scanned in reading order; the first whose row reaches below the point
                // and whose trailing side lies past it either contains the point or comes right
                // after it.
                for (int nIndex = 0; nIndex < rgnList.Count; nIndex++)
                {
                    RectangleF rcText = rgnList[nIndex].GetBounds(g);
                    if ((pt.Y < rcText.Bottom && pt.X < rcText.Right && !IsVertical())
                        || (pt.X > rcText.Left && pt.Y < rcText.Bottom && IsVertical())
                        )
                    {
                        // A newline has no visible text, so clicking on it puts the caret before
                        // it, at the end of its line.
                        if (nIndex < m_noteTarget.m_ntNoteText.m_strText.Length
                            && m_noteTarget.m_ntNoteText.m_strText[nIndex] == '\n')
                        {
                            // click left or right in the '\n', return nIndex
                            return nIndex;
                        }

                        // Otherwise the nearer edge decides: a box spanning x 20 to 30 clicked at
                        // 27 is nearer its right, giving nIndex+1. The Min keeps the appended
                        // space's box from yielding more than the text length.
                        if ((Math.Abs(pt.X - rcText.Left) < Math.Abs(pt.X - rcText.Right) && !IsVertical())
                            || (Math.Abs(pt.Y - rcText.Top) < Math.Abs(pt.Y - rcText.Bottom) && IsVertical()))
                        {
                            return nIndex;
                        }
                        else
                        {
                            return Math.Min(nIndex + 1, m_noteTarget.m_ntNoteText.m_strText.Length);
                        }
                    }
                    else if ((fMaxBottom <= rcText.Top && !IsVertical())
                                || (fMaxRight >= rcText.Right && IsVertical()))
                    {
                        // new line
                        int nPrev = nIndex - 1;
                        // The point lies in the previous row's empty tail when it is past that
                        // row's last box and above its bottom (vertical: below it and right of its
                        // left edge).
                        RectangleF rcPrev = rgnList[nPrev].GetBounds(g);
                        if ((pt.X >= rcPrev.Right && pt.Y < rcPrev.Bottom && !IsVertical())
                            || (pt.Y >= rcPrev.Bottom && pt.X > rcPrev.Left && IsVertical()))
                        {
                            // click in the right empty area, return prev char
                            if (m_noteTarget.m_ntNoteText.m_strText[nPrev] == '\n')
                            {
                                // Before a newline the index already means the row's end.
                                return nPrev;
                            }
                            else
                            {
                                // Index nPrev+1 is also the start of the next row, so the flag
                                // makes the caret draw at the end of this row instead.
                                m_bFromPrevCharEnd = true;
                                return nPrev + 1;
                            }
                        }

                        // Remembers where the latest row starts, for the fallback scan below.
                        nFirstInRow = nIndex;
                    }

                    fMaxBottom = rcText.Bottom;
                    fMaxRight = rcText.Left;
                }

                // Reached when the point lies below every row. The last row is scanned by x
                // (vertical: by y) with the same nearer-edge rule, and a point past its end falls
                // through to the text length.
                for (int nIndex = nFirstInRow; nIndex < rgnList.Count; nIndex++)
                {
                    RectangleF rcText = rgnList[nIndex].GetBounds(g);
                    if ((pt.X < rcText.Right && !IsVertical())
                        || (pt.Y < rcText.Bottom && IsVertical()))
                    {
                        // click in this line
                        if ((Math.Abs(pt.X - rcText.Left) < Math.Abs(pt.X - rcText.Right) && !IsVertical())
                            || (Math.Abs(pt.Y - rcText.Top) < Math.Abs(pt.Y - rcText.Bottom) && IsVertical()))
                        {
                            return nIndex;
                        }
                        else
                        {
                            return nIndex + 1;
                        }
                    }
                }
            }

            return m_noteTarget.m_ntNoteText.m_strText.Length;
        }

		/// <summary>
		/// Starts a drag, collapses the selection to the clicked position and forgets any
		/// remembered column.
		/// </summary>
		public	void HandleMouseDown(Point pt)
		{
            m_bDragSel = true;
            m_SelBegin = HitTest(pt);
            m_SelEnd = m_SelBegin;
            m_UpDownBeginXPos = -1000;
		}

	    /// <summary>
	    /// Widens the selection to the word around it, with words bounded by spaces and newlines.
	    /// Example: in "ab cd" with the caret at 4, the backward walk stops on the space at 2 and
	    /// sets the begin to 3. The forward walk reaches the last character and sets the end to 5,
	    /// selecting "cd".
	    /// </summary>
	    public void HandleMouseDoubleClick()
	    {
            // Both ends must be valid caret positions, because the loops index the text from them.
            if (m_SelBegin >= 0 && m_SelBegin <= m_noteTarget.m_ntNoteText.m_strText.Length
                && m_SelEnd >= 0 && m_SelEnd <= m_noteTarget.m_ntNoteText.m_strText.Length)
            {
                for (int i = m_SelBegin; i >= 0; i--)
                {
                    m_SelBegin = i;

                    // The length check keeps a caret at the end of the text from being read as a
                    // character. With no delimiter found, the walk ends at 0.
                    if (m_SelBegin < m_noteTarget.m_ntNoteText.m_strText.Length
                        && (m_noteTarget.m_ntNoteText.m_strText[i] == ' ' || m_noteTarget.m_ntNoteText.m_strText[i] == '\n'))
                    {
                        m_SelBegin++;
                        break;
                    }
                }

                for (int i = m_SelEnd; i < m_noteTarget.m_ntNoteText.m_strText.Length; i++)
                {
                    m_SelEnd = i;

                    if (m_noteTarget.m_ntNoteText.m_strText[i] == ' ' || m_noteTarget.m_ntNoteText.m_strText[i] == '\n')
                    {
                        break;
                    }

                    // Reaching the last character without a delimiter places the end after it.
                    if (i == m_noteTarget.m_ntNoteText.m_strText.Length - 1)
                    {
                        m_SelEnd++;
                    }
                }
            }
	    }

		/// <summary>
		/// Returns true only when the moving end changed, so a false result means the selection is
		/// unchanged.
		/// </summary>
		public	bool HandleMouseMove(Point pt)
		{
            if (!m_bDragSel)
            {
                return false;
            }

            int nEnd = HitTest(pt);
            if (m_SelEnd != nEnd)
            {
                m_SelEnd = nEnd;
                return true;
            }
            return false;
		}

        public void HandleMouseUp()
        {
            m_bDragSel = false;
        }

        /// <summary>
        /// Copies [nSelBegin, nSelEnd) to the clipboard; the bounds must be ordered.
        /// </summary>
        private void CopySelectText(int nSelBegin, int nSelEnd)
        {
            string strTextCopy = m_noteTarget.m_ntNoteText.m_strText.Substring(nSelBegin, nSelEnd - nSelBegin);
            Clipboard.SetText(strTextCopy);
        }

        /// <summary>
        /// Removes [nSelBegin, nSelEnd) and leaves the caret at nSelBegin; nSelBegin must not
        /// exceed nSelEnd.
        /// </summary>
        public	void DelSelectedText(int nSelBegin, int nSelEnd)
        {
            m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Remove(nSelBegin, nSelEnd - nSelBegin);
            m_SelBegin = nSelBegin;
            m_SelEnd = nSelBegin;
        }

        /// <summary>
        /// With Shift only the moving end steps back, stopping at 0. Without it a range collapses
        /// to its start, and that press moves no further, while a plain caret steps one back, also
        /// stopping at 0.
        /// </summary>
        private void MoveSelectionPrev(bool bShiftPress)
        {
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);

            if (bShiftPress)
            {
                m_SelEnd--;
                m_SelEnd = Math.Max(0, m_SelEnd);
            }
            else
            {
                if (nStart != nEnd)
                {
                    m_SelBegin = m_SelEnd = nStart;
                }
                else
                {
                    m_SelBegin = --nStart;
                    m_SelBegin = Math.Max(0, m_SelBegin);
                    m_SelEnd = m_SelBegin;
                }
            }

        }

        /// <summary>
        /// Mirror of MoveSelectionPrev: Shift moves the end forward up to the text length, and
        /// without Shift a range collapses to its end.
        /// </summary>
        private void MoveSelectionNext(bool bShiftPress)
        {
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);

            if (bShiftPress)
            {
                m_SelEnd++;
                m_SelEnd = Math.Min(m_noteTarget.m_ntNoteText.m_strText.Length, m_SelEnd);
            }
            else
            {
                if (nStart != nEnd)
                {
                    m_SelBegin = m_SelEnd = nEnd;
                }
                else
                {
                    m_SelBegin = ++nStart;
                    m_SelBegin = Math.Min(m_noteTarget.m_ntNoteText.m_strText.Length, m_SelBegin);
                    m_SelEnd = m_SelBegin;
                }
            }
        }

        /// <summary>
        /// Moves to the row above (vertical: the column to the right) by hit-testing a point 10
        /// units beyond the caret's edge at the remembered column. Example: a caret bar at X 40,
        /// width 2, records column 41. Later presses keep probing at 41, so passing a short row
        /// does not pull the caret left for good.
        /// </summary>
        private void MoveSelectionPrevLine(bool bShiftPress)
        {
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);

            using (Graphics g = Graphics.FromHwnd(m_hWndParent))
            {
                List<Region> rgnList = MeasureCharacterRanges(g);

                Rectangle rc;
                if (bShiftPress)
                {
                    // With Shift the moving end is the one that travels; otherwise the caret
                    // leaves from the selection's start.
                    rc = GetIBeamRect(m_SelEnd, g, rgnList);
                }
                else
                {
                    rc = GetIBeamRect(nStart, g, rgnList);
                }

                // Only the first move of a run records the column; HandleKeyDown and
                // HandleMouseDown reset it.
                if (m_UpDownBeginXPos <= -1000)
                {
                    if (!IsVertical())
                    {
                        m_UpDownBeginXPos = rc.X + rc.Width / 2;
                    }
                    else
                    {
                        m_UpDownBeginXPos = rc.Y + rc.Height / 2;
                    }
                }

                int nResult = 0;
                if (!IsVertical())
                {
                    // HitTest also sets or clears m_bFromPrevCharEnd for the new position.
                    nResult = HitTest(new System.Drawing.Point(m_UpDownBeginXPos, rc.Y - 10));
                }
                else
                {
                    nResult = HitTest(new System.Drawing.Point(rc.Right + 10, m_UpDownBeginXPos));
                }

                // An unchanged index means there is no row above, so the column memory is dropped.
                if (nResult == nStart)
                {
                    m_UpDownBeginXPos = -1000;
                }

                if (bShiftPress)
                {
                    m_SelEnd = nResult;
                }
                else
                {
                    m_SelBegin = nResult;
                    m_SelEnd = m_SelBegin;
                }
            }
        }

        /// <summary>
        /// Same as MoveSelectionPrevLine but toward the row below (vertical: the column to the
        /// left). It leaves from the selection's end and probes past the caret's bottom edge
        /// (vertical: its left edge).
        /// </summary>
        private void MoveSelectionNextLine(bool bShiftPress)
        {
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);

            using (Graphics g = Graphics.FromHwnd(m_hWndParent))
            {
                List<Region> rgnList = MeasureCharacterRanges(g);

                Rectangle rc;
                if (bShiftPress)
                {
                    rc = GetIBeamRect(m_SelEnd, g, rgnList);
                }
                else
                {
                    rc = GetIBeamRect(nEnd, g, rgnList);
                }

                if (m_UpDownBeginXPos <= -1000)
                {
                    if (!IsVertical())
                    {
                        m_UpDownBeginXPos = rc.X + rc.Width / 2;
                    }
                    else
                    {
                        m_UpDownBeginXPos = rc.Y + rc.Height / 2;
                    }
                }

                int nResult = 0;
                if (!IsVertical())
                {
                    nResult = HitTest(new System.Drawing.Point(m_UpDownBeginXPos, rc.Bottom + 10));
                }
                else
                {
                    nResult = HitTest(new System.Drawing.Point(rc.Left - 10, m_UpDownBeginXPos));
                }

                if (nResult == nEnd)
                {
                    m_UpDownBeginXPos = -1000;
                }

                if (bShiftPress)
                {
                    m_SelEnd = nResult;
                }
                else
                {
                    m_SelBegin = nResult;
                    m_SelEnd = m_SelBegin;
                }
            }
        }

	    /// <summary>
	    /// Handles navigation, clipboard and Delete keys and returns true when it acted on the key;
	    /// other keys, including Ctrl+B and Ctrl+W, return false.
	    /// </summary>
	    public bool HandleKeyDown(Keys keys)
        {
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);

            // Any key that is not a row move clears the remembered column: Up and Down are the row
            // moves in horizontal layout, and Left and Right in vertical layout, which the second
            // switch covers.
            switch (keys)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Up | Keys.Shift:
                case Keys.Down | Keys.Shift:
                    break;
                default:
                    if (!IsVertical())
                    {
                        m_UpDownBeginXPos = -1000;
                    }
                    break;
            }

            switch (keys)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Left | Keys.Shift:
                case Keys.Right | Keys.Shift:
                    break;
                default:
                    if (IsVertical())
                    {
                        m_UpDownBeginXPos = -1000;
                    }
                    break;
            }

            // IBeam is visible
            m_bDrawIBream = true;

            switch (keys)
            {
                // Selects everything, with the moving end at the text length.
                case Keys.A | Keys.Control:
                    {
                        m_SelBegin = 0;
                        m_SelEnd = m_noteTarget.m_ntNoteText.m_strText.Length;
                        return true;
                    }
                // The undo step is checked in before the text changes, and m_bNeedChecking makes
                // the next typed character check in another.
                case Keys.X | Keys.Control:
                    {
                        if (nStart != nEnd)
                        {
                            if (m_curUndoMgr != null)
                            {
                                m_curUndoMgr.CheckInUndo(1, null);
                            }

                            CopySelectText(nStart, nEnd);
                            DelSelectedText(nStart, nEnd);

                            m_bNeedChecking = true;
                        }
                        return true;
                    }
                case Keys.C | Keys.Control:
                    {
                        if (nStart != nEnd)
                        {
                            CopySelectText(nStart, nEnd);
                        }
                        return true;
                    }
                // Accepts either text format. A selection is deleted first, which leaves
                // m_SelBegin at its start, and the clipboard text goes in there. Example: a caret
                // at 3 and clipboard "xyz" leave the caret at 6.
                case Keys.V | Keys.Control:
                    {
                        if (Clipboard.ContainsText(TextDataFormat.Text) || 
                            Clipboard.ContainsText(TextDataFormat.UnicodeText))
                        {
                            if (m_curUndoMgr != null)
                            {
                                m_curUndoMgr.CheckInUndo(1, null);
                            }

                            if (nStart != nEnd)
                            {
                                DelSelectedText(nStart, nEnd);
                            }
                            string strText = Clipboard.GetText();
                            m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Insert(m_SelBegin, strText);
                            m_SelBegin += strText.Length;
                            m_SelEnd = m_SelBegin;

                            if (m_noteTarget is CNoteTextBox)
                            {
                                ((CNoteTextBox)m_noteTarget).FitTextArea();
                            }

                            m_bNeedChecking = true;
                        }
                        return true;
                    }
                // Recognised but not acted on, so it reaches the final return false.
                case Keys.B | Keys.Control:
                    break;
                case Keys.W | Keys.Control:
                    break;
                // In vertical layout characters run down a column, so Up and Down move by
                // character.
                case Keys.Up:
                case Keys.Up | Keys.Shift:
                    {
                        if (!IsVertical())
                        {
                            MoveSelectionPrevLine(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        else
                        {
                            MoveSelectionPrev(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        return (true);
                    }

                case Keys.Down:
                case Keys.Down | Keys.Shift:
                    {
                        if (!IsVertical())
                        {
                            MoveSelectionNextLine(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        else
                        {
                            MoveSelectionNext(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        return (true);
                    }
                // In vertical layout the previous column lies to the right, so Right moves to it
                // and Left moves to the next column.
                case Keys.Right:
                case Keys.Right | Keys.Shift:
                    {
                        if (!IsVertical())
                        {
                            MoveSelectionNext(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        else
                        {
                            MoveSelectionPrevLine(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }

                        return (true);
                    }
                case Keys.Left:
                case Keys.Left | Keys.Shift:
                    {
                        if (!IsVertical())
                        {
                            MoveSelectionPrev(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        else
                        {
                            MoveSelectionNextLine(((keys & Keys.Shift) == Keys.None) ? false : true);
                        }
                        return (true);
                    }
                // With a range, the backspace path of HandleAddChar deletes it. Otherwise the
                // character after the caret is removed and the caret stays put; at the end of the
                // text nothing changes.
                case Keys.Delete:
                    {
                        if (m_SelBegin != m_SelEnd)
                        {
                            // select mode, del select text
                            HandleAddChar((char)8);
                        }
                        else
                        {
                            if (m_SelBegin >= 0 && m_SelBegin != m_noteTarget.m_ntNoteText.m_strText.Length)
                            {
                                // A check-in happens only when a cut or paste came before; further
                                // deletes then make no check-ins until the flag is set again.
                                if (m_bNeedChecking)
                                {
                                    m_bNeedChecking = false;

                                    if (m_curUndoMgr != null)
                                    {
                                        m_curUndoMgr.CheckInUndo(1, null);
                                    }
                                }

                                m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Remove(m_SelBegin, 1);
                            }
                        }

                        if (m_noteTarget is CNoteTextBox)
                        {
                            ((CNoteTextBox)m_noteTarget).FitTextArea();
                        }

                        return true;
                    }
                // Home moves to the first character of the row. When the caret is drawn at a row's
                // end, its index belongs to the next row, so the row of index-1 is used. Example:
                // with rows "abc" and "def" and the caret at 3 drawn after 'c', FindFirstText(2)
                // gives 0, not 3.
                case Keys.Home:
                case Keys.Home | Keys.Shift:
                    {
                        using (Graphics g = Graphics.FromHwnd(m_hWndParent))
                        {
                            List<Region> rgnList = MeasureCharacterRanges(g);

                            if ((keys & Keys.Shift) != Keys.None)
                            {
                                if (m_bFromPrevCharEnd)
                                {
                                    m_SelEnd = FindFirstText(m_SelEnd > 0 ? m_SelEnd - 1 : m_SelEnd, g, rgnList);
                                }
                                else
                                {
                                    m_SelEnd = FindFirstText(m_SelEnd, g, rgnList);
                                }
                            }
                            else
                            {
                                if (m_bFromPrevCharEnd)
                                {
                                    m_SelBegin = FindFirstText(nStart > 0 ? nStart - 1 : nStart, g, rgnList);
                                }
                                else
                                {
                                    m_SelBegin = FindFirstText(nStart, g, rgnList);
                                }
                                m_SelEnd = m_SelBegin;
                            }

                            m_bFromPrevCharEnd = false;
                        }

                        return true;
                    }
                // End moves past the last character of the row. Example: with rows "abc" and "def"
                // and the caret at 1, FindLastText gives 2. Since 'c' is not a newline the caret
                // goes to 3, with m_bFromPrevCharEnd set so it draws after 'c' and not before 'd'.
                case Keys.End:
                case Keys.End | Keys.Shift:
                    {
                        using (Graphics g = Graphics.FromHwnd(m_hWndParent))
                        {
                            List<Region> rgnList = MeasureCharacterRanges(g);

                            if ((keys & Keys.Shift) != Keys.None)
                            {
                                if (m_bFromPrevCharEnd)
                                {
                                    m_SelEnd = FindLastText(m_SelEnd > 0 ? m_SelEnd - 1 : m_SelEnd, g, rgnList);
                                }
                                else
                                {
                                    m_SelEnd = FindLastText(m_SelEnd, g, rgnList);
                                }

                                // A caret before a newline already ends the row, so the index
                                // stays and the flag clears.
                                if (m_SelEnd < m_noteTarget.m_ntNoteText.m_strText.Length
                                    && m_noteTarget.m_ntNoteText.m_strText[m_SelEnd] != '\n')
                                {
                                    m_SelEnd++;

                                    m_bFromPrevCharEnd = true;
                                }
                                else
                                {
                                    m_bFromPrevCharEnd = false;
                                }
                            }
                            else
                            {
                                if (m_bFromPrevCharEnd)
                                {
                                    m_SelBegin = FindLastText(nEnd > 0 ? nEnd - 1 : nEnd, g, rgnList);
                                }
                                else
                                {
                                    m_SelBegin = FindLastText(nEnd, g, rgnList);
                                }

                                if (m_SelBegin < m_noteTarget.m_ntNoteText.m_strText.Length
                                    && m_noteTarget.m_ntNoteText.m_strText[m_SelBegin] != '\n')
                                {
                                    m_SelBegin++;

                                    m_bFromPrevCharEnd = true;
                                }
                                else
                                {
                                    m_bFromPrevCharEnd = false;
                                }

                                m_SelEnd = m_SelBegin;
                            }
                        }

                        return true;
                    }
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Decides whether HandleAddChar will act. Control characters are refused except backspace
        /// and carriage return, and both selection ends must lie in 0..text length, so a missing
        /// caret (-1) refuses everything.
        /// </summary>
        public bool WillHasOperation(char cAdd)
        {
            if (char.IsControl(cAdd) && cAdd != '\b' && cAdd != '\r')
            {
                return false;
            }

            if (m_SelBegin >= 0 && m_SelBegin <= m_noteTarget.m_ntNoteText.m_strText.Length
                && m_SelEnd >= 0 && m_SelEnd <= m_noteTarget.m_ntNoteText.m_strText.Length)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies one typed character. Any selection is removed first; a backspace then deletes
        /// the character before the caret only if nothing was removed, and any other character is
        /// inserted at the caret. Example: "hello" with selection 1..3 and 'X' typed becomes "hXlo"
        /// with the caret at 2.
        /// </summary>
        public bool HandleAddChar(char cAdd)
        {
            if (!WillHasOperation(cAdd))
            {
                return false;
            }

            // The first edit after a cut or paste checks in an undo step before changing the text.
            if (m_bNeedChecking)
            {
                m_bNeedChecking = false;

                if (m_curUndoMgr != null)
                {
                    m_curUndoMgr.CheckInUndo(1, null);
                }
            }

            bool bHaveDeleted = false;
            int nStart = Math.Min(m_SelBegin, m_SelEnd);
            int nEnd = Math.Max(m_SelBegin, m_SelEnd);
            if (nStart != nEnd)
            {
                m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Remove(nStart, nEnd - nStart);
                nEnd = nStart;

                bHaveDeleted = true;
            }

            if ((int)cAdd == 8)
            {
                // With no selection and the caret at 0, a backspace changes nothing but still
                // returns true.
                if (!bHaveDeleted && nStart > 0)
                {
                    m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Remove(nStart - 1, 1);
                    nStart--;
                    nEnd--;
                }
            }
            else
            {
                // A carriage return is stored as '\n', the separator that MeasureCharacterRanges
                // and HitTest look for.
                if ((int)cAdd == '\r')
                {
                    cAdd = '\n';
                }

                m_noteTarget.m_ntNoteText.m_strText = m_noteTarget.m_ntNoteText.m_strText.Insert(nStart, cAdd.ToString());
                nStart += cAdd.ToString().Length;
                nEnd = nStart;
            }

            m_SelBegin = nStart;
            m_SelEnd = nEnd;

            m_bDrawIBream = true;

            // Text boxes refit to the changed text; other shapes are left as they are.
            if (m_noteTarget is CNoteTextBox)
            {
                CNoteTextBox strBox=(CNoteTextBox)m_noteTarget;
                strBox.FitTextArea();
            }

            return true;
        }
    }
}
