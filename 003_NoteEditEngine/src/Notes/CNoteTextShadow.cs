/*
 * Builds and caches the shadow bitmap of a text note. GetShadow reuses the last shadow while
 * UseCache finds the owner's size, blur and text settings unchanged against a snapshot taken at
 * the last rebuild. Otherwise it snapshots the owner and its text, replaces both bitmaps and
 * converts a fresh clone of the source.
 */
using System;
using System.Drawing;

namespace NoteEditEngine.Notes
{
	/// <summary>
	/// text노트의 shadow를 그린다.
	/// category로서의 의미는 없다.
	/// </summary>
	[Serializable]
	public class CNoteTextShadow: CNoteShadow
	{
		/// <summary>
		/// These fields are not serialized, so both are null after deserialization; SetOwner
		/// restores the owner text and the next rebuild restores the snapshot.
		/// </summary>
		[NonSerialized]
		private CNoteText		m_ownerText;
		[NonSerialized]
		private CNoteText		m_displayingText;

		public CNoteTextShadow(CNoteShape ownerShape, CNoteText ownerText):base(ownerShape)
		{
			m_ownerText  = ownerText;
		}

		public override void SetOwner(CNoteObject ownerObject)
		{
			m_ownerObject = ownerObject;
			// The owner must be a CNoteShape: the as-cast gives null otherwise, and reading
			// m_ntNoteText then throws.
			m_ownerText   = (ownerObject as CNoteShape).m_ntNoteText;
		}

		public override Bitmap GetShadow(Bitmap sourceBmp, float displayRatio, int nGlobalAlpha)
		{
			// Only a full-alpha request at the same display ratio with an unchanged owner returns
			// the kept bitmap; any other alpha always rebuilds.
			if (UseCache() && m_displayRatio == displayRatio
				&& nGlobalAlpha == GLOBALALPHAMAX)
			{
				return m_shadow;                //! 자기 그리려고 원본으로 쓸 비트맵. 
			}

			m_displayRatio = displayRatio;

			m_displayingObject = m_ownerObject.Duplicate();
			m_displayingText   = new CNoteText();
			m_displayingText.CopyData((m_displayingObject as CNoteShape).m_ntNoteText);

			// The old bitmaps are disposed here, so a caller must not use a returned shadow after
			// the next rebuild.
			if (m_shadow != null) m_shadow.Dispose();
			if (m_source != null) m_source.Dispose();
			m_source = (Bitmap)sourceBmp.Clone();
			m_shadow = ConvertToShadow(m_source);

			return m_shadow;
		}

		protected override bool UseCache()
		{ 
			if (m_shadow == null || m_displayingText == null || m_displayingObject == null)
				return false;

			if (m_blurRadius != m_displayingText.m_TextShadow.m_BlurRadius)
				return false;

			int nSize = 0;
			// Sums the height and width differences between the owner and the snapshot: 100x50
			// against 104x50 gives 4, which is compared with half the threshold using integer
			// division.
			nSize += Math.Abs((m_ownerObject.m_rcRect.bottom - m_ownerObject.m_rcRect.top)
					- (m_displayingObject.m_rcRect.bottom - m_displayingObject.m_rcRect.top));
			nSize += Math.Abs((m_ownerObject.m_rcRect.right - m_ownerObject.m_rcRect.left)
					- (m_displayingObject.m_rcRect.right - m_displayingObject.m_rcRect.left));
			if (nSize > SIZE_DIFFERENT_THRESOULD / 2)
				return false;

			if (m_ownerText.m_strText != m_displayingText.m_strText)
				return false;
			if (m_ownerText.m_fontFamily != m_displayingText.m_fontFamily)
				return false;
			if (m_ownerText.m_fFontSize != m_displayingText.m_fFontSize)
				return false;
			if (m_ownerText.m_bBold != m_displayingText.m_bBold)
				return false;
			if (m_ownerText.m_bItalic != m_displayingText.m_bItalic)
				return false;
			if (m_ownerText.m_bUnderline != m_displayingText.m_bUnderline)
				return false;
			if (m_ownerText.m_bVertical != m_displayingText.m_bVertical)
				return false;
			if (m_ownerText.m_nBorderWidth != m_displayingText.m_nBorderWidth)
				return false;
			if (m_ownerText.m_BorderDashType != m_displayingText.m_BorderDashType)
				return false;

			return true;
		}
	}
}
