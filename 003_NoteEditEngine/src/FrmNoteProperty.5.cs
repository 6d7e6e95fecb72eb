/*
 * Applies edits from the property form's controls to the note being edited (m_curEditNote), then
 * calls m_pParent.Invalidate so the edit is redrawn at once. Many handlers return early while
 * m_bInitialUIValue is set, so values loaded into controls are not written back into the note.
 * Paired track bars and up-downs copy their value to each other. Owner-draw handlers paint dash,
 * line-cap and gradient previews inside combo box items, and the Update*BtnImage methods paint a
 * colour strip onto button images. One set of shadow handlers serves both the note's shadow and a
 * CNoteShape's text shadow, choosing between them by comparing sender with the note-shadow
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BasicUtility;
using NoteEditEngine;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
	public partial class FrmNoteProperty : Form
	{
		// 这事件处理，主要是修改播放器显示源相应修改。因为这改变可能导致界面有
		// 些地方的显示错误。如Slider，NumericUpdownControl
		private void VideoWidthUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Values being loaded into the form must not trigger a resize of the video source.
			if (m_bInitialUIValue)
			{
				return;
			}

			// 防止递归循环
			if (m_bChangingImageSize)
			{
				return;
			}

			// The flag stays set until UpdateVideoSize has run, so any re-entry into this handler
			// from the ratio and height controls changed below returns at once.
			m_bChangingImageSize = true;

			// 把大小值应用的standard source size 上，从而得出百分比的新值
			int nStdWidth = 0, nStdHeight = 0;
			// The percentage is the new width against the standard source width, so that width
			// must be nonzero: decimal division by zero throws DivideByZeroException. Example:
			// width 321 against 640 gives 50.15625, and Math.Ceiling gives 51.
			m_curEditNote.GetSourceSize(ref nStdWidth, ref nStdHeight);
			// 这个比较特别，用自定义的取整方法会让这个值变化
			decimal dPercent = Math.Ceiling(
				VideoWidthUpDown.Value / (decimal)nStdWidth * (decimal)100);
			setNumericUpdownValue((int)dPercent, WidthRatioUpDown);

			// With the ratio locked, the height ratio copies the width ratio. The height becomes
			// width times stdHeight/stdWidth; for 640x480 and a width of 321 that is 240.75, which
			// rounds to 241. Math.Round on a decimal sends midpoints to the even neighbour.
			if (KeepRatiochkBox.Checked)
			{
				HeightRatioUpDown.Value = WidthRatioUpDown.Value;

				dPercent = Math.Round(VideoWidthUpDown.Value
					* (nStdHeight / (decimal)nStdWidth));
				setNumericUpdownValue((int)dPercent, VideoHeightUpDown);
			}

			UpdateVideoSize();
			m_bChangingImageSize = false;
		}

		/// <summary>
		/// The item index is cast straight to NotePenDashType, so the combo items must be listed in
		/// enum order. Each note type keeps its dash style in its own field, and CNoteLine uses
		/// m_nDashType. For any other note type only the redraw happens.
		/// </summary>
		private void DashTypeCmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_BorderDashType
					= (NotePenDashType)DashTypeCmb.SelectedIndex;
			}
			else if (m_curEditNote is CNoteLine)
			{
				((CNoteLine)m_curEditNote).m_nDashType
					= (NotePenDashType)DashTypeCmb.SelectedIndex;
			}
			else if (m_curEditNote is CNoteImage)
			{
				((CNoteImage)m_curEditNote).m_BorderDashType
					= (NotePenDashType)DashTypeCmb.SelectedIndex;
			}
			else if (m_curEditNote is CNoteMultiPos)
			{
				((CNoteMultiPos)m_curEditNote).m_BorderDashType
					= (NotePenDashType)DashTypeCmb.SelectedIndex;
			}

			m_pParent.Invalidate();
		}


		/// <summary>
		/// The cast requires the note to be a CNoteFsPlayer, or it throws InvalidCastException. A
		/// clockwise angle is stored negated: 30 with ClockWiseBtn checked is passed as -30,
		/// together with the current position m_nCurPos.
		/// </summary>
		private void UpdateDegree()
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			float fRotate = Convert.ToSingle(rotateUpDown.Value);

			if (ClockWiseBtn.Checked)
			{
				fRotate = -fRotate;
			}

			((CNoteFsPlayer)m_curEditNote).ModifyDegree(fRotate, m_nCurPos);
			m_pParent.Invalidate();
		}

		private void rotateUpDown_ValueChanged(object sender, EventArgs e)
		{
			UpdateDegree();
		}

		/// <summary>
		/// Both direction buttons re-apply the current angle, so switching direction flips the sign
		/// of the stored rotation without retyping the value.
		/// </summary>
		private void CounterClockWiseBtn_Click(object sender, EventArgs e)
		{
			UpdateDegree();
		}

		private void ClockWiseBtn_Click(object sender, EventArgs e)
		{
			UpdateDegree();
		}

		/// <summary>
		/// Setting the up-down's Value raises its ValueChanged, which writes the same width again.
		/// Setting a TrackBar's Value does not raise Scroll, so the mirroring stops there. Both
		/// controls need matching ranges, because an out-of-range Value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void MosaicBlockWidthSld_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			((CNoteMosaic)m_curEditNote).BlockWidth = MosaicBlockWidthSld.Value;
			MosaicBlockWidthUpDown.Value = MosaicBlockWidthSld.Value;
			m_pParent.Invalidate();
		}

		private void MosaicBlockWidthUpDown_ValueChanged(object sender,
			System.EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// The decimal cast truncates toward zero, so 7.9 becomes 7.
			int value = (int)MosaicBlockWidthUpDown.Value;
			((CNoteMosaic)m_curEditNote).BlockWidth = value;
			MosaicBlockWidthSld.Value = value;
			m_pParent.Invalidate();
		}

		private void DashTypeCmb_DrawItem(System.Object sender,
			System.Windows.Forms.DrawItemEventArgs e)
		{
			// Each combo item draws a 3-pixel black line in its own dash style, inset 6 pixels
			// from both sides and centred vertically. The pen is made for each item and disposed
			// after drawing.
			e.DrawBackground();

			NotePenDashType dahstype = (NotePenDashType)e.Index;
			Pen pen = CNoteObject.GiveMeAPen(Color.Black, 3.0f, dahstype);

			Point p1, p2;

			p1 = new Point(e.Bounds.X + 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			p2 = new Point(e.Bounds.Right - 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			e.Graphics.DrawLine(pen, p1, p2);

			pen.Dispose();

			e.DrawFocusRectangle();
		}

		// Get me a line pen！
		private Pen GetMeLinePen(Color clr, float fWidth, TypeOfPenCap penCap,
			bool bStart)
		{
			Pen curPen = new Pen(clr, fWidth);

			float fAdjustableArrowCapHeight = 5;
			float fAdjustableArrowCapWidth = 5;

			System.Drawing.Drawing2D.CustomLineCap customLineCap = null;

			switch (penCap)
			{
				case TypeOfPenCap.OpenArrow:
					customLineCap = new System.Drawing.Drawing2D.AdjustableArrowCap(
						fAdjustableArrowCapHeight,
						fAdjustableArrowCapWidth, false);
					break;
				case TypeOfPenCap.Arrow:
					customLineCap = new System.Drawing.Drawing2D.AdjustableArrowCap(
						fAdjustableArrowCapHeight,
						fAdjustableArrowCapWidth, true);
					break;
				case TypeOfPenCap.OvalArrow:
					// Set up to make a circular custom end cap.
					System.Drawing.Drawing2D.GraphicsPath path
						= new System.Drawing.Drawing2D.GraphicsPath();
					// The ellipse runs from -2.5 to 2.5 on each axis, so the circle is centred on
					// the endpoint.
					path.AddEllipse(-fAdjustableArrowCapWidth / 2,
						-fAdjustableArrowCapWidth / 2,
						fAdjustableArrowCapWidth, fAdjustableArrowCapWidth);
					customLineCap = new System.Drawing.Drawing2D.CustomLineCap(
						path, null);
					break;
				default:
					break;
			}

			if (customLineCap != null)
			{
				if (bStart)
				{
					curPen.CustomStartCap = customLineCap;
				}
				else
				{
					curPen.CustomEndCap = customLineCap;
				}

				customLineCap.Dispose();
				customLineCap = null;
			}

			return curPen;
		}

		// 画笔的开始类型绘制
		private void StartCapCmb_DrawItem(System.Object sender,
			DrawItemEventArgs e)
		{
			// The cap goes at the start of the line, so the index is treated as a TypeOfPenCap in
			// enum order.
			e.DrawBackground();

			// 获取的index就等于TypeOfPenCap里定义好的int值。
			TypeOfPenCap penCap = (TypeOfPenCap)e.Index;
			Pen pen = GetMeLinePen(Color.Black, 3.0f, penCap, true);

			Point p1, p2;

			p1 = new Point(e.Bounds.X + 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			p2 = new Point(e.Bounds.Right - 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			// 这引起注意：下面的自定义末端线帽都是放在头部的
			if (penCap == TypeOfPenCap.OvalArrow)
			{
				// The circle scales to about 15 pixels across, so centred at 6 pixels in it would
				// overhang the item's left edge by about 1.5 pixels. Moving the start 5 pixels
				// right keeps it inside.
				p1.X += 5;
			}

			e.Graphics.DrawLine(pen, p1, p2);

			pen.Dispose();

			e.DrawFocusRectangle();
		}

		// 画笔的末端类型绘制
		private void EndCapCmb_DrawItem(System.Object sender,
			System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();

			// 获取的index就等于TypeOfPenCap里定义好的int值。
			TypeOfPenCap penCap = (TypeOfPenCap)e.Index;
			// The same preview as the start-cap combo, but the cap is placed on the end of the
			// line.
			Pen pen = GetMeLinePen(Color.Black, 3.0f, penCap, false);

			Point p1, p2;

			p1 = new Point(e.Bounds.X + 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			p2 = new Point(e.Bounds.Right - 6,
				e.Bounds.Y + e.Bounds.Height / 2);

			// 这引起注意：下面的自定义末端线帽都是放在尾部的
			if (penCap == TypeOfPenCap.OvalArrow)
			{
				// Mirror of the start-cap case: the end point moves 5 pixels left, so the circle
				// stays inside the item's right edge.
				p2.X -= 5;
			}

			e.Graphics.DrawLine(pen, p1, p2);
			pen.Dispose();
			e.DrawFocusRectangle();
		}


		private void GradientDisplayLbl_Paint(object sender,
			System.Windows.Forms.PaintEventArgs e)
		{
			// Only shapes have a gradient. Here the colours keep their own alpha, so the white
			// fill underneath is what they blend against. The gradient runs left to right across
			// the label's full width.
			if (m_curEditNote is CNoteShape)
			{
				// 先清空原来的显示（如果是透明的显示就脏掉了）
				e.Graphics.FillRectangle(Brushes.White,
					GradientDisplayLbl.ClientRectangle);

				// 默认使用Linear的Brush，这是因为Radius的Brush在Hatch所用的Rectangle
				// 的宽是高的二倍时会出错
				Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
					new Point(0, 0),
					new Point(GradientDisplayLbl.ClientSize.Width, 0),
					((CNoteShape)m_curEditNote).m_clrBKColor,
					((CNoteShape)m_curEditNote).m_clrGradientEnd);

				e.Graphics.FillRectangle(brush, GradientDisplayLbl.ClientRectangle);

				brush.Dispose();
			}
		}

		// 这因为旋转体可能出现不透明的情况，要改为把下面的颜色显示Label和这个控件分开绘制
		private void UpdateFillColorBtnImage()
		{
			// The strip is drawn into the button's Image in place, over rows 12 to 15, 16 pixels
			// wide. Alpha is forced to 255 so the strip shows the plain colour whatever its
			// transparency. The cast requires a CNoteShape, and Invalidate makes the button
			// repaint the changed image.
			using (Graphics g = Graphics.FromImage(FillColorBtn.Image))
			{
				Brush bkColorBrush = new SolidBrush(Color.FromArgb(255,
					((CNoteShape)m_curEditNote).m_clrBKColor));

				Rectangle colorRect = new Rectangle(0, 12, 16, 4);
				g.FillRectangle(bkColorBrush, colorRect);
			}
			FillColorBtn.Invalidate();
		}

		private void UpdateBorderColorBtnImage()
		{
			using (Graphics g = Graphics.FromImage(BorderColorBtn.Image))
			{
				// The colour shown depends on the note type: shapes, images and multi-position
				// notes show their border colour, and a line shows its pen colour.
				Brush bkColorBrush = null;

				if (m_curEditNote is CNoteShape)
				{
					bkColorBrush = new SolidBrush(Color.FromArgb(255,
						((CNoteShape)m_curEditNote).m_clrBorderColor));
				}
				else if (m_curEditNote is CNoteImage)
				{
					bkColorBrush = new SolidBrush(Color.FromArgb(255,
						((CNoteImage)m_curEditNote).m_clrBorderColor));
				}
				else if (m_curEditNote is CNoteMultiPos)
				{
					bkColorBrush = new SolidBrush(Color.FromArgb(255,
						((CNoteMultiPos)m_curEditNote).m_clrBorderColor));
				}
				else if (m_curEditNote is CNoteLine)
				{
					bkColorBrush = new SolidBrush(Color.FromArgb(255,
						((CNoteLine)m_curEditNote).m_clrPenColor));
				}

				Rectangle colorRect = new Rectangle(0, 12, 16, 4);
				g.FillRectangle(bkColorBrush, colorRect);
			}
			BorderColorBtn.Invalidate();
		}

		private void UpdateShadowColorBtnImage()
		{
			// Every note's own shadow colour is drawn first. The text-shadow button is updated
			// only for a CNoteShape, since only that type has m_ntNoteText.
			using (Graphics g = Graphics.FromImage(ShadowColorBtn.Image))
			{
				// 这里不能象4.0.1版之后那样分开显示颜色和透明，因为旋转体的保护色可能会
				// 是透明的，阴影颜色也有可能被构建为透明，因而设计上又要合为一体，即四
				// 字节值的BGRA
				Brush bkColorBrush = new SolidBrush(Color.FromArgb(255,
					m_curEditNote.m_Shadow.m_ShadowColor));

				Rectangle colorRect = new Rectangle(0, 12, 16, 4);
				g.FillRectangle(bkColorBrush, colorRect);
			}
			ShadowColorBtn.Invalidate();

			if (!(m_curEditNote is CNoteShape))
			{
				return;
			}

			using (Graphics g = Graphics.FromImage(TxtShadowColorBtn.Image))
			{
				Brush TxtShadowColorBrush = new SolidBrush(Color.FromArgb(255,
					((CNoteShape)m_curEditNote).m_ntNoteText.m_TextShadow.m_ShadowColor));

				Rectangle colorRect = new Rectangle(0, 12, 16, 4);
				g.FillRectangle(TxtShadowColorBrush, colorRect);
			}
			TxtShadowColorBtn.Invalidate();
		}

		private void UpdateTextOutlineColorBtnImage()
		{
			// Only a CNoteShape has a text outline. For other notes the image is left untouched
			// but still invalidated.
			using (Graphics g = Graphics.FromImage(TextOutlineColorBtn.Image))
			{
				Brush bkColorBrush = null;

				if (m_curEditNote is CNoteShape)
				{
					bkColorBrush = new SolidBrush(Color.FromArgb(255,
						((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor));
				}

				Rectangle colorRect = new Rectangle(0, 12, 16, 4);
				if (bkColorBrush != null)
				{
					g.FillRectangle(bkColorBrush, colorRect);
				}
			}
			TextOutlineColorBtn.Invalidate();
		}

		// 这个是渐变的方向模式绘制
		private void GradientDirectionCmb_DrawItem(object sender,
			System.Windows.Forms.DrawItemEventArgs e)
		{
			// Each item previews its gradient direction in a rounded square swatch at the item's
			// left. Items for non-shape notes are left undrawn.
			if (m_curEditNote is CNoteShape)
			{
				e.DrawBackground();

				// The Graphics object belongs to the combo box's drawing, so its smoothing mode is
				// saved here and restored after antialiased drawing.
				System.Drawing.Drawing2D.SmoothingMode smoothingMode
					= e.Graphics.SmoothingMode;

				e.Graphics.SmoothingMode
					= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

				CNoteShape curShape = m_curEditNote as CNoteShape;

				// 将图元矩形区域收缩一下
				Rectangle roundedRect = e.Bounds;
				// Example: bounds of 200x20 shrink to 194x14, then the width is set to the height,
				// giving a 14x14 square.
				roundedRect.Inflate(-3, -3);
				roundedRect.Width = roundedRect.Height;

				System.Drawing.Drawing2D.GraphicsPath path
					= new System.Drawing.Drawing2D.GraphicsPath();

				// Each corner arc has a diameter of 8. The four arcs go clockwise from the
				// top-left at 180, 270, 0 and 90 degrees.
				int roundedDiamter = 4;
				float roundedArcDiameter = roundedDiamter * 2;

				path.StartFigure();
				path.AddArc(roundedRect.Left, roundedRect.Top,
					roundedArcDiameter, roundedArcDiameter, 180, 90);
				path.AddArc(roundedRect.Right - roundedArcDiameter, roundedRect.Top,
					roundedArcDiameter, roundedArcDiameter, 270, 90);
				path.AddArc(roundedRect.Right - roundedArcDiameter,
					roundedRect.Bottom - roundedArcDiameter,
					roundedArcDiameter, roundedArcDiameter, 0, 90);
				path.AddArc(roundedRect.Left, roundedRect.Bottom - roundedArcDiameter,
					roundedArcDiameter, roundedArcDiameter, 90, 90);
				path.CloseFigure();

				Color bkcolor = Color.FromArgb(255, curShape.m_clrBKColor);
				Color gradientEnd = Color.FromArgb(255, curShape.m_clrGradientEnd);

				// The brush rectangle grows back by 1 on every side, 14x14 to 16x16, so the
				// gradient ends sit just outside the path edge.
				roundedRect.Inflate(1, 1);

				Brush goodBrush = null;

				// The item index is read as a direction of the shape's gradient type. For a type
				// that is neither Linear nor Radius no brush is made and only the background and
				// focus are drawn.
				if (curShape.m_gtGradientType == GradientType.Linear)
				{
					goodBrush = CNoteShape.CreateLinearGradientBrush(
						roundedRect, bkcolor, gradientEnd,
						(LineadGradientDirection)e.Index);
				}
				else if (curShape.m_gtGradientType == GradientType.Radius)
				{
					goodBrush = CNoteShape.CreateRadiusGradientBrush(
						roundedRect, bkcolor, gradientEnd,
						(RadiusGradientDirection)e.Index);
				}
				if (goodBrush != null)
				{
					e.Graphics.FillPath(goodBrush, path);
					goodBrush.Dispose();
				}

				path.Dispose();

				e.Graphics.SmoothingMode = smoothingMode;

				e.DrawFocusRectangle();
			}
		}

		private void LeftPaddingUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The four padding handlers have no m_bInitialUIValue guard, so they write through
			// even while that flag is set. Convert.ToInt32 rounds a decimal to the nearest
			// integer, with midpoints going to even.
			if (m_curEditNote is CNoteShape)
			{
				CNoteShape shape = (CNoteShape)m_curEditNote;
				shape.m_ntNoteText.m_rcPadding.left
					= Convert.ToInt32(LeftPaddingUpDown.Value);
				m_pParent.Invalidate();
			}
		}

		private void RightPaddingUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_curEditNote is CNoteShape)
			{
				CNoteShape shape = (CNoteShape)m_curEditNote;
				shape.m_ntNoteText.m_rcPadding.right
					= Convert.ToInt32(RightPaddingUpDown.Value);
				m_pParent.Invalidate();
			}
		}

		private void TopPaddingUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_curEditNote is CNoteShape)
			{
				CNoteShape shape = (CNoteShape)m_curEditNote;
				shape.m_ntNoteText.m_rcPadding.top
					= Convert.ToInt32(TopPaddingUpDown.Value);
				m_pParent.Invalidate();
			}
		}

		private void BottomPaddingUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_curEditNote is CNoteShape)
			{
				CNoteShape shape = (CNoteShape)m_curEditNote;
				shape.m_ntNoteText.m_rcPadding.bottom
					= Convert.ToInt32(BottomPaddingUpDown.Value);
				m_pParent.Invalidate();
			}
		}


		private void Shadow_ShadowChanged(object sender,
			ShadowChangedEventArgs e)
		{
			// Each assignment sets the track bar first, then gives the same int to the up-down.
			// That raises the up-down's ValueChanged, which writes the value back into the shadow
			// unless m_bInitialUIValue is set. Values must fit the ranges of both controls.
			ShadowHOffsetUpDown.Value = ShadowHOffsetBar.Value = e.HorizontalOffset;
			ShadowVOffsetUpDown.Value = ShadowVOffsetBar.Value = e.VerticalOffset;
			ShadowBlurUpDown.Value = ShadowBlurBar.Value = e.BlurRadius;
			ShadowAlphaUpDown.Value = ShadowAlphaBar.Value = e.Transparency;
		}

		private void TxtShadow_ShadowChanged(object sender,
			ShadowChangedEventArgs e)
		{
			TxtShadowVOffsetUpDown.Value
				= TxtShadowVOffsetBar.Value = e.VerticalOffset;

			TxtShadowHOffsetUpDown.Value
				= TxtShadowHOffsetBar.Value = e.HorizontalOffset;

			TxtShadowBlurUpDown.Value
				= TxtShadowBlurBar.Value = e.BlurRadius;

			TxtShadowAlphaUpDown.Value
				= TxtShadowAlphaBar.Value = e.Transparency;
		}

		private void ShadowEnableBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// Shared by two check boxes. Any sender other than ShadowEnableBox is taken to be the
			// text-shadow box, which needs a CNoteShape.
			if (sender.Equals(ShadowEnableBox))
			{
				m_curEditNote.m_Shadow.Visible = (sender as CheckBox).Checked;
			}
			else
			{
				(m_curEditNote as CNoteShape).m_ntNoteText.
					m_TextShadow.Visible = (sender as CheckBox).Checked;
			}

			m_pParent.Invalidate();
		}

		private void ShadowHOffsetBar_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			// Every shadow bar and up-down handler follows this pattern: the note-shadow control
			// edits m_Shadow, and the text-shadow twin edits the shape text's m_TextShadow. Only
			// the shadow is written here, not the paired control.
			if (sender.Equals(ShadowHOffsetBar))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_HorizontalOffset = (sender as TrackBar).Value;

			m_pParent.Invalidate();
		}

		private void ShadowVOffsetBar_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowVOffsetBar))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_VerticalOffset = (sender as TrackBar).Value;
			m_pParent.Invalidate();
		}

		private void ShadowBlurBar_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowBlurBar))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_BlurRadius = (sender as TrackBar).Value;
			m_pParent.Invalidate();
		}

		private void ShadowAlphaBar_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowAlphaBar))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_Transparency = (sender as TrackBar).Value;
			m_pParent.Invalidate();
		}

		private void ShadowHOffsetUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowHOffsetUpDown))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			// The decimal cast truncates toward zero.
			curShadow.m_HorizontalOffset = (int)(sender as NumericUpDown).Value;
			m_pParent.Invalidate();
		}

		private void ShadowVOffsetUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowVOffsetUpDown))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_VerticalOffset = (int)(sender as NumericUpDown).Value;
			m_pParent.Invalidate();
		}

		private void ShadowBlurUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowBlurUpDown))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_BlurRadius = (int)(sender as System.Windows.Forms.NumericUpDown).Value;
			m_pParent.Invalidate();
		}

		private void ShadowAlphaUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			CNoteShadow curShadow = null;

			if (sender.Equals(ShadowAlphaUpDown))
			{
				curShadow = m_curEditNote.m_Shadow;
			}
			else
			{
				curShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
			}

			curShadow.m_Transparency = (int)(sender as NumericUpDown).Value;
			m_pParent.Invalidate();
		}

		// 不要文本边框
		private void NoTextOutlineRadBtn_Click(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// A border width of 0 stands for no outline, so the colour and style groups are hidden
			// with it.
			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_ntNoteText.m_nBorderWidth = 0;
				TextOutlineColorGrpBox.Visible = false;
				TextOutlineStyleGrpBox.Visible = false;
				m_pParent.Invalidate();
			}
		}

		// 文本边框：
		private void SolidTextOutlineRadBtn_Click(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			if (m_curEditNote is CNoteShape)
			{
				// 当前图元混合模式是边框值为 0 时，要更改被边框宽度和颜色
				if (((CNoteShape)m_curEditNote).m_ntNoteText.m_nBorderWidth == 0)
				{
					((CNoteShape)m_curEditNote).m_ntNoteText.m_nBorderWidth = 3;
				}

				TextOutlineWidthUpDown.Value
					= Convert.ToDecimal(((CNoteShape)m_curEditNote).m_ntNoteText.m_nBorderWidth);
				TextOutlineColorGrpBox.Visible = true;
				TextOutlineStyleGrpBox.Visible = true;

				// 重绘了自己
				m_pParent.Invalidate();
			}
		}

		private void TextOutlineColorBtn_Click(object sender, EventArgs e)
		{
			// 如果内容图元存在文字就改变文字外围边框的颜色。首先初始化边框颜色到
			// PPTColorPickerDropDown中
			Color borderColor = Color.Black;

			if (m_curEditNote is CNoteShape)
			{
				borderColor = ((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor;
			}

			// Each click creates a new picker. It is placed at the button's top-right corner in
			// screen coordinates and opened with the current colour made opaque. Show is not
			// modal, so the result is applied in the FormClosed handler.
			m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();

			Point pt = new Point(TextOutlineColorBtn.Location.X
				+ TextOutlineColorBtn.Width,
				TextOutlineColorBtn.Location.Y);

			pt = TextOutlineColorBtn.Parent.PointToScreen(pt);
			m_PPTColorPickerDropDown.Location = pt;
			m_PPTColorPickerDropDown.SelectedColor = Color.FromArgb(255, borderColor);
			m_PPTColorPickerDropDown.FormClosed
				+= new FormClosedEventHandler(TextOutlineColor_DropDownClosed);
			m_PPTColorPickerDropDown.Show();
		}

		private void TextOutlineColor_DropDownClosed(object sender,
			FormClosedEventArgs e)
		{
			if (m_PPTColorPickerDropDown != null)
			{
				// Only the RGB comes from the picker; the outline's existing alpha is kept.
				// Example: alpha 128 and a picked red give (128, 255, 0, 0).
				if (m_curEditNote is CNoteShape)
				{
					((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor
						= Color.FromArgb((((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor).A,
						m_PPTColorPickerDropDown.SelectedColor);
				}

				// The picker is disposed and the field cleared, so the next click starts with a
				// fresh one.
				m_PPTColorPickerDropDown.Dispose();
				m_PPTColorPickerDropDown = null;
			}

			m_pParent.Invalidate();
			UpdateTextOutlineColorBtnImage();
		}

		private void TextOutlineTransSld_Scroll(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor
					= Color.FromArgb(NoteEditUtility.TransparentToAlpha(
						TextOutlineTransSld.Value, 100),
					((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor);
			}

			// This raises the up-down's ValueChanged, which applies the same alpha once more.
			// Setting the slider's Value from there does not raise Scroll.
			TextOutlineTransUpDown.Value = TextOutlineTransSld.Value;
			m_pParent.Invalidate();
		}

		private void TextOutlineTransUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			int nTextOutlineTrans = (int)TextOutlineTransUpDown.Value;

			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor
					= Color.FromArgb(NoteEditUtility.TransparentToAlpha(
						nTextOutlineTrans, 100),
					((CNoteShape)m_curEditNote).m_ntNoteText.m_clrBorderColor);
			}

			TextOutlineTransSld.Value = nTextOutlineTrans;
			m_pParent.Invalidate();
		}

		private void TextOutlineWidthUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// Convert.ToInt32 rounds to the nearest integer with midpoints to even, unlike the
			// truncating casts in the shadow handlers.
			int nTextOutlineWidth = Convert.ToInt32(TextOutlineWidthUpDown.Value);

			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_ntNoteText.m_nBorderWidth = nTextOutlineWidth;
			}

			m_pParent.Invalidate();
		}

		private void TextOutlineDashTypeCmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_curEditNote is CNoteShape)
			{
				((CNoteShape)m_curEditNote).m_ntNoteText.m_BorderDashType
					= (NotePenDashType)TextOutlineDashTypeCmb.SelectedIndex;
			}

			m_pParent.Invalidate();
		}

		// Fill trans变化
		private void FillTransUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// The flag is raised while SetBKColorTrans runs and the sliders are synced, so
			// handlers fired by those control changes return early. The gradient slider then
			// copies whatever FillTransSld holds, which keeps the two sliders equal.
			m_bInitialUIValue = true;
			SetBKColorTrans((int)FillTransUpDown.Value);
			FillGradientTransSld.Value = FillTransSld.Value;
			m_bInitialUIValue = false;
		}

		private void FillGradientTransUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_bInitialUIValue)
			{
				return;
			}

			// Mirror of FillTransUpDown_ValueChanged: the fill slider takes the gradient slider's
			// value while the flag suppresses the other handlers.
			m_bInitialUIValue = true;
			SetBKColorTrans((int)FillGradientTransUpDown.Value);
			FillTransSld.Value = FillGradientTransSld.Value;
			m_bInitialUIValue = false;
		}
	}
}
