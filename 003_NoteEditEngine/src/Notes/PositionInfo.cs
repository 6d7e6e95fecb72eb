/*
 * Records one keyframe of a note: its time, area, visibility, 3D rotation, the animations into and
 * out of it, and a saved crop rectangle.
 */
using System.Drawing;

namespace NoteEditEngine.Notes
{
    public class PositionInfo
    {
        public int                  m_nTime;
        public Area                 m_rcRect;
        public PosStatus            m_nStatus;
        public float                m_f3DRotateDegree;

        public TypeOfNoteAni        m_PrevEndAni;
        public TypeOfNoteAni        m_StartAni;
        public int                  m_nPrevEndAniDuration;
        public int                  m_nStartAniDuration;
        public int                  m_nPrevEndAniOption;
        public int                  m_nStartAniOption;

        public System.Drawing.RectangleF    m_rcSavedCrop;

        public PositionInfo()
        {
            m_PrevEndAni          = TypeOfNoteAni.AutoMultiPosEffect;
            m_StartAni            = TypeOfNoteAni.AutoMultiPosEffect;
            m_nPrevEndAniDuration = 700;
            m_nStartAniDuration   = 700;
            // Another shares value 0 with Fly_Top, so both options start at 0.
            m_nPrevEndAniOption   = (int)NoteAniOption.Another;
            m_nStartAniOption     = (int)NoteAniOption.Another;

            // The rectangle starts with width and height -1 rather than as an all-zero rectangle.
            m_rcSavedCrop = new RectangleF (0, 0, -1, -1);              // 동기화 : 영상 + 회전 + 배경 클리핑을 지원하기 위함
        }
    }
}
