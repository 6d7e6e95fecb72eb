/*
 * Declares the crop contract: start, shift by an offset and end a crop at a given time, store and
 * read a saved crop rectangle, and keep the prior crop area.
 */
using System.Drawing;
using System.Windows.Forms;

using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public interface ICroppable
    {
        void CropAreaAdjust(int nOffsetX, int nOffsetY, long lCurTime);
        void InitialCrop(long lcurTime, float fRatioX, float fRatioY);
        void EndCrop(long lcurTime);

        void SetSavedCrop(float X, float Y, float width, float height);
        RectangleF GetSavedCrop(long curTime);

        Rectangle m_rcOldCropArea
        {
            get;
            set;
        }
    }
}
